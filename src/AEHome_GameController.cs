/*
 * Runs the home screen's feeding loop: stored DNA is spent to feed the creature, a bar fills, and
 * at each stage's threshold the creature evolves. Progress, stage, DNA total and a first-play flag
 * are kept in PlayerPrefs and reloaded in SetInitial. A fed food is handed to the player through
 * the food list; when it reaches the player it sends EatDNA back here, which adds progress and, at
 * the threshold, stops feeding and sends Evolution to the player. The player's evolution sequence
 * ends by sending ActiveFeed, which loads the next stage's numbers and reopens feeding.
 */
using UnityEngine;
using UnityEngine.UI;

public class AEHome_GameController : MonoBehaviour {
	
	public GameObject Diary;
	public GameObject DescriptionEvol;
	public Text DescriptionEvol_text;
	public Image Progress_fill;
	public Text DNA_Show;
	public Text DNA_require_text;
	public GameObject Player;
	public GameObject DNAFood_List;
	public GameObject DNA_feed;
	public GameObject DNA_feed_new;
	public AudioSource FeedDNA_sound;


	/// <summary>
	/// Progress toward the current stage's threshold, saved as an int under NowDNA.
	/// </summary>
	float nowDNA;
	float evolDNA;
	/// <summary>
	/// DNA shown on screen. FeedDNA_new lowers it before the saved total is lowered in EatDNA.
	/// </summary>
	int totalDNA;
	/// <summary>
	/// Cost of one feed, which is also the progress that feed adds.
	/// </summary>
	int DNA_require;
	int nowMonster;
	/// <summary>
	/// Set to false from the moment a threshold is reached until ActiveFeed, so no feeding happens
	/// during evolution.
	/// </summary>
	bool isActiveFeed;
	static public int count= 0;



	void Awake(){
		count++;
	}	

	// Use this for initialization
	void Start () {
		SetInitial();
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Called on first play and by the player at the end of each evolution. Values outside 0 to 14
	/// leave the previous text.
	/// </summary>
	void ShowDescriptionEvol(){
		DescriptionEvol.SetActive(true);
		DescriptionEvol.SendMessage("RunAnimationStart");

		if(nowMonster == 0){
			DescriptionEvol_text.text = "Finally, I am back on earth after being arrested by aliens for genetic modification experiment. I’m now super starving!";
		}
		else if(nowMonster == 1){
			DescriptionEvol_text.text = "My body got a bit bigger but I did not feel any physically change.";
		}
		else if(nowMonster == 2){
			DescriptionEvol_text.text = "My arms and legs are longer making me move faster. Probably the result of genetic experiment is rarely affected.";
		}
		else if(nowMonster == 3){
			DescriptionEvol_text.text = "Genetic modification experiment began to affect me. I guess it must be Triceratops’ genes.";
		}
		else if(nowMonster == 4){
			DescriptionEvol_text.text = "Array of plates on my back is for the enemy threaten and myself protection.";
		}
		else if(nowMonster == 5){
			DescriptionEvol_text.text = "Genes of long neck dinosaur is now applied on my neck which makes me see further but difficult to hide.";
		}
		else if(nowMonster == 6){
			DescriptionEvol_text.text = "My back is turning to fins like aquatic animal but it does not make me swim faster.";
		}
		else if(nowMonster == 7){
			DescriptionEvol_text.text = "Strange!!! I have never seen any dinosaurs with four legs and two hands like me before.";
		}
		else if(nowMonster == 8){
			DescriptionEvol_text.text = "I can stay in the water for a long time and I have got large fins to swim faster.";
		}
		else if(nowMonster == 9){
			DescriptionEvol_text.text = "Effect of many varieties of dinosaur’s genes with armor and spines makes my armor now strongest.";
		}
		else if(nowMonster == 10){
			DescriptionEvol_text.text = "I have seen the insects turn to chrysalides but never seen a dinosaur becomes chrysalides before. This is going to be a big evolution.";
		}
		else if(nowMonster == 11){
			DescriptionEvol_text.text = "Ah!!! What happened to me!!!? Why is my body so weak? There must be something wrong.";
		}
		else if(nowMonster == 12){
			DescriptionEvol_text.text = "Even I am not strong as before, I have got a powerful tail as a weapon to attack enemies.";
		}
		else if(nowMonster == 13){
			DescriptionEvol_text.text = "Now my body began to be stable. I hope that all genes are compatible soon.";
		}
		else if(nowMonster == 14){
			DescriptionEvol_text.text = "Finally all genes are combined together. I am strong again and became the ultimate of life, the king of the dinosaurs.";
		}


	}

	void CloseDescriptionEvol(){
		DescriptionEvol.SetActive(false);
	}

	void ShowDiary(){
		Diary.SetActive(true);
		// SetIndex has to reach the diary before SetDiary, so that the page opened is the saved
		// stage.
		Diary.SendMessage("SetIndex");
		Diary.SendMessage("SetDiary");
	}

	void DiaryNextPage(){
		Diary.SendMessage("NextPage");
	}

	void DiaryBackPage(){
		Diary.SendMessage("BackPage");
	}

	void CloseDiary(){
		Diary.SetActive(false);
	}


	void OnApplicationPause( bool paused  ){
		if(paused){
			PlayerPrefs.SetString("MyDate", System.DateTime.Now.ToString());
		}
	}

	void SetInitial(){


		//>>>> DescriptionEvol
		if(PlayerPrefs.GetInt("FirstPlay") == 0 ){
			ShowDescriptionEvol();
			PlayerPrefs.SetInt("FirstPlay", 1);
		}


		// MyDate gets a value on the first run only; later runs keep the stored one.
		if(PlayerPrefs.GetString("MyDate") == string.Empty){
			PlayerPrefs.SetString("MyDate", System.DateTime.Now.ToString());
		}

		nowDNA = PlayerPrefs.GetInt("NowDNA");
		nowMonster = PlayerPrefs.GetInt("NowAlien");
		// nowMonster must be loaded first, and evolDNA must be set before the fill ratio below is
		// computed.
		SetAllDNAData();
		Progress_fill.fillAmount = nowDNA/evolDNA;
		isActiveFeed = true;
		totalDNA = PlayerPrefs.GetInt("TotalDNA");
		DNA_Show.text = totalDNA+"";
	}

	/// <summary>
	/// The threshold is 20 × (stage+1)² and the cost per feed is stage+1, so a stage takes 20 ×
	/// (stage+1) feeds. Stage 2, for example, needs 180 at 3 per feed, which is 60 feeds. Stage 14
	/// and any other value fall to the else branch, where a progress and threshold of 1 keep the
	/// bar full and the cost is 0.
	/// </summary>
	void SetAllDNAData(){
		//>>>>---FEED_DNA---<<<<
		if(nowMonster == 0){
			evolDNA = 20;
			DNA_require = 1;
		}
		else if( nowMonster == 1){
			evolDNA = 80;
			DNA_require = 2;
		}
		else if( nowMonster == 2){
			evolDNA = 180;
			DNA_require = 3;
		}
		else if( nowMonster == 3){
			evolDNA = 320;
			DNA_require = 4;
		}
		else if( nowMonster == 4){
			evolDNA = 500;
			DNA_require = 5;
		}
		else if(nowMonster == 5){
			evolDNA = 720;
			DNA_require = 6;
		}
		else if( nowMonster == 6){
			evolDNA = 980;
			DNA_require = 7;
		}
		else if( nowMonster == 7){
			evolDNA = 1280;
			DNA_require = 8;
		}
		else if( nowMonster == 8){
			evolDNA = 1620;
			DNA_require = 9;
		}
		else if(nowMonster == 9){
			evolDNA = 2000;
			DNA_require = 10;
		}
		else if(nowMonster == 10){
			evolDNA = 2420;
			DNA_require = 11;
		}
		else if(nowMonster == 11){
			evolDNA = 2880;
			DNA_require = 12;
		}
		else if( nowMonster == 12){
			evolDNA = 3380;
			DNA_require = 13;
		}
		else if( nowMonster == 13){
			evolDNA = 3920;
			DNA_require = 14;
		}
		else{
			nowDNA = 1;
			evolDNA = 1;
			DNA_require = 0;
		}
		DNA_require_text.text = DNA_require+"";

	}



	void FeedDNA_new(){
		
		// Feeds only when not evolving, affordable, not at the final stage, and with at most 15
		// foods waiting, so the list holds up to 16.
		if(isActiveFeed && totalDNA >= DNA_require && PlayerPrefs.GetInt("NowAlien") != 14 && DNAFood_List.GetComponent<DNAFood_List>().Foods.Count <= 15 ){
			FeedDNA_sound.Play();
			// Only the on-screen total drops here; the saved total drops per food in EatDNA. For
			// example, with a total of 10, a cost of 2 and three foods spawned, the screen shows 4
			// while 10 stays saved; eating one saves 8.
			totalDNA -= DNA_require;
			DNA_Show.text = totalDNA+"";
			GameObject temp  = (GameObject)Instantiate(  DNA_feed_new, DNA_feed_new.transform.position, DNA_feed_new.transform.rotation );
			temp.SendMessage("SetTarget", Player);
			DNAFood_List.SendMessage("AddFood", temp );
		}

	}

	/// <summary>
	/// Sent by a food when it reaches the player. It reads and writes the saved total directly
	/// rather than totalDNA.
	/// </summary>
	void EatDNA(){
		int temp = PlayerPrefs.GetInt("TotalDNA");
		temp -= DNA_require;
		PlayerPrefs.SetInt("TotalDNA", temp);
		
		nowDNA += DNA_require;
		PlayerPrefs.SetInt("NowDNA", (int)nowDNA);
		Progress_fill.fillAmount = nowDNA/evolDNA;

		
		//>>>>---EVOL_MONSTER---<<<<
		if( nowDNA >= evolDNA){
			// Uneaten foods are destroyed, and because their cost was never saved, rereading the
			// saved total gives it back. In the example above the screen goes from 4 back to 8.
			DNAFood_List.SendMessage("RemoveAllFood");
			totalDNA = PlayerPrefs.GetInt("TotalDNA");
			DNA_Show.text = totalDNA+"";
			PlayerPrefs.SetInt("NowDNA", 0 );
			isActiveFeed = false;
			nowMonster++;
			// Stage 14 is the last one saved; the player ignores indices of 15 or more.
			if(nowMonster <= 14 ){
				PlayerPrefs.SetInt("NowAlien", nowMonster );
			}
			Player.SendMessage("Evolution", nowMonster );
		}
	}


	/// <summary>
	/// Feeds at once: the cost is saved and progress added immediately, and the spawned food only
	/// flies to the player for show.
	/// </summary>
	void FeedDNA(){
		
		if(isActiveFeed && totalDNA >= DNA_require && PlayerPrefs.GetInt("NowAlien") != 14 ){
			FeedDNA_sound.Play();
			totalDNA -= DNA_require;
			PlayerPrefs.SetInt("TotalDNA", totalDNA);
			DNA_Show.text = totalDNA+"";
			GameObject temp  = (GameObject)Instantiate(  DNA_feed, DNA_feed.transform.position, DNA_feed.transform.rotation );
			temp.SendMessage("SetTarget", Player);
			nowDNA += DNA_require;
			PlayerPrefs.SetInt("NowDNA", (int)nowDNA);
			Progress_fill.fillAmount = nowDNA/evolDNA;
			//>>>>---EVOL_MONSTER---<<<<
			if( nowDNA >= evolDNA){
				PlayerPrefs.SetInt("NowDNA", 0 );
				isActiveFeed = false;
				nowMonster++;
				if(nowMonster <= 14 ){
					PlayerPrefs.SetInt("NowAlien", nowMonster );
				}
				Player.SendMessage("Evolution", nowMonster );
			}
		}

	}

	/// <summary>
	/// Sent by the player when its evolution sequence ends, with nowMonster already holding the new
	/// stage. For stage 14, SetAllDNAData sets progress back to 1 so the bar reads full.
	/// </summary>
	void ActiveFeed(){
		isActiveFeed = true;
		nowDNA = 0;
		SetAllDNAData();
		Progress_fill.fillAmount = nowDNA/evolDNA;
	}
	
}
