/*
 * Drives a rewarded-ad button. Start initializes the ads service and, one second later, decides
 * whether the button is offered and tints it. The static flag survives scene reloads, so an earned
 * chance that has not been used stays available until an ad finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class AEFood_MoreDNA : MonoBehaviour
{
	public static bool isCanShowClip = false;
	
	public AudioSource ClickSound;
	public GameObject GameController;

	void Start()
	{
		if (Advertisement.isSupported) {
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log("Platform not supported");
		}
		
		StartCoroutine("DelaySetButton");
	}
	
	public void ShowUnityADS()
	{
		ClickSound.Play();
		if (isCanShowClip == false)
		{
			return;
		}
		
	    var options = new ShowOptions();
	    options.resultCallback = result => {
			switch(result)
			{
				case ShowResult.Finished: 
						// Only a finished view grants the refill and uses up the chance; skipped
						// or failed views leave the flag set for another try.
						GameController.SendMessage("JackpotFood");
						isCanShowClip = false;
						break;
				case ShowResult.Skipped: 
						break;
				case ShowResult.Failed: 
						break;
			}
	    };
	    Advertisement.Show(null, options);
		
		
		// The button turns grey as soon as the ad is requested, whatever the result.
		gameObject.GetComponent<Image>().color = new Vector4(145.0f / 255.0f, 145.0f / 255.0f, 145.0f / 255.0f, 255.0f / 255.0f);
	}
	
	
	IEnumerator DelaySetButton() 
	{
		yield return new WaitForSeconds(1.0f);
		
		// A new chance arises only when an ad is ready and the home scene's counter is a multiple
		// of 3.
		if(Advertisement.IsReady(null) && isCanShowClip == false && AEHome_GameController.count % 3 == 0)
		{
			isCanShowClip = true;
		}
		
		if (Advertisement.IsReady(null)  && isCanShowClip)
		{
			gameObject.GetComponent<Image>().color = new Vector4(255.0f / 255.0f, 238.0f / 255.0f, 98.0f / 255.0f, 255.0f / 255.0f);
		}
		else
		{
			gameObject.GetComponent<Image>().color = new Vector4(145.0f / 255.0f, 145.0f / 255.0f, 145.0f / 255.0f, 255.0f / 255.0f);
		}
	}
		
	void ShowClipButton()
	{
	
	}
}
