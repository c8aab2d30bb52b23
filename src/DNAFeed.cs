/*
 * Food that waits until SetTarget gives it the player, then each frame glides toward the player by
 * 3 × deltaTime of the gap. Within 0.6 units it plays a sound, leaves an effect that is destroyed
 * after 2 seconds, and destroys itself.
 */
using UnityEngine;

public class DNAFeed : MonoBehaviour {
	public GameObject effect;
	public AudioClip sound;
	GameObject player;
	Vector3 target;
	bool isActive;
	// Update is called once per frame
	void Update () {
		if(isActive){
			target = player.transform.position;
			if( Vector3.Distance( transform.position, target) < 0.6f ){
				AudioSource.PlayClipAtPoint( sound, transform.position );
				Destroy( Instantiate(effect , transform.position, effect.transform.rotation) , 2);
				Destroy(gameObject);
			}
			else{
				transform.position = Vector3.Lerp(transform.position, target , 3*Time.deltaTime );
			}
		}
		
	}
	
	void SetTarget(GameObject temp){
		player = temp;
		isActive = true;
	}

}
