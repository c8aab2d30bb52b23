/*
 * Shows a diary with one page per evolution stage: a title, the stage's sprite and a text entry.
 * The controller sends SetIndex and then SetDiary by name, so the diary opens on the saved stage,
 * and NextPage and BackPage step through the pages with wraparound. Reached stages are drawn in
 * colour with their entry; later ones appear as a black silhouette with a placeholder.
 */
using UnityEngine;
using UnityEngine.UI;

public class AEHome_Diary : MonoBehaviour {
	
	/// <summary>
	/// One sprite per stage, indexed by stage number; its length also sets where paging wraps.
	/// </summary>
	public Sprite[] alienImgs;
	public Text TitleText;
	public Text Description;
	public Image Alien_img;
	/// <summary>
	/// Index of the page on screen, 0-based, shown to the player as LEVEL nowAlien+1.
	/// </summary>
	int nowAlien;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Must run before SetDiary when the diary opens, or the page keeps the last viewed index.
	/// </summary>
	void SetIndex(){
		nowAlien = PlayerPrefs.GetInt("NowAlien");
	}

	void SetDiary(){
		TitleText.text = "LEVEL "+(nowAlien+1);

		// A page is unlocked when its index is at or below the saved stage. For example, saved
		// stage 3 unlocks pages 0 to 3, and page 4 shows a silhouette. Only indices 0 to 14 have
		// an entry; any other unlocked index keeps the previous text.
		if(nowAlien <= PlayerPrefs.GetInt("NowAlien") ){
			Alien_img.sprite = alienImgs[nowAlien];
			// A white tint keeps the sprite's own colours; the locked branch tints it black so
			// only its outline shows.
			Alien_img.color = new Vector4(1,1,1,1);
			if(nowAlien == 0){
				Description.text = "Finally, I am back on earth after being arrested by aliens for genetic modification experiment. I’m now super starving!";
			}
			else if(nowAlien == 1){
				Description.text = "My body got a bit bigger but I did not feel any physically change.";
			}
			else if(nowAlien == 2){
				Description.text = "My arms and legs are longer making me move faster. Probably the result of genetic experiment is rarely affected.";
			}
			else if(nowAlien == 3){
				Description.text = "Genetic modification experiment began to affect me. I guess it must be Triceratops’ genes.";
			}
			else if(nowAlien == 4){
				Description.text = "Array of plates on my back is for the enemy threaten and myself protection.";
			}
			else if(nowAlien == 5){
				Description.text = "Genes of long neck dinosaur is now applied on my neck which makes me see further but difficult to hide.";
			}
			else if(nowAlien == 6){
				Description.text = "My back is turning to fins like aquatic animal but it does not make me swim faster.";
			}
			else if(nowAlien == 7){
				Description.text = "Strange!!! I have never seen any dinosaurs with four legs and two hands like me before.";
			}
			else if(nowAlien == 8){
				Description.text = "I can stay in the water for a long time and I have got large fins to swim faster.";
			}
			else if(nowAlien == 9){
				Description.text = "Effect of many varieties of dinosaur’s genes with armor and spines makes my armor now strongest.";
			}
			else if(nowAlien == 10){
				Description.text = "I have seen the insects turn to chrysalides but never seen a dinosaur becomes chrysalides before. This is going to be a big evolution.";
			}
			else if(nowAlien == 11){
				Description.text = "Ah!!! What happened to me!!!? Why is my body so weak? There must be something wrong.";
			}
			else if(nowAlien == 12){
				Description.text = "Even I am not strong as before, I have got a powerful tail as a weapon to attack enemies.";
			}
			else if(nowAlien == 13){
				Description.text = "Now my body began to be stable. I hope that all genes are compatible soon.";
			}
			else if(nowAlien == 14){
				Description.text = "Finally all genes are combined together. I am strong again and became the ultimate of life, the king of the dinosaurs.";
			}

		}
		else{
			Alien_img.sprite = alienImgs[nowAlien];
			Alien_img.color = new Vector4(0,0,0,1);
			Description.text = "????????????????????????????????????????????????????????????????????????";
		}


	}

	void NextPage(){
		nowAlien++;
		// Past the last sprite it wraps to page 0, so with 15 sprites page 14 goes to 0.
		if(nowAlien > alienImgs.Length - 1 ){
			nowAlien = 0;
		}
		SetDiary();
	}

	void BackPage(){
		nowAlien--;
		if(nowAlien < 0 ){
			// From page 0 it wraps to the last sprite's page.
			nowAlien = alienImgs.Length - 1;
		}
		SetDiary();
	}

}
