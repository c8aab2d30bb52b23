// Stand-in for the engine's UI components: only the members that src/ and its host call.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
		float fill = 1;

		public float fillAmount
		{
			get => fill;
			set => fill = Mathf.Clamp01(value);
		}
	}
}
