/*
 * While mouse button 0 is held, moves the object toward the pointer's world position at up to 100
 * units per second on each physics step.
 */
using UnityEngine;

public class DNA_Finger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if (Input.GetMouseButton(0) ){

		Vector3 pos = Input.mousePosition;
		pos = Camera.main.ScreenToWorldPoint(pos);
		pos.z = 0;
		
		transform.position = Vector3.MoveTowards( transform.position, pos, Time.deltaTime*100);
		}
	}
}
