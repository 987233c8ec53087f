using UnityEngine;

namespace TalroDor.InsideTheTube {
	public class GameManager : MonoBehaviour {
		public bool isGameOver;
		public float Speed;
		// The run's score
		public int moves;
		private Player player;

		// Starts the round
		void Start() {
			player = FindObjectOfType<Player>();
			GetComponent<AudioSource>().Play();
			player.OnGameStarted();
		}

		public void Add1Move() {
			moves++;
		}

		public void GameOverStart() {
			player.Sound_GameOver();
		}

		// End of the run, after the camera shake
		public void OnGameOver() {
			if (moves > PlayerPrefs.GetInt("BestScore")) {
				PlayerPrefs.SetInt("BestScore", moves);
			}
			FindObjectOfType<GPautentication>().UpdateLeaderboardsEndLevel();
		}

		public void ContinueAfterWatchVideo() {
			isGameOver = false;
			GetComponent<AudioSource>().Play();
		}

		// The run stays over
		public void ContinueAfterWatchVideo_Failed() {
			player.Sound_GameOver_Retry();
		}
	}
}
