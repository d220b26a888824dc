// Stand-in for DOTween (DG.Tweening): tweens of a Transform's local y and scale, sequences, loops and
// eases. As in the library, a hidden object kept through scene loads moves every tween each frame, and a
// tween whose target is destroyed is dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	/// <summary>
	/// Five eases only, a few of the library's many.
	/// </summary>
	public enum Ease { Linear, InQuad, OutQuad, InOutQuad, OutBack }
	public enum LoopType { Restart, Yoyo }
	public enum LogBehaviour { Default, Verbose, ErrorsOnly }

	public class Tween {
		internal float duration, elapsed;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal Transform target;
		internal Action<float> setter;

		// Eased share of the way at time t of one loop.
		internal float Eased (float t) {
			float x = duration > 0f ? Math.Clamp(t / duration, 0f, 1f) : 1f;
			switch (ease) {
			case Ease.Linear: return x;
			case Ease.InQuad: return x * x;
			case Ease.InOutQuad: return x < 0.5f ? 2f * x * x : 1f - 2f * (1f - x) * (1f - x);
			case Ease.OutBack: x -= 1f; return 1f + x * x * (2.70158f * x + 1.70158f);
			default: return 1f - (1f - x) * (1f - x);
			}
		}
		internal virtual void Goto (float t) { setter(Eased(t)); }
		internal virtual bool TargetGone () { return target == null; }

		// Moves on by dt; true once the tween is over.
		internal bool Advance (float dt) {
			if (TargetGone()) return true;
			elapsed += dt;
			int loop = duration > 0f ? (int)(elapsed / duration) : loops;
			bool backward = loopType == LoopType.Yoyo && loop % 2 == 1;
			if (loops >= 0 && loop >= loops) {
				Goto(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : duration);
				return true;
			}
			float t = elapsed - loop * duration;
			Goto(backward ? duration - t : t);
			return false;
		}
	}

	public class Sequence : Tween {
		List<Tween> parts = new List<Tween>();
		List<float> starts = new List<float>();
		float lastStart;

		public Sequence () { ease = Ease.Linear; }

		public Sequence Append (Tween t) {
			lastStart = duration;
			return Join(t);
		}
		public Sequence Join (Tween t) {
			DOTween.tweens.Remove(t);
			parts.Add(t);
			starts.Add(lastStart);
			duration = Math.Max(duration, lastStart + t.duration);
			return this;
		}
		internal override void Goto (float t) {
			float at = duration * Eased(t);
			for (int i = 0; i < parts.Count; i++) parts[i].Goto(at - starts[i]);
		}
		internal override bool TargetGone () { return parts.Exists(p => p.TargetGone()); }
	}

	public static class DOTween {
		internal static List<Tween> tweens = new List<Tween>();
		static GameObject driver;

		/// <summary>
		/// The three settings are ignored here, unlike the library, which applies them; a second
		/// call does nothing.
		/// </summary>
		public static void Init (bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) {
			if (driver != null) return;
			driver = new GameObject("[DOTween]");
			driver.AddComponent<DOTweenComponent>();
			UnityEngine.Object.DontDestroyOnLoad(driver);
		}

		public static Sequence Sequence () { return Add(new DG.Tweening.Sequence()); }

		internal static T Add<T> (T t) where T : Tween {
			Init(false, true, LogBehaviour.ErrorsOnly);
			tweens.Add(t);
			return t;
		}
	}

	class DOTweenComponent : MonoBehaviour {
		void Update () {
			foreach (Tween t in DOTween.tweens.ToArray()) if (t.Advance(Time.deltaTime)) DOTween.tweens.Remove(t);
		}
	}

	public static class TweenSettingsExtensions {
		public static T SetLoops<T> (this T t, int loops, LoopType loopType) where T : Tween {
			t.loops = loops;
			t.loopType = loopType;
			return t;
		}
		public static T SetEase<T> (this T t, Ease ease) where T : Tween {
			t.ease = ease;
			return t;
		}
	}

	public static class ShortcutExtensions {
		public static Tween DOLocalMoveY (this Transform target, float endValue, float duration) {
			float from = target.localPosition.y;
			return Make(target, duration, x => {
				Vector3 p = target.localPosition;
				p.y = from + (endValue - from) * x;
				target.localPosition = p;
			});
		}
		public static Tween DOScale (this Transform target, Vector3 endValue, float duration) {
			Vector3 from = target.localScale;
			return Make(target, duration, x => target.localScale = from + (endValue - from) * x);
		}
		static Tween Make (Transform target, float duration, Action<float> setter) {
			return DOTween.Add(new Tween { target = target, duration = duration, setter = setter });
		}
	}
}
