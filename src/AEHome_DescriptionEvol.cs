using UnityEngine;

/// <summary>
/// Description panel: it opens by growing from nothing to its full size.
/// </summary>
public class AEHome_DescriptionEvol : MonoBehaviour {
	bool isRunAnimation;

	// Update is called once per frame
	void Update () {
		if(isRunAnimation){
			// Lerp only approaches full size, so once within 0.01 the scale snaps to it.
			if( Vector3.Distance(transform.localScale, Vector3.one) < 0.01f ){
				isRunAnimation = false;
				transform.localScale = Vector3.one;
			}
			else{
				transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, 5*Time.deltaTime );
			}
		}
	}

	void RunAnimationStart(){
		transform.localScale = Vector3.zero;
		isRunAnimation = true;
	}
}
