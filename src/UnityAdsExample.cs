using UnityEngine;
using UnityEngine.Advertisements;
using TalroDor.InsideTheTube;

public class UnityAdsExample : MonoBehaviour
{
	//Establish this as a Singleton
	public static UnityAdsExample Instance;

	// Reference to the game manager
	public GameManager _gameManager;

	/// <summary>
	/// Instance refers to the most recently awoken copy.
	/// </summary>
	void Awake () {

		// Establish this as a Singleton
		Instance = this;

	}

	public void ShowRewardedAd()
	{
		// If no rewarded video is ready, nothing is shown and no result callback follows.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);

		}


	}

	private void HandleShowResult(ShowResult result)
	{
		// Only a finished ad lets the run continue. A skipped ad gives no continuation and no
		// failure handling.
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			WatchedAd();

			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			WatchedAd_Failed();
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// _gameManager must be assigned, or this call throws.
	/// </summary>
	public void WatchedAd()
	{
		// Continue after watched ad
		_gameManager.ContinueAfterWatchVideo();

		// Log Google Analytics watched video ad
		if(GoogleAnalyticsV4.instance) {

			GoogleAnalyticsV4.instance.LogScreen("SpeedTunnel - Watched Video Ad");

		}

	}


	public void WatchedAd_Failed()
	{
		// Continue after failed ad
		_gameManager.ContinueAfterWatchVideo_Failed();

		// Log Google Analytics failed video ad
		if(GoogleAnalyticsV4.instance) {

			GoogleAnalyticsV4.instance.LogScreen("SpeedTunnel - Watched Video Ad Failed");

		}

	}


}
