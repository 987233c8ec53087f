using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

using GooglePlayGames;
using UnityEngine.SocialPlatforms;


/// <summary>
/// Signs in to Google Play Games, reports the stored best score and opens the leaderboard screen.
/// The "GPGS_OK" key records that one sign-in has succeeded.
/// </summary>
public class GPautentication : MonoBehaviour {

	private bool mWaitingForAuth = false;
	public int scoreUpdate;


	//To check if already stopped reporting
	private bool stopReporting = false;

	// Use this for authentication 
	private bool stopAuthentication = false;

	//to know if success authentication
	private bool successAuth;

	//To know if failed authentication
	private bool failedAuth;

	// Use this for initialization
	void Start() 
	{
		PlayGamesPlatform.Activate();

		// Startup sign-in is tried only after the player has once signed in through the
		// leaderboard button, which sets "GPGS_OK".
		if (PlayerPrefs.HasKey("GPGS_OK"))
		{
			if (mWaitingForAuth)
				return;

			if (!Social.localUser.authenticated)
			{

				// Set before the request so that a second request can't start while this one is
				// pending.
				mWaitingForAuth = true;

				Social.localUser.Authenticate((bool success) => {
					// Cleared whether or not the sign-in succeeded, so a later tap can retry.
					mWaitingForAuth = false;
				});

			}
		}
	}


	// Get Activity Indicator on the screen
	IEnumerator StartActivityIndicator()
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		yield return null;
	}

	//Called when the button is pressed
	public void HighScoresButton()
	{
		StartCoroutine (StartActivityIndicator());

		if (!PlayerPrefs.HasKey("GPGS_OK") || !Social.localUser.authenticated)
		{
			if (mWaitingForAuth)
				return;

			if (!Social.localUser.authenticated)
			{
				
				// Blocks repeated taps until the callback below clears it on success or failure.
				mWaitingForAuth = true;

				Social.localUser.Authenticate((bool success) => {
					if(success) //if success, show leaderboads
					{
						mWaitingForAuth = false;

						//Update the status
						PlayerPrefs.SetString("GPGS_OK", "Authenticated");

						//Show leaderboards
						LeaderboardsUpdate();
						ShowLeaderboards();

						Handheld.StopActivityIndicator();
						// Log Google Analytics successful sign-in
						if(GoogleAnalyticsV4.instance) {

							GoogleAnalyticsV4.instance.LogScreen("SpeedTunnel - GPGS Success");

						}


					}

					else //Fail authentication
					{
						Handheld.StopActivityIndicator();
						mWaitingForAuth = false;

						// Log Google Analytics failed sign-in
						if(GoogleAnalyticsV4.instance) {

							GoogleAnalyticsV4.instance.LogScreen("SpeedTunnel - GPGS Failed");

						}
					}
				});

			}
		}

		else
		{
			if (PlayerPrefs.HasKey("GPGS_OK"))
			{
				Handheld.StopActivityIndicator();
				LeaderboardsUpdate();
				ShowLeaderboards();
			}

		}

	}


	void LeaderboardsUpdate()
	{

		//Update Leaderboard
		scoreUpdate = PlayerPrefs.GetInt ("BestScore");
		// The result of the report is ignored.
		Social.ReportScore(scoreUpdate, "LEADERBOARD_ID_PLACEHOLDER", (bool success) => {
		});


	}


	//Show leaderboards
	public void ShowLeaderboards ()
	{
		Social.ShowLeaderboardUI ();

		// Log Google Analytics leaderboards screen visit
		if(GoogleAnalyticsV4.instance) {

			GoogleAnalyticsV4.instance.LogScreen("SpeedTunnel - Leaderboards");

		}

	}

	//Update leaderboards on end level
	public void UpdateLeaderboardsEndLevel ()
	{

		//include score
		if (Social.localUser.authenticated) //If user authenticated
		{
			// Reports only when signed in; the best score stays in PlayerPrefs and is sent again
			// on a later report.
			scoreUpdate = PlayerPrefs.GetInt ("BestScore");
			Social.ReportScore(scoreUpdate, "LEADERBOARD_ID_PLACEHOLDER", (bool success) => {
			});

		}

	}


}
