// Stand-in for the interstitial ad plug-in that the home scene holds as the object AdmobInterstitial: no ad service is rebuilt.
using UnityEngine;

public class AdmobInterstitial : MonoBehaviour
{
	void ShowAdsOnFail()
	{
		Debug.Log("Interstitial ad shown");
	}
}
