using System;
using UnityEngine;

namespace TalroDor.InsideTheTube {
	public class InputTouch : MonoBehaviour {
		public static event Action<TouchDirection> OnTouched;

		// Left or right while that half of the screen is held, none when released
		void Update() {
			var td = TouchDirection.none;
			if (Input.GetMouseButton(0)) {
				td = Input.mousePosition.x < Screen.width / 2 ? TouchDirection.left : TouchDirection.right;
			}
			OnTouched?.Invoke(td);
		}
	}
}
