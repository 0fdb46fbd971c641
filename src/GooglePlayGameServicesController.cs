using UnityEngine;

/// <summary>
/// Every method is empty, so calls to it have no effect.
/// </summary>
public class GooglePlayGameServicesController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void showLeaderboard()
	{
	}

	public void showAcheivements()
	{
	}
	public void signInGooglePlayServices()
	{
	}

	void postScore()
	{
	}

	void unlockAchievements()
	{
	}
}
