using UnityEngine;

/// <summary>
/// Shows effect1 at first, then after timeEffect1 runs out switches to effects 2 and 4.
/// </summary>
public class Evolution_Effect : MonoBehaviour {
	public GameObject effect1, effect2, effect3, effect4;
	float timeEffect1, timeEffect2;
	// Use this for initialization
	void Start () {
		// The second assignment overwrites this one, so the switch happens after 4 seconds.
		timeEffect1 = 3;
		timeEffect1 = 4;
		effect1.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		timeEffect1 -= Time.deltaTime;
		timeEffect2 -= Time.deltaTime;
		if(timeEffect1 < 0 ){
			effect1.SetActive(false);
			effect3.SetActive(false);
			effect2.SetActive(true);
			effect4.SetActive(true);
		}
	}
}
