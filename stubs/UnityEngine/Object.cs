// Stand-in for the engine's objects, components and scripts: only the members that src/ and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Gone => destroyed;

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.Gone;

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Copies the object and its children; references inside the copied tree point to the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var copy = Copy(source, null, map, position - source.transform.position);
			copy.transform.rotation = rotation;
			// Every instance field of a component is copied, private ones included, unlike Unity,
			// which copies only serialized fields and leaves the others at their defaults.
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
						foreach (var field in type.GetFields(Host.Members | System.Reflection.BindingFlags.DeclaredOnly))
						{
							var value = field.GetValue(from);
							if (value is Object o && map.TryGetValue(o, out var inCopy))
								value = inCopy;
							field.SetValue(pair.Value, value);
						}
			Host.Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map, Vector3 shift)
		{
			var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, activeSelf = source.activeSelf };
			copy.transform.parent = parent;
			copy.transform.position = source.transform.position + shift;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (var component in source.components.Where(c => !(c is Transform)))
				map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
			foreach (var child in Host.Children(source))
				Copy(child, copy.transform, map, shift);
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be destroyed here: passing a component fails the cast, whereas
		/// Unity destroys just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Host.Destroy((GameObject)obj, t);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, asset;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;

		public bool activeInHierarchy => activeSelf && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Host.Wake(this);
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = (T)Attach(new T());
			Host.Wake(this);
			return component;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName) => Send(methodName, new object[0]);

		public void SendMessage(string methodName, object value) => Send(methodName, new[] { value });

		void Send(string methodName, object[] args)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var component in components.ToArray())
					received |= Host.Call(component, methodName, args, out _);
			if (!received)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Host.Active.FirstOrDefault(o => o.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Active.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awake, started;

		internal override bool Gone => gameObject.destroyed;

		public Transform transform => gameObject.transform;
	}

	public class Transform : Component
	{
		/// <summary>
		/// This is a plain field, so a moved parent leaves its children where they were, unlike
		/// Unity, where children follow their parent.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = Vector3.one;
		public Transform parent;

		public Quaternion rotation
		{
			get => new Quaternion { eulerAngles = eulerAngles };
			set => eulerAngles = value.eulerAngles;
		}

		/// <summary>
		/// Adds along world axes and ignores rotation, unlike Unity's default of local space.
		/// </summary>
		public void Translate(Vector3 translation) => position += translation;
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(string methodName) => Host.StartCoroutine(this, methodName, new object[0]);

		public void StartCoroutine(string methodName, object value) => Host.StartCoroutine(this, methodName, new[] { value });

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.InvokeRepeating(this, methodName, time, repeatRate);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
