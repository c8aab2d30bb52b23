using UnityEngine;

public class Test_Function : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Public so it can be hooked up to a UI event for a log check.
	/// </summary>
	public void KKK(){
		Debug.Log("KKKKK");
	}
}
