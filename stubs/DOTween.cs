// Stand-in for DOTween (DG.Tweening): scale tweens and sequences that really advance with the frames,
// driven by a hidden runner object as DOTween's own are.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {

	public delegate void TweenCallback ();

	public abstract class Tween {
		internal float elapsed;

		/// <summary>Moves the tween to the given time since it began; true once it is complete.</summary>
		internal abstract bool GoTo (float time);
	}

	internal class ScaleTween : Tween {
		private Transform target;
		private Vector3 from, to;
		private float duration;
		private bool begun;

		internal ScaleTween (Transform target, Vector3 to, float duration) {
			this.target = target;
			this.to = to;
			this.duration = duration;
		}

		internal override bool GoTo (float time) {
			if (!begun) {
				begun = true;
				from = target.localScale;
			}
			target.localScale = Vector3.Lerp(from, to, duration > 0 ? time / duration : 1);
			return time >= duration;
		}
	}

	public class Sequence : Tween {
		private List<Tween> joined = new List<Tween>();
		private float delay;
		private TweenCallback onComplete;

		public Sequence Join (Tween t) {
			DOTween.playing.Remove(t);
			joined.Add(t);
			return this;
		}

		public Sequence SetDelay (float delay) {
			this.delay = delay;
			return this;
		}

		public Sequence OnComplete (TweenCallback action) {
			onComplete = action;
			return this;
		}

		/// <summary>Waits its delay, plays the joined tweens together, then calls OnComplete.</summary>
		internal override bool GoTo (float time) {
			if (time < delay) return false;
			bool done = true;
			foreach (Tween t in joined) done &= t.GoTo(time - delay);
			if (done) onComplete?.Invoke();
			return done;
		}
	}

	public static class DOTween {
		internal static List<Tween> playing = new List<Tween>();
		private static DOTweenComponent runner;

		public static Sequence Sequence () {
			return Play(new Sequence());
		}

		internal static T Play<T> (T t) where T : Tween {
			if (!runner) {
				playing.Clear();
				runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
			}
			playing.Add(t);
			return t;
		}

		internal static void Update () {
			foreach (Tween t in playing.ToArray()) {
				t.elapsed += Time.deltaTime;
				if (t.GoTo(t.elapsed)) playing.Remove(t);
			}
		}
	}

	internal class DOTweenComponent : MonoBehaviour {
		void Update () {
			DOTween.Update();
		}
	}

	public static class ShortcutExtensions {
		/// <summary>A duration of 0 sets the scale at once.</summary>
		public static Tween DOScale (this Transform target, float endValue, float duration) {
			ScaleTween t = new ScaleTween(target, new Vector3(endValue, endValue, endValue), duration);
			if (duration > 0) return DOTween.Play(t);
			t.GoTo(0);
			return t;
		}
	}
}
