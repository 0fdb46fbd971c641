// Stand-in for the Chartboost ad service, which is not rebuilt: on the object GameObjectAds it
// receives the game's request for an interstitial and prints it; no ad is shown.
using UnityEngine;

public class Chartboost : MonoBehaviour
{
	void showChartboostInterstitial ()
	{
		Debug.Log("Chartboost interstitial asked for");
	}
}
