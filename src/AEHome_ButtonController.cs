/*
 * Home-scene buttons that play a click and forward each request to the game controller by
 * SendMessage, so the controller must define those method names. FeedButton forwards without a
 * sound.
 */
using UnityEngine;
using System.Collections;

public class AEHome_ButtonController : MonoBehaviour
{
	public AudioSource ClickSound;
	public AudioSource ClickSound2;
	public AudioSource ClickSound3;
	public GameObject MyGameController;
	
	public void FeedButton()
	{
		MyGameController.SendMessage("FeedDNA_new");
	}


	public void Hunt()
	{
		ClickSound.Play();
		// On every third value of the shared counter, and only if an object named
		// AdmobInterstitial exists, that object is asked to show an ad before the food scene
		// loads.
		if(AEHome_GameController.count % 3 == 0 && GameObject.Find("AdmobInterstitial"))
		{
			GameObject.Find("AdmobInterstitial").SendMessage("ShowAdsOnFail");
		}
		
		StartCoroutine("LoadScene", "AlienEvolution_Food");
	}

	public void MoreGame()
	{
		ClickSound.Play();
		Application.OpenURL("market://search?q=pub:alreVan");
	}

	public void Diary_Show()
	{
		ClickSound.Play();
		MyGameController.SendMessage("ShowDiary");
	}

	public void Diary_Close()
	{
		ClickSound.Play();
		MyGameController.SendMessage("CloseDiary");
	}
	
	public void Diary_Next()
	{
		ClickSound2.Play();
		MyGameController.SendMessage("DiaryNextPage");
	}
	
	public void Diary_Back()
	{
		ClickSound2.Play();
		MyGameController.SendMessage("DiaryBackPage");
	}


	public void ShowDescriptionEvol_Close()
	{
		ClickSound.Play();
		MyGameController.SendMessage("CloseDescriptionEvol");
	}

	
	IEnumerator LoadScene(string temp) 
	{
		float waitTime = gameObject.GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel(temp); 
	}
}
