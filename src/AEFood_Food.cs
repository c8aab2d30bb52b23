/*
 * A tappable creature that fades in from transparent, wanders between random points in a fixed
 * box, and faces its direction of travel. The controller must pass itself in through
 * SetMyGameController right after spawning, and may mark the creature special. When tapped, the
 * creature reports GetFood or GetSpecialFood to that controller, plays sounds, spawns a score
 * popup and two short-lived effects, then destroys itself.
 */
using UnityEngine;

public class AEFood_Food : MonoBehaviour
{
	private float speed = 0.8f;
	
	public AudioClip bite_Sound;
	public AudioClip blood_Sound;
	
	public GameObject DNA_Score;
	public GameObject kill_Effect;
	public GameObject kill_Effect2;
	
	private GameObject MyGameController;
	private Vector3 target;
	private bool isSpecialFood = false;
	private bool isBornComplete = false;
	
	void Start () 
	{
		gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1,1,1,0);
		target = new Vector3(Random.Range(-4.0f, 4.3f),Random.Range(-5.0f, 5.5f),0);
		
		if(target.x > transform.position.x)
		{
			// A 180-degree turn about Y mirrors the sprite so that it faces a target on its right.
			transform.eulerAngles = new Vector3(0,180,0);
		}
		else
		{
			transform.eulerAngles = new Vector3(0,0,0);
		}
		
	}
	
	
	void Update () 
	{
		
		// Within 0.1 units the target counts as reached and a new one is picked; the creature does
		// not move on that frame.
		if(Vector3.Distance(transform.position, target) < 0.1f)
		{
			target = new Vector3(Random.Range(-4.0f, 4.3f),Random.Range(-5.0f, 5.5f),0);
			if(target.x > transform.position.x)
			{
				transform.eulerAngles = new Vector3(0,180,0);
			}
			else
			{
				transform.eulerAngles = new Vector3(0,0,0);
			}
			
		}
		else
		{
			
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		}
		
		BornTransparnt();
	}
	
	
	void SetMyGameController(GameObject temp)
	{
		MyGameController = temp;
	}
	
	void SetSpecialFood()
	{
		isSpecialFood = true;
	}
	
	void BornTransparnt()
	{
		if(isBornComplete == false)
		{
			if(Vector4.Distance(gameObject.GetComponent<SpriteRenderer>().color, Vector4.one) < 0.01f)
			{
				gameObject.GetComponent<SpriteRenderer>().color = Vector4.one;
				isBornComplete = true;
			}
			else
			{
				// Lerping by 3 times deltaTime each frame eases alpha toward opaque; the 0.01 snap
				// above ends this otherwise endless approach.
				gameObject.GetComponent<SpriteRenderer>().color = Vector4.Lerp(gameObject.GetComponent<SpriteRenderer>().color, Vector4.one, 3.0f * Time.deltaTime);
			}
		}
		
	}

	void OnMouseDown()
	{
	
		if(isSpecialFood)
		{
			MyGameController.SendMessage("GetSpecialFood");
		}
		else
		{
			MyGameController.SendMessage("GetFood");
		}
		
		AudioSource.PlayClipAtPoint (blood_Sound, transform.position);
		AudioSource.PlayClipAtPoint (bite_Sound, transform.position);
		
		Instantiate(DNA_Score, transform.position, DNA_Score.transform.rotation);
		
		// Both effects are removed after 2 seconds; the score popup removes itself.
		Destroy(Instantiate(kill_Effect, transform.position, kill_Effect.transform.rotation), 2);
		Destroy(Instantiate(kill_Effect2, transform.position, kill_Effect2.transform.rotation), 2);
		
		
		Destroy(gameObject);
	}
}
