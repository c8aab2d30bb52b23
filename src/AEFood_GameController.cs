/*
 * Runs the food scene's economy and spawning, and keeps all of it in PlayerPrefs so each change
 * survives a restart. Start loads the saved levels and DNA, rebuilds saved creatures, catches up
 * on spawns missed while the game was closed, then spawns every 5 seconds. Tapped creatures call
 * back through SendMessage, and buttons call UpgradeFarm and JackpotFood. Normal creatures use the
 * prefab at the farm level and special ones the prefab at the alien level, so the food array needs
 * entries up to index 11. A saved timestamp, refreshed on every spawn and on pause, measures the
 * time away.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AEFood_GameController : MonoBehaviour
{
	
	/// <summary>
	/// Prefabs indexed by level: nowFarmLevel picks normal creatures and nowAlien, capped at 11,
	/// picks special ones.
	/// </summary>
	public GameObject[] food;
	
	public Image UpgradeButton;
	public Text Upgrade_text;
	public Image Progress_fill;
	
	public Text DNA_Show;
	public GameObject UpgradeEffect_1;
	public GameObject UpgradeEffect_2;
	
	/// <summary>
	/// Live counts of each kind, mirrored to PlayerPrefs; their sum caps spawning at 20.
	/// </summary>
	private int countFood;
	private int countSpecialFood;
	
	private int totalDNA;
	private float nowDNA;
	/// <summary>
	/// DNA needed for the next evolution; here it only sizes the progress bar.
	/// </summary>
	private float evolDNA;
	private int nowAlien;
	private int nowFarmLevel;
	/// <summary>
	/// Upgrade cost for the current farm level; it keeps its last value once the level reaches 11.
	/// </summary>
	private int upgradeValue;

	void Awake () 
	{
	
	}
	
	
	void Start () 
	{
		SetInitial();
		SetSaveFood();
		
		// This must come after SetInitial, because respawning reads nowFarmLevel and nowAlien.
		InvokeRepeating("SpawnFood", 5.0f,5.0f);
	}
	
	
	void SetInitial()
	{
		nowFarmLevel = PlayerPrefs.GetInt("NowFarnLevel");
		totalDNA = PlayerPrefs.GetInt("TotalDNA");
		nowDNA = PlayerPrefs.GetInt("NowDNA");
		nowAlien = PlayerPrefs.GetInt("NowAlien");
		if(nowAlien > 11)
		{
			nowAlien = 11;
		}
		
		// The thresholds read the raw saved value, not the clamped field; above 13, a ratio of 1/1
		// forces the bar full.
		int temp = PlayerPrefs.GetInt("NowAlien");
		if(temp == 0)
		{
			evolDNA = 20;
		}
		else if(temp == 1)
		{
			evolDNA = 80;
		}
		else if(temp == 2)
		{
			evolDNA = 180;
		}
		else if(temp == 3)
		{
			evolDNA = 320;
		}
		else if(temp == 4)
		{
			evolDNA = 500;
		}
		else if(temp == 5)
		{
			evolDNA = 720;
		}
		else if(temp == 6)
		{
			evolDNA = 980;
		}
		else if(temp == 7)
		{
			evolDNA = 1280;
		}
		else if(temp == 8)
		{
			evolDNA = 1620;
		}
		else if(temp == 9)
		{
			evolDNA = 2000;
		}
		else if(temp == 10)
		{
			evolDNA = 2420;
		}
		else if(temp == 11)
		{
			evolDNA = 2880;
		}
		else if(temp == 12)
		{
			evolDNA = 3380;
		}
		else if(temp == 13)
		{
			evolDNA = 3920;
		}
		else
		{
			nowDNA = 1;	
			evolDNA = 1;
		}
		
		// Both operands are floats, so 10 DNA toward a threshold of 20 gives a half-filled bar.
		Progress_fill.fillAmount = nowDNA / evolDNA;
		
		DNA_Show.text = totalDNA + "";
		
		SetFoodData();
	}
	
	
	void SetFoodData()
	{
		if(nowFarmLevel == 0)
		{
			upgradeValue = 25;
		}
		else if(nowFarmLevel == 1)
		{
			upgradeValue = 60;
		}
		else if(nowFarmLevel == 2)
		{
			upgradeValue = 105;
		}
		else if(nowFarmLevel == 3)
		{
			upgradeValue = 165;
		}
		else if(nowFarmLevel == 4)
		{
			upgradeValue = 240;
		}
		else if(nowFarmLevel == 5)
		{
			upgradeValue = 325;
		}
		else if(nowFarmLevel == 6)
		{
			upgradeValue = 425;
		}
		else if(nowFarmLevel == 7)
		{
			upgradeValue = 540;
		}
		else if(nowFarmLevel == 8)
		{
			upgradeValue = 665;
		}
		else if(nowFarmLevel == 9)
		{
			upgradeValue = 805;
		}
		else if(nowFarmLevel == 10)
		{
			upgradeValue = 960;
		}
		
		
		// At level 11 or above, upgradeValue still holds an old cost, so the text is overwritten
		// with MAX below.
		Upgrade_text.text = "UPGRADE\n" + upgradeValue;
		
		if(nowFarmLevel >= 11)
		{
			Upgrade_text.text = "UPGRADE\nMAX";
		}
		
		
		// Red only means the level allows an upgrade; whether there is enough DNA is checked later
		// in UpgradeFarm.
		if(PlayerPrefs.GetInt("NowFarnLevel") < PlayerPrefs.GetInt("NowAlien") && nowFarmLevel <= 10)
		{
			UpgradeButton.color = new Vector4(255.0f / 255.0f, 96.0f / 255.0f, 96.0f / 255.0f, 255.0f / 255.0f);
		}
		else
		{
			UpgradeButton.color = new Vector4(145.0f / 255.0f, 145.0f / 255.0f, 145.0f / 255.0f, 255.0f / 255.0f);
		}
	}
	
	
	void UpgradeFarm()
	{
		// Example: at level 2 with 150 DNA, 105 is spent, leaving 45, and the level becomes 3.
		if(totalDNA >= upgradeValue && nowFarmLevel < 11)
		{
			totalDNA = totalDNA - upgradeValue;	
			PlayerPrefs.SetInt("TotalDNA", totalDNA);
			DNA_Show.text = totalDNA + "";
			
			nowFarmLevel++;
			if(nowFarmLevel > 11)
			{
				nowFarmLevel = 11;
			}
			PlayerPrefs.SetInt("NowFarnLevel", nowFarmLevel);	
			
			// Only tagged normal creatures are swapped, one for one, for the new level's prefab at
			// the same pose, so the counts stay correct; special creatures carry no tag and are
			// left as they are.
			GameObject[] newFood = GameObject.FindGameObjectsWithTag("NormalFood");
			for(int i=0; i < newFood.Length; i++)
			{
				GameObject newFoodObject = Instantiate(food[nowFarmLevel], newFood[i].transform.position, newFood[i].transform.rotation) as GameObject;
				newFoodObject.SendMessage("SetMyGameController", gameObject);
				newFoodObject.name = "NormalFood";
				newFoodObject.tag = "NormalFood";
				Destroy(newFood[i]);
			}
			
			Destroy(Instantiate (UpgradeEffect_1, Vector3.zero ,UpgradeEffect_1.transform.rotation), 2);
			
			// Refreshes the cost text and the button tint for the new level.
			SetFoodData();
		}
	}
	
	
	void SetSaveFood()
	{
		// Recreates the saved creatures that are not already in the scene, at random positions.
		// Their counts are not changed here.
		int liveFood = countFood;
		int liveSpecialFood = countSpecialFood;
		countFood = PlayerPrefs.GetInt("countFood");
		countSpecialFood = PlayerPrefs.GetInt("countSpecialFood");
		// Starting at the live count means the first call, with counts still 0, builds every saved
		// creature, while a resume only adds the shortfall.
		for(int i=liveFood; i< countFood; i++)
		{
			GameObject temp = Instantiate(food[nowFarmLevel], new Vector3(UnityEngine.Random.Range(-4.0f, 4.3f),UnityEngine.Random.Range(-5.0f, 5.5f),0), food[nowFarmLevel].transform.rotation) as GameObject;
			temp.SendMessage("SetMyGameController", gameObject);
			temp.name = "NormalFood";
			temp.tag = "NormalFood";
		}
		for(int i=liveSpecialFood; i< countSpecialFood; i++)
		{
			GameObject temp = Instantiate(food[nowAlien], new Vector3(UnityEngine.Random.Range(-4.0f, 4.3f),UnityEngine.Random.Range(-5.0f, 5.5f),0), food[nowAlien].transform.rotation) as GameObject;
			temp.SendMessage("SetMyGameController", gameObject);
			temp.SendMessage("SetSpecialFood");
			temp.name = "SpecialFood";
		}
		
		//All food when game close
		if(PlayerPrefs.GetString("MyDate") == string.Empty)
		{
	    	PlayerPrefs.SetString("MyDate", DateTime.Now.ToString());
		}
		double countSecond;
		try{
			// If the saved text fails to parse, 100 seconds away is assumed.
			countSecond = (DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("MyDate"))).TotalSeconds;
		}catch{
			countSecond = 100.0f;
		}
		
		// The cast comes before the division, so 63 seconds gives 12 spawns and 100 seconds or
		// more hits the cap of 20; SpawnFood also stops once 20 creatures exist.
		int forSpawn = (int)countSecond /5; 
		if(forSpawn > 20)
		{
			forSpawn = 20;
		}
		for(int i=0; i< forSpawn; i++)
		{
			SpawnFood();
		}
		
		// Resetting the stamp stops the same absence from being counted again on the next call.
		PlayerPrefs.SetString("MyDate", DateTime.Now.ToString());
	}
	
	//Pause
	void OnApplicationPause(bool paused)
	{
	    // Pausing stores the time; resuming rebuilds creatures and catches up through SetSaveFood.
	    if (paused) 
		{
	       PlayerPrefs.SetString("MyDate", DateTime.Now.ToString());
	    }
		else {
	        SetSaveFood();
	    }
	}
	
	void Update () 
	{
	}
	
	void SpawnFood () 
	{
		// The cap of 20 counts both kinds together.
		if(countFood + countSpecialFood < 20)
		{
			// The integer Range excludes 10, so 0 to 8, nine values in ten, give normal food and 9
			// gives special food.
			int tempNormalFood = UnityEngine.Random.Range(0 , 10);
			if(tempNormalFood < 9)
			{
				GameObject temp = Instantiate(food[nowFarmLevel], new Vector3(UnityEngine.Random.Range(-4.0f, 4.3f),UnityEngine.Random.Range(-5.0f, 5.5f),0), food[nowFarmLevel].transform.rotation) as GameObject;
				temp.SendMessage("SetMyGameController", gameObject);
				temp.name = "NormalFood";
				temp.tag = "NormalFood";
			
				countFood++;
				PlayerPrefs.SetInt("countFood", countFood);
				
			}
			else
			{
				GameObject temp = Instantiate(food[nowAlien], new Vector3(UnityEngine.Random.Range(-4.0f, 4.3f),UnityEngine.Random.Range(-5.0f, 5.5f),0), food[nowAlien].transform.rotation) as GameObject;
				temp.SendMessage("SetMyGameController", gameObject);
				temp.SendMessage("SetSpecialFood");
				temp.name = "SpecialFood";
				
				countSpecialFood++;
				PlayerPrefs.SetInt("countSpecialFood", countSpecialFood);
				
			}
			// Each spawn refreshes the stamp, so the offline catch-up counts only the time since
			// the last spawn.
			PlayerPrefs.SetString("MyDate", DateTime.Now.ToString());
		}
		
	}
	
	void JackpotFood () 
	{
		
		// Twenty calls fill the field up to the 20-creature cap from any starting count.
		for(int i=0; i < 20; i++)
		{
			
			
				SpawnFood();
			
		}
		
		Destroy(Instantiate (UpgradeEffect_1, Vector3.zero ,UpgradeEffect_1.transform.rotation), 2);
			
		
	}
	
	
	void GetFood()
	{
		int tempFood = 0;
		// The reward is the farm level plus one for levels 0 to 10, and 12 above that; level 3
		// gives 4 DNA.
		if(nowFarmLevel == 0)
		{
			tempFood = 1;
		}
		else if(nowFarmLevel == 1)
		{
			tempFood = 2;
		}
		else if(nowFarmLevel == 2)
		{
			tempFood = 3;
		}
		else if(nowFarmLevel == 3)
		{
			tempFood = 4;
		}
		else if(nowFarmLevel == 4)
		{
			tempFood = 5;
		}
		else if(nowFarmLevel == 5)
		{
			tempFood = 6;
		}
		else if(nowFarmLevel == 6)
		{
			tempFood = 7;
		}
		else if(nowFarmLevel == 7)
		{
			tempFood = 8;
		}
		else if(nowFarmLevel == 8)
		{
			tempFood = 9;
		}
		else if(nowFarmLevel == 9)
		{
			tempFood = 10;
		}
		else if(nowFarmLevel == 10)
		{
			tempFood = 11;
		}
		else
		{
			tempFood = 12;
		}
		
		
		totalDNA = totalDNA + tempFood;
		PlayerPrefs.SetInt("TotalDNA", totalDNA);
		DNA_Show.text = totalDNA + "";
		
		// Keeps the spawn cap accurate, on the basis that one live creature was just removed.
		countFood = countFood - 1;
		PlayerPrefs.SetInt("countFood", countFood);
	}
	
	void GetSpecialFood()
	{
		int tempFood = 0;
		// Reads the unclamped saved alien level: 0 to 10 give the level plus one, and anything
		// else gives 12.
		if(PlayerPrefs.GetInt("NowAlien") == 0)
		{
			tempFood = 1;
		}
		else if(PlayerPrefs.GetInt("NowAlien") == 1)
		{
			tempFood = 2;
		}
		else if(PlayerPrefs.GetInt("NowAlien") == 2)
		{
			tempFood = 3;
		}
		else if(PlayerPrefs.GetInt("NowAlien") == 3)
		{
			tempFood = 4;
		}
		else if(PlayerPrefs.GetInt("NowAlien") == 4)
		{
			tempFood = 5;
		}
		else if(PlayerPrefs.GetInt("NowAlien") == 5)
		{
			tempFood = 6;
		}
		else if(PlayerPrefs.GetInt("NowAlien") == 6)
		{
			tempFood = 7;
		}
		else if(PlayerPrefs.GetInt("NowAlien") == 7)
		{
			tempFood = 8;
		}
		else if(PlayerPrefs.GetInt("NowAlien") == 8)
		{
			tempFood = 9;
		}
		else if(PlayerPrefs.GetInt("NowAlien") == 9)
		{
			tempFood = 10;
		}
		else if(PlayerPrefs.GetInt("NowAlien") == 10)
		{
			tempFood = 11;
		}
		else
		{
			tempFood = 12;
		}
		
		totalDNA = totalDNA + tempFood;
		PlayerPrefs.SetInt("TotalDNA", totalDNA);
		DNA_Show.text = totalDNA + "";
		
		countSpecialFood = countSpecialFood - 1;
		PlayerPrefs.SetInt("countSpecialFood", countSpecialFood);
	}
	
	
}
