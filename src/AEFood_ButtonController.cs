/*
 * Food-scene buttons. Each one plays a click, then fades to the home scene, opens the store page,
 * or asks the controller for an upgrade, and the controller checks the DNA cost.
 */
using UnityEngine;
using System.Collections;

public class AEFood_ButtonController : MonoBehaviour
{
	public AudioSource ClickSound;
	public AudioSource ClickSound_fail;
	
	public GameObject MyGameController;
	

	public void Home()
	{
		ClickSound.Play();
		StartCoroutine("LoadScene", "AlienEvolution_Home");
	}

	public void UpgradeDNA()
	{
		ClickSound.Play();
		// This is the same level gate the controller uses to tint the button: the farm level must
		// be below the alien level and under 11.
		if(PlayerPrefs.GetInt("NowFarnLevel") < PlayerPrefs.GetInt("NowAlien") && PlayerPrefs.GetInt("NowFarnLevel") < 11)
		{
			MyGameController.SendMessage("UpgradeFarm");
		}
	}

	public void Rate()
	{
		ClickSound.Play();
		Application.OpenURL(StaticWord.androidMarket);
	}


	IEnumerator LoadScene(string temp) 
	{
		float waitTime = gameObject.GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel(temp); 
	}
}
