/*
 * Tests the game end to end through Scene: each test runs steps, then checks the tube's angle, the
 * move count, the game-over state, prefs, the leaderboard or the captured console log. xUnit
 * builds a new GameTests for every test, so each test gets its own Scene, and its Engine.Reset
 * wipes prefs, sign-in and boards first.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// Field initializers run before the constructor body, so output printed while this scene is
	/// built does not reach log.
	/// </summary>
	Scene s = new();
	StringWriter log = new();

	public GameTests() {
		Console.SetOut(log);
	}

	/// <summary>
	/// The indexer throws when no score reached that board, so the test fails there.
	/// </summary>
	long Board() => Social.boards["LEADERBOARD_ID_PLACEHOLDER"];

	[Fact]
	public void Steering() {
		s.Run("right");
		// A right step turns the tube to 90° and a left step brings it back; each turn counts two
		// moves, which gives 4.
		Assert.Equal(90, s.tube.rotation.eulerAngles.z);
		s.Run("left");
		Assert.Equal(0, s.tube.rotation.eulerAngles.z);
		Assert.Equal(4, s.gm.moves);
	}

	[Fact]
	public void CrashEndsRunAndReports() {
		PlayGamesPlatform.answer = true;
		s.Run("scores");
		s.Run("right");
		// Sent directly rather than through Run, so no frames pass and BestScore is still unset at
		// the next assertion.
		s.player.SendMessage("OnTriggerEnter", new GameObject("Triangle").AddComponent<Collider>());
		Assert.True(s.gm.isGameOver);
		Assert.False(PlayerPrefs.HasKey("BestScore"));
		// An empty step matches no case and only advances 40 frames, after which the test expects
		// the run's end to have stored its results.
		s.Run("");
		Assert.Equal(2, PlayerPrefs.GetInt("BestScore"));
		Assert.Equal(5, PlayerPrefs.GetFloat("Speed"));
		Assert.Equal(2, Board());
	}

	[Fact]
	public void FinishedAdContinues() {
		s.Run("hit", "Triangle");
		s.Run("ad", "Finished");
		s.Run("right");
		Assert.False(s.gm.isGameOver);
		Assert.True(s.gm.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(90, s.tube.rotation.eulerAngles.z);
	}

	[Fact]
	public void LeaderboardSignsInAndReports() {
		PlayerPrefs.SetInt("BestScore", 7);
		PlayGamesPlatform.answer = true;
		s.Run("scores");
		Assert.True(PlayerPrefs.HasKey("GPGS_OK"));
		Assert.Equal(7, Board());
		// Stored key, signed out: signs in again
		Social.localUser = new();
		s.Run("scores");
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void LaunchSignsInOnlyWithGpgsOk() {
		PlayGamesPlatform.answer = true;
		s.Run("relaunch");
		Assert.False(Social.localUser.authenticated);
		PlayerPrefs.SetString("GPGS_OK", "Authenticated");
		s.Run("relaunch");
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void ShareReachesPlugIn() {
		s.Run("share", "Twitter");
		Assert.Contains("GIF to Twitter", log.ToString());
		Assert.Contains("Share Button Intent", log.ToString());
	}

	[Fact]
	public void OnlyTriangleCrashes() {
		s.Run("hit", "Wall");
		Assert.False(s.gm.isGameOver);
		Assert.False(PlayerPrefs.HasKey("Speed"));
	}

	[Fact]
	public void NoSteeringWhileGameOver() {
		s.Run("hit", "Triangle");
		s.Run("right");
		Assert.Equal(0, s.tube.rotation.eulerAngles.z);
		Assert.Equal(0, s.gm.moves);
	}

	[Fact]
	public void WorseRunKeepsBestScore() {
		PlayerPrefs.SetInt("BestScore", 5);
		s.Run("right");
		s.Run("hit", "Triangle");
		Assert.Equal(5, PlayerPrefs.GetInt("BestScore"));
	}

	[Theory, InlineData("Failed"), InlineData("Skipped"), InlineData("none")]
	public void OtherAdsDoNotContinue(string answer) {
		s.Run("hit", "Triangle");
		// With "none", Advertisement.answer stays null, so IsReady reports that no ad is ready.
		s.Run("ad", answer);
		Assert.True(s.gm.isGameOver);
	}

	[Fact]
	public void FailedSignInStoresNothing() {
		PlayGamesPlatform.answer = false;
		s.Run("scores");
		Assert.False(PlayerPrefs.HasKey("GPGS_OK"));
		Assert.Contains("Indicator off", log.ToString());
	}
}
