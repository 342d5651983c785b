// Stand-in for the tweening library (not the library): tweens that move values over the stand-in
// engine's frames. A tween reads its start value when it starts: when made, or in a sequence when
// its turn comes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum RotateMode { Fast }

	public class Tween
	{
		public TweenCallback onComplete;
		internal object target;
		internal float duration, elapsed;
		internal bool started;
		internal Action begin;
		internal Action<float> apply;

		// Moves one frame on; true once done.
		internal virtual bool Update(float dt)
		{
			if(!started)
			{
				started = true;
				elapsed = 0;
				begin?.Invoke();
			}
			elapsed += dt;
			// A frame's length is not exact in floats: a hair short of the end counts as the end.
			float p = elapsed + 0.001f >= duration ? 1 : elapsed / duration;
			apply?.Invoke(p);
			if(p < 1)
				return false;
			onComplete?.Invoke();
			return true;
		}
	}

	public class Sequence : Tween
	{
		List<Tween> items = new List<Tween>();
		int index, loops = 1;

		public Sequence Append(Tween t)
		{
			DOTween.running.Remove(t);
			t.started = false;
			items.Add(t);
			return this;
		}

		public Sequence AppendInterval(float d) => Append(new Tween { duration = d });
		public Sequence AppendCallback(TweenCallback callback) => Append(new Tween { apply = p => callback() });

		public Sequence SetLoops(int n)
		{
			loops = n;
			return this;
		}

		internal override bool Update(float dt)
		{
			// The next item starts in the frame that the one before it ends.
			while(index < items.Count && items[index].Update(dt))
			{
				index++;
				dt = 0;
			}
			if(index < items.Count)
				return false;
			if(loops < 0 || --loops > 0)
			{
				index = 0;
				items.ForEach(t => t.started = false);
				return false;
			}
			onComplete?.Invoke();
			return true;
		}
	}

	public static class DOTween
	{
		internal static List<Tween> running = new List<Tween>();

		public static Sequence Sequence()
		{
			var s = new Sequence { started = true };
			running.Add(s);
			return s;
		}

		internal static Tween Start(object target, float duration, Action begin, Action<float> apply)
		{
			var t = new Tween { target = target, duration = duration, begin = begin, apply = apply };
			t.started = true;
			begin();
			running.Add(t);
			return t;
		}

		// A float from its start value to the end value.
		internal static Tween To(object target, float duration, Func<float> get, Action<float> set, float end)
		{
			float from = 0;
			return Start(target, duration, () => from = get(), p => set(from + (end - from) * p));
		}

		// A move by a distance taken at the start, added frame by frame so that moves blend.
		internal static Tween By(Transform target, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3> distance)
		{
			Vector3 by = default;
			float done = 0;
			return Start(target, duration, () => { by = distance(); done = 0; }, p => { set(get() + by * (p - done)); done = p; });
		}

		internal static void Update(float dt)
		{
			foreach(var t in running.ToList())
				if(running.Contains(t) && t.Update(dt))
					running.Remove(t);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tween DOFade(this Graphic g, float end, float duration) =>
			DOTween.To(g, duration, () => g.color.a, a => g.color.a = a, end);

		public static Tween DOLocalMoveX(this Transform t, float end, float duration) =>
			DOTween.To(t, duration, () => t.localPosition.x, x => t.localPosition.x = x, end);

		public static Tween DOScaleY(this Transform t, float end, float duration) =>
			DOTween.To(t, duration, () => t.localScale.y, y => t.localScale.y = y, end);

		public static Tween DOMove(this Transform t, Vector3 end, float duration) =>
			DOTween.By(t, duration, () => t.position, v => t.position = v, () => end - t.position);

		public static Tween DOBlendableLocalMoveBy(this Transform t, Vector3 by, float duration) =>
			DOTween.By(t, duration, () => t.localPosition, v => t.localPosition = v, () => by);

		public static Tween DOBlendableLocalRotateBy(this Transform t, Vector3 by, float duration, RotateMode mode) =>
			DOTween.By(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, () => by);

		// Stops the target's tweens; their onComplete is not called.
		public static int DOKill(this Transform t) => DOTween.running.RemoveAll(x => x.target == (object)t);
	}
}
