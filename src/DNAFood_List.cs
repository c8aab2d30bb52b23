/*
 * Keeps spawned foods in spawn order and points the player at the first one after each add or
 * remove that leaves a food. Foods are added by the controller, removed by the foods themselves,
 * and cleared by the controller at evolution.
 */
using UnityEngine;

public class DNAFood_List : MonoBehaviour {
	public System.Collections.Generic.List<GameObject> Foods;
	public GameObject player;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


	void AddFood(GameObject temp){
		Foods.Add(temp);
		player.SendMessage("SetTargetFood", Foods[0].gameObject);
	}

	void RemoveFood(GameObject temp){
		Foods.Remove(temp);
		// When the list empties no new target is sent, so the player keeps heading for the last
		// food's position.
		if(Foods.Count > 0){
			player.SendMessage("SetTargetFood", Foods[0].gameObject);
		}

	}

	void RemoveAllFood(){
		for (int i = 0; i < Foods.Count; i++) {
			Destroy(Foods[i].gameObject);
		}
		Foods.Clear();
	}
	
	
}
