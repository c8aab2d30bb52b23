/*
 * xUnit tests that build the example's scenes through Host and drive them as a player would, with
 * SendMessage, a held finger and Host.Run, then check texts, images, object counts, printed lines
 * and saved PlayerPrefs. The engine, prefs and some game fields are static, so the constructor
 * resets all of it and every test starts like a fresh install. The helpers look objects up among
 * active ones only, so a hidden panel reads as null. Dispose fails any test in which a message
 * found no receiver.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives src/ through the scenes that the example registers, as the player would.</summary>
public class GameTests : IDisposable
{
	const string HomeScene = "AlienEvolution_Home", FoodScene = "AlienEvolution_Food";
	/// <summary>
	/// Console output is captured so that tests can assert on printed lines such as "Scene …
	/// loaded", "Open …" or the interstitial message.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		// DeleteAll rewrites PlayerPrefs.txt empty, so nothing saved by an earlier test or by the
		// example carries over.
		PlayerPrefs.DeleteAll();
		Input.Release();
		Advertisement.result = ShowResult.Finished;
		// These static fields outlive scene loads, so they are reset by hand.
		AEFood_MoreDNA.isCanShowClip = false;
		AEHome_GameController.count = 0;
		Scenes.Register();
	}

	public void Dispose() => Assert.DoesNotContain("has no receiver", output.ToString());

	/// <summary>
	/// One frame after loading lets every Start run before the test asserts anything.
	/// </summary>
	static void Load(string scene)
	{
		Host.Load(scene);
		Host.Frame();
	}

	/// <summary>
	/// Find returns null for an inactive object, so sending to a hidden panel throws here. One
	/// frame follows so that the message's effects settle.
	/// </summary>
	static void Send(string name, string method, object value = null)
	{
		if (value == null)
			GameObject.Find(name).SendMessage(method);
		else
			GameObject.Find(name).SendMessage(method, value);
		Host.Frame();
	}

	static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

	static Image Image(string name) => GameObject.Find(name).GetComponent<Image>();

	static int Count(string name) => Host.Active.Count(o => o.name == name);

	/// <summary>
	/// Creatures are counted by the names NormalFood and SpecialFood among the active objects.
	/// </summary>
	static int Creatures => Count("NormalFood") + Count("SpecialFood");

	static void Save(string key, int value) => PlayerPrefs.SetInt(key, value);

	static int Saved(string key) => PlayerPrefs.GetInt(key);

	static readonly Color Grey = new Vector4(145f / 255, 145f / 255, 145f / 255, 1);

	[Fact]
	public void HomeStartOpensDescriptionOnceAndShowsSavedStage()
	{
		Load(HomeScene);
		// Scale 0 first, then Lerp with t = 5 × 0.02 = 0.1 per frame leaves 0.9ⁿ of the gap. After
		// 44 frames that is under 0.01 and the scale snaps to 1, well within Run(2)'s 100 frames.
		Assert.StartsWith("Finally, I am back on earth", Text("DescriptionEvol_text"));
		Assert.Equal(0, GameObject.Find("DescriptionEvol").transform.localScale.x);
		Host.Run(2);
		Assert.Equal(1, GameObject.Find("DescriptionEvol").transform.localScale.x);
		Assert.Equal(1, Saved("FirstPlay"));
		Assert.NotEqual("", PlayerPrefs.GetString("MyDate"));
		Save("NowAlien", 3);
		Save("NowDNA", 160);
		Save("TotalDNA", 50);
		// At stage 3 the threshold is 20 × (3 + 1)² = 320, so 160 saved fills half the bar, and
		// the stage number shown is 3 + 1 = 4.
		Load(HomeScene);
		Assert.Null(GameObject.Find("DescriptionEvol"));
		Assert.Equal("50", Text("DNA_Show"));
		Assert.Equal("4", Text("DNA_require_text"));
		Assert.Equal(0.5f, Image("Progress_fill").fillAmount);
		Assert.Equal("alien 3", GameObject.Find("Player").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void FeedQueuesFoodThatIsEatenAndSaved()
	{
		Save("TotalDNA", 1);
		Load(HomeScene);
		// With 1 DNA the first press costs 1 and queues one food. The second press finds 0 DNA and
		// queues nothing. Once eaten, the food adds 1, giving a fill of 1 / 20 = 0.05 at stage 0.
		Send("ButtonController", "FeedButton");
		Assert.Equal("0", Text("DNA_Show"));
		Assert.Equal(1, Count("DNA_feed_new(Clone)"));
		Send("ButtonController", "FeedButton");
		Assert.Equal(1, Count("DNA_feed_new(Clone)"));
		Host.Run(15);
		Assert.Equal(0, Count("DNA_feed_new(Clone)"));
		Assert.Equal(0, Saved("TotalDNA"));
		Assert.Equal(1, Saved("NowDNA"));
		Assert.Equal(0.05f, Image("Progress_fill").fillAmount);
	}

	[Fact]
	public void FeedQueueHoldsSixteen()
	{
		Save("TotalDNA", 100);
		Load(HomeScene);
		// Seventeen presses with 100 DNA queue only 16 foods, each costing 1, so 100 − 16 = 84 is
		// shown.
		for (int i = 0; i < 17; i++)
			GameObject.Find("ButtonController").SendMessage("FeedButton");
		Host.Frame();
		Assert.Equal(16, Count("DNA_feed_new(Clone)"));
		Assert.Equal("84", Text("DNA_Show"));
	}

	[Fact]
	public void LastFoodOfStageEvolvesTheCreature()
	{
		Save("NowDNA", 19);
		Save("TotalDNA", 10);
		Load(HomeScene);
		Send("ButtonController", "ShowDescriptionEvol_Close");
		// With 19 of 20 saved, only one of the two presses is charged (10 → 9). A press during the
		// evolution is refused, and after it a press at stage 1 costs 2 (9 → 7).
		Send("ButtonController", "FeedButton");
		Send("ButtonController", "FeedButton");
		Host.Run(10);
		Assert.Equal(1, Saved("NowAlien"));
		Assert.Equal(0, Saved("NowDNA"));
		Assert.Equal(0, Count("DNA_feed_new(Clone)"));
		Assert.Equal("9", Text("DNA_Show"));
		Send("ButtonController", "FeedButton");
		Assert.Equal("9", Text("DNA_Show"));
		Host.Run(12);
		Assert.Equal("alien 1", GameObject.Find("Player").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("2", Text("DNA_require_text"));
		Assert.Equal(0, Image("Progress_fill").fillAmount);
		Assert.StartsWith("My body got a bit bigger", Text("DescriptionEvol_text"));
		Send("ButtonController", "FeedButton");
		Assert.Equal("7", Text("DNA_Show"));
	}

	[Fact]
	public void DirectFeedPaysAndProgressesAtOnce()
	{
		Save("NowAlien", 1);
		Save("NowDNA", 10);
		Save("TotalDNA", 5);
		Load(HomeScene);
		// At stage 1 a direct feed costs 2 and adds 2: 5 → 3 and 10 → 12, giving a fill of 12 / 80
		// = 0.15.
		Send("MyGameController", "FeedDNA");
		Assert.Equal(3, Saved("TotalDNA"));
		Assert.Equal(12, Saved("NowDNA"));
		Assert.Equal(0.15f, Image("Progress_fill").fillAmount);
		Assert.Equal(1, Count("DNA_feed(Clone)"));
	}

	[Fact]
	public void StageRulesGiveThresholdsAndCosts()
	{
		Save("NowDNA", 20);
		for (int stage = 0; stage < 15; stage++)
		{
			Save("NowAlien", stage);
			// Saving 20 gives a fill of 20 / (20 × (stage + 1)²) for stages 0 to 13. The last
			// stage shows a full bar and "0".
			float fill = stage < 14 ? 1f / ((stage + 1) * (stage + 1)) : 1;
			Load(HomeScene);
			Assert.Equal(stage < 14 ? stage + 1 + "" : "0", Text("DNA_require_text"));
			Assert.Equal(fill, Image("Progress_fill").fillAmount, 5);
			Load(FoodScene);
			Assert.Equal(fill, Image("Progress_fill").fillAmount, 5);
		}
	}

	[Fact]
	public void FingerDragsQueuedFoodInsidePlayArea()
	{
		Save("TotalDNA", 1);
		Load(HomeScene);
		Send("ButtonController", "FeedButton");
		var food = GameObject.Find("DNA_feed_new(Clone)");
		// Screen point (0, 0) maps to world (−2.8125, −5), as x = −360 × 10 / 1280. The finger
		// follows to y −5, while the food stops at y −4.
		Input.Hold(0, 0);
		for (int i = 0; i < 5; i++)
			Send("DNA_feed_new(Clone)", "OnMouseDrag");
		Assert.Equal(-2.8125f, food.transform.position.x, 3);
		Assert.Equal(-4, food.transform.position.y, 3);
		Assert.Equal(-5, GameObject.Find("DNA_Finger").transform.position.y, 3);
	}

	[Fact]
	public void DiaryPagesWrapAndHideLockedStages()
	{
		// At stage 1 the diary opens on LEVEL 2. LEVEL 3 is locked, showing "????" and a black
		// image. Paging wraps between LEVEL 1 and LEVEL 15.
		Save("NowAlien", 1);
		Load(HomeScene);
		Send("ButtonController", "ShowDescriptionEvol_Close");
		Assert.Null(GameObject.Find("DescriptionEvol"));
		Send("ButtonController", "Diary_Show");
		Assert.Equal("LEVEL 2", Text("TitleText"));
		Assert.Equal("alien 1", Image("Alien_img").sprite.name);
		Send("ButtonController", "Diary_Next");
		Assert.Equal("LEVEL 3", Text("TitleText"));
		Assert.StartsWith("????", Text("Description"));
		Assert.Equal(new Color(0, 0, 0, 1), Image("Alien_img").color);
		Send("ButtonController", "Diary_Back");
		Send("ButtonController", "Diary_Back");
		Assert.Equal("LEVEL 1", Text("TitleText"));
		Assert.Equal(Color.white, Image("Alien_img").color);
		Send("ButtonController", "Diary_Back");
		Assert.Equal("LEVEL 15", Text("TitleText"));
		Send("ButtonController", "Diary_Next");
		Assert.Equal("LEVEL 1", Text("TitleText"));
		Send("ButtonController", "Diary_Close");
		Assert.Null(GameObject.Find("Diary"));
	}

	[Fact]
	public void HuntFadesThenLoadsFoodSceneAndAsksInterstitialEveryThirdStart()
	{
		Load(HomeScene);
		Send("ButtonController", "Hunt");
		// Hunt's frame plus 30 more is 31 × 0.02 × 0.8 ≈ 0.5 alpha, with the scene not yet loaded.
		// A full fade takes 1 / 0.8 = 1.25 s, which is passed after the next 35 frames.
		Host.Run(0.6f);
		Assert.Equal(HomeScene, Application.loadedLevelName);
		Assert.InRange(Image("ButtonController_Fade").color.a, 0.4f, 0.6f);
		Host.Run(0.7f);
		Assert.Equal(FoodScene, Application.loadedLevelName);
		Assert.DoesNotContain("Interstitial", output.ToString());
		// With two more home starts the static count reaches three, and the next Hunt asks for the
		// interstitial.
		Load(HomeScene);
		Load(HomeScene);
		Send("ButtonController", "Hunt");
		Assert.Contains("Interstitial ad shown", output.ToString());
	}

	[Fact]
	public void FoodStartBringsBackSavedAndAwayCreatures()
	{
		Save("countFood", 3);
		Save("countSpecialFood", 1);
		// Four creatures saved and 12 seconds away give 6 on load, and a seventh appears within 5
		// seconds. A date that cannot be read gives a full farm of 20.
		PlayerPrefs.SetString("MyDate", DateTime.Now.AddSeconds(-12).ToString());
		Load(FoodScene);
		Assert.Equal(6, Creatures);
		Assert.Equal(6, Saved("countFood") + Saved("countSpecialFood"));
		Host.Run(5);
		Assert.Equal(7, Creatures);
		// Pausing then resuming keeps the 7 creatures and saves that count.
		Send("MyGameController", "OnApplicationPause", true);
		Send("MyGameController", "OnApplicationPause", false);
		Assert.Equal(7, Creatures);
		Assert.Equal(7, Saved("countFood") + Saved("countSpecialFood"));
		PlayerPrefs.SetString("MyDate", "not a date");
		Load(FoodScene);
		Assert.Equal(20, Saved("countFood") + Saved("countSpecialFood"));
		Host.Run(5);
		Assert.Equal(20, Creatures);
	}

	[Fact]
	public void TapGivesDNAByFarmLevelOrStage()
	{
		Save("NowAlien", 14);
		Save("NowFarnLevel", 2);
		Save("TotalDNA", 10);
		Save("countFood", 1);
		Save("countSpecialFood", 1);
		Load(FoodScene);
		// At farm level 2 a normal tap gives 3 (10 → 13). At stage 14 a special tap gives 12 (13 →
		// 25). Each tap removes the creature and its saved count.
		Send("NormalFood", "OnMouseDown");
		Assert.Equal(13, Saved("TotalDNA"));
		Assert.Equal(0, Saved("countFood"));
		Send("SpecialFood", "OnMouseDown");
		Assert.Equal(25, Saved("TotalDNA"));
		Assert.Equal("25", Text("DNA_Show"));
		Assert.Equal(0, Saved("countSpecialFood"));
		Assert.Equal(0, Creatures);
	}

	[Fact]
	public void UpgradePaysAndSwapsNormalCreatures()
	{
		Save("NowAlien", 2);
		Save("TotalDNA", 30);
		Save("countFood", 2);
		Load(FoodScene);
		Assert.Equal("UPGRADE\n25", Text("Upgrade_text"));
		Assert.Equal(new Color(1, 96f / 255, 96f / 255, 1), Image("UpgradeButton").color);
		// The upgrade at stage 2 costs 25 (30 → 5) and raises the next cost to 60, which the
		// remaining 5 cannot pay. It also turns the normal creatures into the level-1 sprite.
		Send("ButtonController", "UpgradeDNA");
		Assert.Equal(5, Saved("TotalDNA"));
		Assert.Equal(1, Saved("NowFarnLevel"));
		Assert.Equal("UPGRADE\n60", Text("Upgrade_text"));
		Assert.Equal(2, Count("NormalFood"));
		Assert.All(GameObject.FindGameObjectsWithTag("NormalFood"), o => Assert.Equal("food 1", o.GetComponent<SpriteRenderer>().sprite.name));
		Send("ButtonController", "UpgradeDNA");
		Assert.Equal(1, Saved("NowFarnLevel"));
	}

	[Fact]
	public void UpgradeRefusedAtStageAndMaxAtEleven()
	{
		Save("NowAlien", 1);
		Save("NowFarnLevel", 1);
		Save("TotalDNA", 1000);
		Load(FoodScene);
		// At stage 1 with farm level 1 the upgrade is refused despite 1000 DNA and the button is
		// grey. Level 11 reads MAX and neither changes the level nor charges anything.
		Send("ButtonController", "UpgradeDNA");
		Assert.Equal(1, Saved("NowFarnLevel"));
		Assert.Equal(Grey, Image("UpgradeButton").color);
		Save("NowAlien", 14);
		Save("NowFarnLevel", 11);
		Load(FoodScene);
		Assert.Equal("UPGRADE\nMAX", Text("Upgrade_text"));
		Send("ButtonController", "UpgradeDNA");
		Assert.Equal(11, Saved("NowFarnLevel"));
		Assert.Equal(1000, Saved("TotalDNA"));
	}

	[Fact]
	public void FinishedAdOnThirdHomeStartFillsFarm()
	{
		// After two home starts the button stays grey and the ad does nothing. The third start
		// enables it: a skipped ad gives nothing and greys it again, while a finished ad fills the
		// farm to 20 and clears the flag.
		Load(HomeScene);
		Load(HomeScene);
		Load(FoodScene);
		Host.Run(1.1f);
		Assert.Equal(Grey, Image("MoreDNA").color);
		Send("MoreDNA", "ShowUnityADS");
		Assert.Equal(0, Creatures);
		Load(HomeScene);
		Load(FoodScene);
		Host.Run(1.1f);
		Assert.Equal(new Color(1, 238f / 255, 98f / 255, 1), Image("MoreDNA").color);
		Advertisement.result = ShowResult.Skipped;
		Send("MoreDNA", "ShowUnityADS");
		Assert.Equal(0, Creatures);
		Assert.Equal(Grey, Image("MoreDNA").color);
		Advertisement.result = ShowResult.Finished;
		Send("MoreDNA", "ShowUnityADS");
		Assert.Equal(20, Creatures);
		Assert.Equal(20, Saved("countFood") + Saved("countSpecialFood"));
		Assert.False(AEFood_MoreDNA.isCanShowClip);
	}

	[Fact]
	public void ButtonsFadeLoadAndOpenStore()
	{
		Load(HomeScene);
		Send("ButtonController", "MoreGame");
		Assert.Contains("Open market://search?q=pub:alreVan", output.ToString());
		Send("ButtonController", "Hunt");
		Host.Run(1.3f);
		Send("ButtonController", "Rate");
		Assert.Contains("Open " + StaticWord.androidMarket, output.ToString());
		Assert.StartsWith("market://details?id=", StaticWord.androidMarket);
		Send("GameOver", "GameOver_LeaderBoard");
		Assert.Contains("Leaderboard shown", output.ToString());
		Send("GameOver", "GameOver_Retry");
		Host.Run(1.3f);
		// Splitting on the scene line gives one more piece than there are matches, so 2 means Hunt
		// and Retry each loaded the food scene.
		Assert.Equal(2, output.ToString().Split("Scene " + FoodScene).Length - 1);
		Send("GameOver", "GameOver_Home");
		Host.Run(1.3f);
		Assert.Equal(HomeScene, Application.loadedLevelName);
		Send("ButtonController", "Hunt");
		Host.Run(1.3f);
		Send("ButtonController", "Home");
		Host.Run(1.3f);
		Assert.Equal(HomeScene, Application.loadedLevelName);
	}

	[Fact]
	public void TestFunctionLogs()
	{
		Load(HomeScene);
		Send("Test_Function", "KKK");
		// The message prints a line containing "KKKKK".
		Assert.Contains("KKKKK", output.ToString());
	}
}
