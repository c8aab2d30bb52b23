// The host's part: the two scenes built in code with every field wired as the scene files would; art and sound are blank placeholders with names.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene when Host.Load calls it. Every object goes through the GameObject constructor,
/// which adds it to Host.objects, so it belongs to the scene being loaded.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The keys are the names that Host.Load and Application.LoadLevel use, so they must match the
	/// scene names the scripts and HomeSceneName pass.
	/// </summary>
	public static void Register()
	{
		Host.Scenes["AlienEvolution_Home"] = Home;
		Host.Scenes["AlienEvolution_Food"] = Food;
	}

	/// <summary>
	/// Objects start at x 0 and the given height. An inactive object, and any child under it, stays
	/// out of Frame, Find and Show until it is activated.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, float y = 0)
	{
		var o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3(0, y, 0);
		o.SetActive(active);
		return o;
	}

	static Text Label(string name, GameObject parent = null) => Make(name, parent).AddComponent<Text>();

	static Image Picture(string name, GameObject parent = null) => Make(name, parent).AddComponent<Image>();

	/// <summary>
	/// Sprites and clips carry only a name, which is what Show and the printed "Sound" lines
	/// display.
	/// </summary>
	static Sprite Art(string name) => new Sprite { name = name };

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static AudioSource Sound(GameObject o, string clip)
	{
		var source = o.AddComponent<AudioSource>();
		source.clip = Clip(clip);
		return source;
	}

	/// <summary>
	/// With no parent, the effect is a prefab: it is kept out of the scene and seen only through
	/// Instantiate copies. With a parent, it is an inactive child that a script can show. Either
	/// way it gets a sprite of the same name.
	/// </summary>
	static GameObject Effect(string name, GameObject parent = null)
	{
		var effect = parent == null ? Host.Prefab(name) : Make(name, parent, false);
		effect.AddComponent<SpriteRenderer>().sprite = Art(name);
		return effect;
	}

	/// <summary>
	/// The overlay starts black and fully transparent, so the scene stays visible until a fade
	/// darkens it. Its name is the owner's plus "_Fade", for example "ButtonController_Fade", which
	/// the tests read.
	/// </summary>
	static void Fade(GameObject o)
	{
		var overlay = Picture(o.name + "_Fade");
		overlay.color = new Color(0, 0, 0, 0);
		o.AddComponent<Fading>().fadeImage = overlay;
	}

	static void Home()
	{
		// The 15 stage sprites, "alien 0" to "alien 14", are shared by the diary and the Player,
		// so both show the same art for a stage.
		var aliens = Enumerable.Range(0, 15).Select(i => Art("alien " + i)).ToArray();
		var controller = Make("MyGameController");
		// AddComponent runs Awake at once on an active object, so any Awake sees the fields below
		// still unset. Start runs only on the first Frame, after all wiring is done.
		var home = controller.AddComponent<AEHome_GameController>();
		home.FeedDNA_sound = Sound(controller, "feed");
		home.Progress_fill = Picture("Progress_fill");
		home.DNA_Show = Label("DNA_Show");
		home.DNA_require_text = Label("DNA_require_text");

		// Diary and DescriptionEvol start inactive, and their labels are their children, so none
		// of them can be found until the panel is shown.
		home.Diary = Make("Diary", null, false);
		var diary = home.Diary.AddComponent<AEHome_Diary>();
		diary.alienImgs = aliens;
		diary.TitleText = Label("TitleText", home.Diary);
		diary.Description = Label("Description", home.Diary);
		diary.Alien_img = Picture("Alien_img", home.Diary);

		home.DescriptionEvol = Make("DescriptionEvol", null, false);
		home.DescriptionEvol.AddComponent<AEHome_DescriptionEvol>();
		home.DescriptionEvol_text = Label("DescriptionEvol_text", home.DescriptionEvol);

		home.Player = Make("Player", null, true, 0.75f);
		home.Player.AddComponent<SpriteRenderer>();
		var alien = home.Player.AddComponent<AlienMove>();
		alien.monsters = aliens;
		alien.background = Picture("Background");
		alien.MyGameController = controller;
		alien.Evolution1_sound = Clip("evolution 1");
		alien.Evolution2_sound = Clip("evolution 2");
		alien.boil_sound = Clip("boil");
		alien.yahoo_sound = Clip("yahoo");
		// The effect children sit inside the prefab, so Instantiate copies them along with it, and
		// the copy's effect fields are pointed at the copied children.
		alien.Evolution_Effect = Host.Prefab("Evolution_Effect");
		var evolution = alien.Evolution_Effect.AddComponent<Evolution_Effect>();
		evolution.effect1 = Effect("effect1", alien.Evolution_Effect);
		evolution.effect2 = Effect("effect2", alien.Evolution_Effect);
		evolution.effect3 = Effect("effect3", alien.Evolution_Effect);
		evolution.effect4 = Effect("effect4", alien.Evolution_Effect);

		home.DNAFood_List = Make("DNAFood_List");
		var list = home.DNAFood_List.AddComponent<DNAFood_List>();
		list.Foods = new List<GameObject>();
		list.player = home.Player;

		home.DNA_feed = Effect("DNA_feed");
		// Instantiate shifts the whole copied tree by the difference between the requested
		// position and this one, so children keep their offsets.
		home.DNA_feed.transform.position = new Vector3(0, -4.5f, 0);
		var feed = home.DNA_feed.AddComponent<DNAFeed>();
		feed.effect = Effect("eat effect");
		feed.sound = Clip("eat");
		home.DNA_feed_new = Effect("DNA_feed_new");
		home.DNA_feed_new.transform.position = new Vector3(0, -4.5f, 0);
		var feedNew = home.DNA_feed_new.AddComponent<DNAFeed_new>();
		// The same eat-effect prefab serves both feed kinds.
		feedNew.effect1 = feed.effect;
		feedNew.effect2 = Effect("DNA effect");
		feedNew.sound1 = Clip("eat");
		feedNew.sound2 = Clip("yummy");

		var buttons = Make("ButtonController").AddComponent<AEHome_ButtonController>();
		buttons.ClickSound = Sound(buttons.gameObject, "click");
		buttons.ClickSound2 = Sound(buttons.gameObject, "page");
		// ClickSound and ClickSound3 are separate sources that play the same clip name.
		buttons.ClickSound3 = Sound(buttons.gameObject, "click");
		buttons.MyGameController = controller;
		Fade(buttons.gameObject);

		// These objects have no fields wired; they exist so that their scripts are present in the
		// scene and can take messages.
		Make("DNA_Finger").AddComponent<DNA_Finger>();
		Sound(Make("BGSoundPlay"), "background music");
		Make("Test_Function").AddComponent<Test_Function>();
		Make("AdmobInterstitial").AddComponent<AdmobInterstitial>();
	}

	static void Food()
	{
		var controller = Make("MyGameController");
		var farm = controller.AddComponent<AEFood_GameController>();
		// A single score prefab, kill effect and blood effect are shared by all twelve food
		// prefabs.
		var score = Effect("DNA_Score");
		score.AddComponent<AEFood_DNAScore>();
		var kill = Effect("kill effect");
		var blood = Effect("blood effect");
		// Twelve prefabs, "food 0" to "food 11". The tests expect normal creatures at farm level 1
		// to show "food 1".
		farm.food = Enumerable.Range(0, 12).Select(i =>
		{
			var food = Effect("food " + i);
			var creature = food.AddComponent<AEFood_Food>();
			creature.bite_Sound = Clip("bite");
			creature.blood_Sound = Clip("blood");
			creature.DNA_Score = score;
			creature.kill_Effect = kill;
			creature.kill_Effect2 = blood;
			return food;
		}).ToArray();
		farm.UpgradeButton = Picture("UpgradeButton");
		// The upgrade label is a child of the button, so it is hidden with it.
		farm.Upgrade_text = Label("Upgrade_text", farm.UpgradeButton.gameObject);
		farm.Progress_fill = Picture("Progress_fill");
		farm.DNA_Show = Label("DNA_Show");
		farm.UpgradeEffect_1 = Effect("upgrade effect 1");
		farm.UpgradeEffect_2 = Effect("upgrade effect 2");

		var buttons = Make("ButtonController").AddComponent<AEFood_ButtonController>();
		buttons.ClickSound = Sound(buttons.gameObject, "click");
		buttons.ClickSound_fail = Sound(buttons.gameObject, "fail");
		buttons.MyGameController = controller;
		Fade(buttons.gameObject);

		// MoreDNA is a picture so that its colour can show whether an ad can be offered.
		var moreDNA = Picture("MoreDNA").gameObject.AddComponent<AEFood_MoreDNA>();
		moreDNA.ClickSound = Sound(moreDNA.gameObject, "click");
		moreDNA.GameController = controller;

		var gameOver = Make("GameOver").AddComponent<GamePlay_ButtonController>();
		gameOver.ClickSound = Sound(gameOver.gameObject, "click");
		// Must match a key in Register, or the load fails when the name is looked up.
		gameOver.HomeSceneName = "AlienEvolution_Home";
		Fade(gameOver.gameObject);
	}
}
