using System;
using System.Collections;
using UnityEngine;

namespace TalroDor.InsideTheTube {
	public static class CameraShake {
		// Shakes t for half a second, puts it back, then calls done
		public static IEnumerator Shake(Transform t, Action done) {
			var start = t.localPosition;
			var random = new System.Random();
			for (float time = 0; time < 0.5f; time += Time.deltaTime) {
				t.localPosition = start + 0.1f * new Vector3(random.Next(-1, 2), random.Next(-1, 2), 0);
				yield return null;
			}
			t.localPosition = start;
			done();
		}
	}
}
