/*
 * Moves a popup upward at 1.5 units per second and removes it after one second.
 */
using UnityEngine;

public class AEFood_DNAScore : MonoBehaviour
{

	void Start () 
	{
		Destroy(gameObject, 1.0f);
	}
	
	
	void Update () 
	{
		transform.Translate(Vector3.up * Time.deltaTime * 1.5f);
	}
}
