/*
 * Moves the creature on the home screen and plays its evolution. Normally it wanders between
 * random points in a fixed box, and it chases the oldest food when the food list assigns one.
 * After each food is eaten it jiggles sideways briefly. Evolution, sent by the controller with the
 * new stage, runs a timed coroutine that fades the creature and the background out, swaps the
 * sprite, fades both back, and then reopens feeding on the controller. Colour fades run from
 * Update toward targets set by ChangeColorPlayer and ChangeColorBackground.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AlienMove : MonoBehaviour {
	public AudioClip Evolution1_sound, Evolution2_sound, boil_sound, yahoo_sound;
	/// <summary>
	/// One sprite per stage; Start and EvolEffect index it by stage number.
	/// </summary>
	public Sprite[] monsters;
	public Image background;
	public GameObject Evolution_Effect;
	public GameObject MyGameController;
	GameObject targetFood;
	Vector3 target;
	int indexMonster;
	/// <summary>
	/// 0.8 while wandering and 2 once a food is assigned. It resets to 0.8 only when a target point
	/// is reached.
	/// </summary>
	float speed = 0.8f;
	bool isActiveMove;
	bool isActiveEvolution;
	Vector4 targetColorBackground;
	bool isChangeColorBackground;
	Vector4 targetColorPlayer;
	bool isChangeColorPlayer;

	bool isJiggle;
	float jiggleTime;

	void Awake () {
	}

	void Start(){
		isActiveMove = true;
		indexMonster = PlayerPrefs.GetInt("NowAlien");
		gameObject.GetComponent<SpriteRenderer>().sprite = monsters[indexMonster];
	}
	
	// Update is called once per frame
	void Update () {

		if(isActiveMove){
			
			Jiggle();
			
			// On reaching a point, it picks a new one in x -3 to 3.3, y -4 to 5 and faces it,
			// turning 180° around y when the point lies to the right.
			if( Vector3.Distance(transform.position, target) < 0.1f){

				target = new Vector3( Random.Range(-3f,3.3f), Random.Range(-4f,5f) , 0  );
				speed = 0.8f;

				if( target.x > transform.position.x){
					transform.eulerAngles = new Vector3(0f, 180f, 0f);
				}
				else{
					transform.eulerAngles = new Vector3(0f, 0f, 0f);
				}

			}
			else{

				// A destroyed food compares equal to null in Unity, so its last position stays as
				// the target. On reaching it, the branch above picks a random point and drops the
				// speed back.
				if(targetFood != null){
					target = targetFood.transform.position;
					if( target.x > transform.position.x){
						transform.eulerAngles = new Vector3(0f, 180f, 0f);
					}
					else{
						transform.eulerAngles = new Vector3(0f, 0f, 0f);
					}
				}
				transform.position = Vector3.MoveTowards(transform.position, target, speed*Time.deltaTime );


			}


		}

		if(isActiveEvolution){
			// While evolving, the creature walks to the centre point (0, 0.75) and faces forward
			// once there.
			if( Vector3.Distance(transform.position, new Vector3(0,0.75f,0)) < 0.1f){
					transform.eulerAngles = new Vector3(0f, 0f, 0f);
			}
			else{

				if( 0 > transform.position.x){
					transform.eulerAngles = new Vector3(0f, 180f, 0f);
				}
				else{
					transform.eulerAngles = new Vector3(0f, 0f, 0f);
				}
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(0,0.75f,0), speed*Time.deltaTime );
			}
		}

		if(isChangeColorPlayer){
			// Each frame closes a share of the gap equal to 3 × deltaTime, and snaps to the target
			// once within 0.01, which ends the fade.
			if( Vector4.Distance(gameObject.GetComponent<SpriteRenderer>().color , targetColorPlayer) < 0.01f ){
				isChangeColorPlayer = false;
				gameObject.GetComponent<SpriteRenderer>().color = targetColorPlayer;

			}
			else{
				gameObject.GetComponent<SpriteRenderer>().color = Vector4.Lerp(gameObject.GetComponent<SpriteRenderer>().color ,targetColorPlayer, 3*Time.deltaTime );
			}
		}

		if(isChangeColorBackground){
			if( Vector4.Distance(background.color , targetColorBackground) < 0.01f ){
				isChangeColorBackground = false;
				background.color = targetColorBackground;
				
			}
			else{
				background.color = Vector4.Lerp(background.color ,targetColorBackground, 3*Time.deltaTime );
			}
		}

	}

	void Jiggle(){
		if(isJiggle){
			// Offsets add up over the 0.5 s, so the creature can end up shifted sideways.
			transform.position += new Vector3( Random.Range(-0.13f,0.13f),0,0 );
			jiggleTime -= Time.deltaTime;
			if(jiggleTime < 0){
				isJiggle = false;
			}
		}
	}

	void ActiveJiggle(){
		isJiggle = true;
		jiggleTime = 0.5f;
	}
	
	void SetTargetFood(GameObject temp){
		targetFood = temp;
		speed = 2;
	}

	void ChangeColorPlayer(Vector4 temp){
		targetColorPlayer = temp;
		isChangeColorPlayer = true;
	}

	void ChangeColorBackground(Vector4 temp){
		targetColorBackground = temp;
		isChangeColorBackground = true;
	}

	void Evolution(int temp){
		
		// Index 15 would come after the last stage, so no sequence plays for it.
		if(temp >= 15 ){
			return;
		}
		
		StartCoroutine("EvolEffect" , temp);
		
	}
	
	/// <summary>
	/// The timeline is: fade out, wait 2.5 s, sound, effect and sprite swap, wait 3.5 s, sounds,
	/// wait 1.5 s, creature fades in, wait 2 s, sound, wait 2 s, then the background fades in and
	/// wandering resumes. That is 11.5 s in all. The background music object, if present, stays
	/// muted throughout.
	/// </summary>
	IEnumerator EvolEffect(int indexTemp){

		if(GameObject.Find("BGSoundPlay")){
			GameObject.Find("BGSoundPlay").GetComponent<AudioSource>().mute = true;
		}

		isActiveEvolution = true;
		isActiveMove = false;
		ChangeColorPlayer(Vector4.zero);
		ChangeColorBackground(Vector4.zero);
		yield return new WaitForSeconds(2.5f);
		AudioSource.PlayClipAtPoint(Evolution1_sound, transform.position);
		GameObject temp = (GameObject)Instantiate( Evolution_Effect, Evolution_Effect.transform.position, Evolution_Effect.transform.rotation );
		gameObject.GetComponent<SpriteRenderer>().sprite = monsters[indexTemp];
		yield return new WaitForSeconds(3.5f);
		AudioSource.PlayClipAtPoint(Evolution2_sound, transform.position);
		AudioSource.PlayClipAtPoint(boil_sound, transform.position);
		yield return new WaitForSeconds(1.5f);
		ChangeColorPlayer(Vector4.one);
		yield return new WaitForSeconds(2f);
		AudioSource.PlayClipAtPoint(yahoo_sound, transform.position);
		yield return new WaitForSeconds(2f);
		ChangeColorBackground(Vector4.one);
		if( target.x > transform.position.x){
			transform.eulerAngles = new Vector3(0f, 180f, 0f);
		}
		else{
			transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}
		isActiveEvolution = false;
		// Setting the target to the current position makes the next Update pick a fresh random
		// point.
		target = transform.position;
		isActiveMove = true;
		// Reopens feeding and loads the new stage's numbers on the controller.
		MyGameController.SendMessage("ActiveFeed");

		MyGameController.SendMessage("ShowDescriptionEvol");

		
		if(GameObject.Find("BGSoundPlay")){
			GameObject.Find("BGSoundPlay").GetComponent<AudioSource>().mute = false;
		}
		Destroy(temp);
	}
}
