// The start: does the engine's part. Builds the scene, then runs each step given as arguments.
using System;
using GooglePlayGames;
using TalroDor.InsideTheTube;
using TalroDor.VSGIF;
using TalroDor.VSGIF.Exemple;
using UnityEngine;
using UnityEngine.Advertisements;

// One Scene serves the whole run, so each step acts on the state the earlier steps left behind.
var scene = new Scene();
for (int i = 0; i < args.Length; i++) {
	var step = args[i];
	// The steps hit, ad, signin and share take the next argument as their value, so "hit Triangle
	// right" is two steps, not three.
	scene.Run(step, step is "hit" or "ad" or "signin" or "share" ? args[++i] : null);
	Console.WriteLine($"{step}: {scene}");
}

public class Scene {
	public GameManager gm;
	public Player player;
	public Transform tube;
	GPautentication gp;
	UnityAdsExample ads;
	BtnShare share;

	// The game's objects, as a scene would hold them
	public Scene() {
		// Resetting first makes every Scene start as a fresh install, with empty prefs, no sign-in
		// and no boards.
		Engine.Reset();
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("Input").AddComponent<InputTouch>();
		var g = new GameObject("GameManager");
		g.AddComponent<AudioSource>();
		gm = g.AddComponent<GameManager>();
		gm.Speed = 5;
		tube = new GameObject("Tube").transform;
		var p = new GameObject("Player");
		p.transform.parent = tube;
		p.AddComponent<AudioSource>();
		player = p.AddComponent<Player>();
		player.m_collider = p.AddComponent<Collider>();
		player.FX_GameOver = new AudioClip { name = "GameOver" };
		player.FX_GameOver_Retry = new AudioClip { name = "GameOver_Retry" };
		var ui = new GameObject("UI");
		gp = ui.AddComponent<GPautentication>();
		ads = ui.AddComponent<UnityAdsExample>();
		ads._gameManager = gm;
		ui.AddComponent<GoogleAnalyticsV4>();
		share = ui.AddComponent<BtnShare>();
		// This frame runs Awake and then Start for every component added above, so
		// GameManager.Start finds the Player and begins the round before the first step.
		Frames(1);
	}

	void Frames(int n) {
		while (n-- > 0) Engine.Frame();
	}

	public void Run(string step, string arg = null) {
		switch (step) {
		case "left":
		case "right":
			// Held for two 45° steps
			Input.mousePosition = new Vector3(step == "left" ? 0 : Screen.width - 1, 0, 0);
			Input.held = true;
			Frames(14);
			Input.held = false;
			break;
		case "hit":
			player.SendMessage("OnTriggerEnter", new GameObject(arg).AddComponent<Collider>());
			break;
		case "ad":
			// With "none" no answer is set, so IsReady reports no ad. Any other value must match a
			// ShowResult name exactly, because Enum.Parse is case-sensitive here.
			Advertisement.answer = arg == "none" ? null : Enum.Parse<ShowResult>(arg);
			ads.ShowRewardedAd();
			break;
		case "signin":
			PlayGamesPlatform.answer = arg == "yes";
			break;
		case "scores":
			gp.HighScoresButton();
			break;
		case "relaunch":
			// Signed out, as a new launch
			Social.localUser = new();
			new GameObject("GPautentication").AddComponent<GPautentication>();
			break;
		case "share":
			// Case-insensitive here, so "twitter" and "Twitter" both work.
			share.shareType = Enum.Parse<ShareType>(arg, true);
			share.OnClicked();
			break;
		}
		// Every step, even an unknown one, ends with 40 frames, two thirds of a second at 1/60 s
		// each.
		Frames(40);
	}

	/// <summary>
	/// Prefs read 0 when absent, so BestScore and Speed print 0 until a run has stored them.
	/// </summary>
	public override string ToString() => $"angle {tube.rotation.eulerAngles.z}, moves {gm.moves}, game over {gm.isGameOver}, BestScore {PlayerPrefs.GetInt("BestScore")}, Speed {PlayerPrefs.GetFloat("Speed")}";
}
