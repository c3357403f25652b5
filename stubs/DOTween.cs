// A small working replacement for the DG.Tweening library, written from what the scripts in src/
// call. Tweens change their targets over time: the engine stand-in advances every running tween by
// Time.deltaTime once a frame, so a time scale of 0 freezes them, and a level load drops them.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening.Core {
	public delegate T DOGetter<out T> ();
	public delegate T DOSetter<T> (T pNewValue);
}

namespace DG.Tweening {

	public delegate void TweenCallback ();

	public enum Ease { Linear }

	public enum LoopType { Yoyo }

	public abstract class Tween {
		internal float duration, elapsed;
		internal int loops = 1;
		internal bool yoyo, done;
		internal TweenCallback onComplete;
		internal Component target;

		internal float Total { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

		// Puts the tween at time t within one loop.
		internal abstract void Seek (float t);

		internal void SeekTotal (float t) {
			int loop = duration > 0 ? (int)(t / duration) : 0;
			if (loops >= 0)
				loop = Math.Min (loop, loops - 1);
			float local = t >= Total ? duration : t - loop * duration;
			Seek (yoyo && loop % 2 == 1 ? duration - local : local);
		}

		internal virtual void ToEnd () {
			SeekTotal (Total);
		}

		internal void Advance (float dt) {
			elapsed += dt;
			SeekTotal (Math.Min (elapsed, Total));
			if (elapsed < Total)
				return;
			ToEnd ();
			Finish ();
		}

		internal void Finish () {
			done = true;
			if (onComplete != null)
				onComplete ();
		}
	}

	public class Tweener : Tween {
		readonly Func<Action<float>> begin;
		Action<float> apply;

		// begin reads the start value when the tween first moves and returns the setter by progress.
		internal Tweener (float duration, Func<Action<float>> begin) {
			this.duration = duration;
			this.begin = begin;
			DOTween.running.Add (this);
		}

		internal override void Seek (float t) {
			if (apply == null)
				apply = begin ();
			apply (duration > 0 ? t / duration : 1);
		}
	}

	public class Sequence : Tween {
		readonly List<Tuple<float, Tween, TweenCallback>> parts = new List<Tuple<float, Tween, TweenCallback>> ();
		float last = -1;

		internal Sequence () {
			DOTween.running.Add (this);
		}

		public Sequence AppendInterval (float interval) {
			duration += interval;
			return this;
		}

		public Sequence AppendCallback (TweenCallback callback) {
			parts.Add (Tuple.Create (duration, (Tween)null, callback));
			return this;
		}

		public Sequence Append (Tween tween) {
			DOTween.running.Remove (tween);
			parts.Add (Tuple.Create (duration, tween, (TweenCallback)null));
			duration += tween.Total;
			return this;
		}

		internal override void Seek (float t) {
			foreach (Tuple<float, Tween, TweenCallback> part in parts) {
				if (part.Item3 != null && last < part.Item1 && part.Item1 <= t)
					part.Item3 ();
				else if (part.Item2 != null && part.Item1 < t && last < part.Item1 + part.Item2.Total)
					part.Item2.SeekTotal (Math.Min (t - part.Item1, part.Item2.Total));
			}
			last = t;
		}

		// Completing a sequence puts each part at its end without running its callbacks.
		internal override void ToEnd () {
			foreach (Tuple<float, Tween, TweenCallback> part in parts)
				if (part.Item2 != null)
					part.Item2.ToEnd ();
		}
	}

	public static class DOTween {
		internal static List<Tween> running = new List<Tween> ();

		public static Tweener To (DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) {
			return Make (null, duration, () => getter (), x => setter (x), endValue, Lerp);
		}

		public static Sequence Sequence () {
			return new Sequence ();
		}

		internal static void Update (float dt) {
			foreach (Tween t in running.ToArray ())
				if (!t.done)
					t.Advance (dt);
			running.RemoveAll (t => t.done);
		}

		internal static void Clear () {
			running = new List<Tween> ();
		}

		internal static Tweener Make<T> (Component target, float duration, Func<T> get, Action<T> set, T end, Func<T, T, float, T> lerp) {
			Tweener tween = new Tweener (duration, () => {
				T start = get ();
				return p => set (lerp (start, end, p));
			});
			tween.target = target;
			return tween;
		}

		internal static float Lerp (float a, float b, float p) {
			return a + (b - a) * p;
		}
	}

	public static class ShortcutExtensions {

		public static Tweener DOScale (this Transform t, float endValue, float duration) {
			return DOTween.Make (t, duration, () => t.localScale, v => t.localScale = v, new Vector3 (endValue, endValue, endValue), Vector3.Lerp);
		}

		public static Tweener DOScaleY (this Transform t, float endValue, float duration) {
			return DOTween.Make (t, duration, () => t.localScale.y, y => t.localScale = new Vector3 (t.localScale.x, y, t.localScale.z), endValue, DOTween.Lerp);
		}

		public static Tweener DOLocalRotate (this Transform t, Vector3 endValue, float duration) {
			return DOTween.Make (t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, endValue, Vector3.Lerp);
		}

		public static Tweener DOLocalMoveX (this Transform t, float endValue, float duration) {
			return DOTween.Make (t, duration, () => t.localPosition.x, x => t.localPosition = new Vector3 (x, t.localPosition.y, t.localPosition.z), endValue, DOTween.Lerp);
		}

		public static Tweener DOLocalMoveY (this Transform t, float endValue, float duration) {
			return DOTween.Make (t, duration, () => t.localPosition.y, y => t.localPosition = new Vector3 (t.localPosition.x, y, t.localPosition.z), endValue, DOTween.Lerp);
		}

		public static Tweener DOFade (this SpriteRenderer s, float endValue, float duration) {
			return DOTween.Make (s, duration, () => s.color.a, a => s.color = new Color (s.color.r, s.color.g, s.color.b, a), endValue, DOTween.Lerp);
		}

		public static Tweener DOColor (this SpriteRenderer s, Color endValue, float duration) {
			return DOTween.Make (s, duration, () => s.color, c => s.color = c, endValue, (a, b, p) => new Color (DOTween.Lerp (a.r, b.r, p), DOTween.Lerp (a.g, b.g, p), DOTween.Lerp (a.b, b.b, p), DOTween.Lerp (a.a, b.a, p)));
		}

		// Stops the target's tweens where they are, without their OnComplete.
		public static void DOKill (this Component target) {
			foreach (Tween t in DOTween.running)
				if (t.target == target)
					t.done = true;
		}

		public static T SetEase<T> (this T t, Ease ease) where T : Tween {
			// The ease is ignored in this stub, so each tween moves linearly; DOTween applies the
			// chosen ease to the tween's progress.
			return t;
		}

		// -1 loops for ever.
		public static T SetLoops<T> (this T t, int loops, LoopType loopType) where T : Tween {
			t.loops = loops;
			t.yoyo = loopType == LoopType.Yoyo;
			return t;
		}

		public static T OnComplete<T> (this T t, TweenCallback action) where T : Tween {
			t.onComplete = action;
			return t;
		}

		// Jumps to the end and runs OnComplete once; nothing on a null, ended or endless tween.
		public static void Complete (this Tween t) {
			if (t == null || t.done || t.loops < 0)
				return;
			t.ToEnd ();
			t.Finish ();
		}
	}
}
