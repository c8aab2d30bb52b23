/*
 * Food that drifts to a random point, can be dragged by touch, and is eaten when within 0.6 units
 * of the player. Eating removes it from the food list so the player retargets, sends EatDNA to the
 * controller, plays effects and sounds, jiggles the player and destroys the food. Both scene
 * objects are found by name.
 */
using UnityEngine;

public class DNAFeed_new : MonoBehaviour {
	public GameObject effect1,effect2;
	public AudioClip sound1, sound2;
	GameObject player;
	Vector3 target;
	bool isActive;

	void Start(){
		isActive = true;
		// The drift target lies in x -3 to 3.3, y -3 to 5. The player is already set when Start
		// runs, because the controller sends SetTarget right after Instantiate.
		target = new Vector3(Random.Range(-3f,3.3f), Random.Range(-3f,5f), 0);
	}

	// Update is called once per frame
	void Update () {
		if(isActive){

			CheckEat();
			if(Vector3.Distance(transform.position, target) < 0.6f ){

			}
			else{
				transform.position = Vector3.Lerp(transform.position, target , 3 * Time.deltaTime );
			}
		}
		
	}

	void CheckEat(){
		if(Vector3.Distance(transform.position, player.transform.position) < 0.6f){
			// The food leaves the list before it is destroyed, so the player is handed the next
			// food.
			GameObject.Find("DNAFood_List").SendMessage("RemoveFood", gameObject );
			GameObject.Find("MyGameController").SendMessage("EatDNA");
			Destroy( Instantiate(effect1 , player.transform.position, effect1.transform.rotation) , 2);
			Destroy( Instantiate(effect2 , player.transform.position, effect2.transform.rotation) , 2);
			AudioSource.PlayClipAtPoint( sound1, transform.position );
			AudioSource.PlayClipAtPoint( sound2, transform.position );
			
			player.SendMessage("ActiveJiggle");
			Destroy(gameObject);
		}
	}

	void OnMouseDown(){
		if (Input.GetMouseButton(0) ){
			MoveByFinger();
		}
	}

	void OnMouseDrag(){
		if (Input.GetMouseButton(0) ){
			MoveByFinger();
		}
		
	}
	
	void MoveByFinger(){
		if (Input.touchCount > 0){
			
			Touch touch = Input.GetTouch(0);
			
			// move
			if(touch.phase == TouchPhase.Moved){
				if(touch.phase != TouchPhase.Stationary){
					Vector3 Position = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 0));			
					Position.z = 0;
					
					// The drag point is clamped to x -3 to 3.3, y -4 to 5 and also becomes the
					// drift target, so the food stays where it was dropped.
					if(Position.x < -3){
						Position.x = -3;
					}
					else if(Position.x > 3.3f){
						Position.x = 3.3f;
					}

					if(Position.y > 5){
						Position.y = 5;
					}
					else if(Position.y < -4){
						Position.y = -4;
					}

					target = Position;
					// A step of 100 × deltaTime per frame moves the food to the finger almost at
					// once.
					transform.position = Vector3.MoveTowards( transform.position, target, Time.deltaTime*100);
				}
			}
		}
	}

	void SetTarget(GameObject temp){
		player = temp;
		isActive = true;
	}
	

}
