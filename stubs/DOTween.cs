// Stand-in for the DOTween library: DORotate turns a Transform frame by frame, driven by the engine stand-in's loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	public enum Ease { Linear }

	public class Tween {
		public Transform target;
		public Vector3 from, to;
		public float duration, elapsed;
		public bool unscaled;

		public Tween SetUpdate(bool isIndependentUpdate) {
			unscaled = isIndependentUpdate;
			return this;
		}

		/// <summary>
		/// The ease is ignored and every tween here moves linearly, whereas DOTween applies the
		/// ease it is given.
		/// </summary>
		public Tween SetEase(Ease ease) => this;
	}

	public static class DOTween {
		static List<Tween> tweens = new();

		static DOTween() {
			Engine.tick += Step;
		}

		public static Tween DORotate(this Transform target, Vector3 endValue, float duration) {
			var t = new Tween { target = target, from = target.rotation.eulerAngles, to = endValue, duration = duration };
			tweens.Add(t);
			return t;
		}

		public static bool IsTweening(object target) => tweens.Exists(t => t.target == target);

		// Stops every tween where it is
		public static void KillAll() => tweens.Clear();

		static void Step() {
			foreach (var t in tweens.ToArray()) {
				t.elapsed += t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
				var k = Math.Min(1, t.elapsed / t.duration);
				t.target.rotation = new Quaternion(t.from + k * (t.to - t.from));
				if (k == 1) tweens.Remove(t);
			}
		}
	}
}
