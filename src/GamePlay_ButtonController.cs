/*
 * Handles the game-over buttons, each of which plays the click sound first. Scene changes go
 * through LoadScene, which starts a fade on the Fading component and loads the scene only after
 * the time that call returns. Retry reloads the current scene, Home loads HomeSceneName, and the
 * other buttons show the leaderboard or open store pages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePlay_ButtonController : MonoBehaviour {
	public AudioSource ClickSound;
	public string HomeSceneName;

	public void GameOver_Retry(){
		ClickSound.Play();
		
		StartCoroutine("LoadScene" , Application.loadedLevelName);
	}
	
	public void GameOver_Home(){
		ClickSound.Play();
		
		StartCoroutine("LoadScene" , HomeSceneName);
	}
	
	public void GameOver_LeaderBoard(){
		ClickSound.Play();

		MyGooglePlayServiceUtil.ShowLeaderboard();
	}

	public void GameOver_Rate(){
		ClickSound.Play();
		
		Application.OpenURL(StaticWord.androidMarket);
	}

	public void GameOver_MoreGame(){
		ClickSound.Play();
		
		Application.OpenURL("market://search?q=pub:alreVan");
	}

	
	IEnumerator LoadScene(string temp){
		// BeginFade(1) returns the fade duration, which is waited out before loading.
		float waitTime = gameObject.GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel(temp);
	}
}
