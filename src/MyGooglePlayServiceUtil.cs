/*
 * Opens the platform leaderboard screen through Unity's Social API.
 */
using UnityEngine;

public class MyGooglePlayServiceUtil {

	public static void ShowLeaderboard(){
		Social.ShowLeaderboardUI();
	}
}
