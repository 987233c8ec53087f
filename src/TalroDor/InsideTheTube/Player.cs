/*
 * Moves the player around a tube by rotating its parent in 45-degree steps while a touch direction
 * is held, and ends the game when it enters a trigger named "Triangle". OnGameStarted enables the
 * collider and subscribes to touch input, and Update turns the stored direction into steps. Game
 * over sets the shared GameManager flag, stops all tweens and the music, and shakes the camera
 * before GameManager.OnGameOver runs.
 */
using UnityEngine;
using DG.Tweening;

namespace TalroDor.InsideTheTube {
	public class Player : MonoBehaviour {	
		private float currentDegree;
		private GameManager gameManager;
		public Collider m_collider;

		private int direction;

		//obstacle sound
		public AudioClip FX_GameOver;
		public AudioClip FX_Friction;
		public AudioClip FX_GameOver_Retry;
		private AudioSource audioSource;

		private Vector3 originalPosition = new Vector3(0.0f, -3.13f, 4.371f);

		//get collider of the triangle obstacle
		void OnTriggerEnter(Collider other) {
			if (string.Compare (other.name, "Triangle") == 0) {
				AnimationGameOver();
			}
		}

		void Awake(){
			this.audioSource = GetComponent<AudioSource> ();
			transform.localPosition = originalPosition;
			currentDegree = 0;
			// The collider stays off until OnGameStarted, so nothing can end the game before play
			// begins.
			m_collider.enabled = false;
			if(gameManager == null) {
				gameManager = FindObjectOfType<GameManager>();
			}
		}
		
		public void OnGameStarted (){
			m_collider.enabled = true;
			InputTouch.OnTouched += OnTouched;
		}

		void OnTouched(TouchDirection td){
			if(gameManager.isGameOver) {
				return;
			}
			switch(td) {
			case TouchDirection.none:
				// none clears the direction so Update stops stepping.
				direction = 0;
				break;

			case TouchDirection.left:
				direction = -1;
				break;

			case TouchDirection.right:
				direction = 1;
				break;				
			}
		}

		// Update is called once per frame
		void Update () {
			if(gameManager.isGameOver) {
				return;
			}
			if(direction == -1) {
				MoveLeft();
			} else if(direction == 1) {
				MoveRight();
			}
		}

		public void AnimationGameOver(){
			// Speed is saved before the guard, so every hit writes it, while the rest runs only
			// once.
			PlayerPrefs.SetFloat ("Speed", gameManager.Speed);
			if (gameManager.isGameOver) {
				return;
			}
			gameManager.isGameOver = true;
			DOTween.KillAll();
			gameManager.GetComponent<AudioSource> ().Pause ();
			gameManager.GameOverStart ();
			StartCoroutine(
					CameraShake.Shake(
						Camera.main.transform,
						delegate() {
							gameManager.OnGameOver();
						}
					)
				);			
		}

		public void Sound_GameOver(){
			this.audioSource.PlayOneShot (this.FX_GameOver);
		}

		public void Sound_GameOver_Retry(){
			this.audioSource.PlayOneShot (this.FX_GameOver_Retry);
		}

		void MoveLeft() {
			if(gameManager.isGameOver) {
				return;
			}
			DoMove(-1);
		}

		void MoveRight() {
			if(gameManager.isGameOver) {
				return;
			}
			DoMove(1);
		}

		void DoMove(int sign) {
			// While the parent's rotation tween runs, input adds no move, so at most one step per
			// 0.15 s tween.
			if(DOTween.IsTweening(transform.parent)) {
				return;
			}
			gameManager.Add1Move();
			currentDegree += sign * 45.0f;
			RotateTo(sign);
		}

    	void RotateTo(float direction) {
			float currentRotation = transform.parent.rotation.eulerAngles.z;
			// The target comes from the parent's current angle, e.g. z=315 and direction 1 gives
			// 360.
			float rot = currentRotation + direction * 45.0f;
        	transform.parent.DORotate(rot * Vector3.forward, 0.15f).SetUpdate(true).SetEase(Ease.Linear);
    	}
	}	
}
