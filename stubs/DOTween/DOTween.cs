// Stand-in for DOTween: Transform.DOLocalMove tweens with OnPlay/OnComplete, advanced on EngineHost.frameTick.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal TweenCallback onPlay, onComplete;
		internal bool playing;
		internal float duration, elapsed;
		// A tween whose target was destroyed is killed silently (no callbacks).
		internal abstract bool Dead { get; }
		// Returns false once the tween has reached its end value.
		internal abstract bool Advance(float dt);

		static readonly List<Tween> running = new List<Tween>();
		static Tween() { EngineHost.resetting += () => running.Clear(); }

		internal static void Start(Tween t)
		{
			running.Add(t);
			EngineHost.frameTick -= Tick;
			EngineHost.frameTick += Tick;
		}

		static void Tick()
		{
			foreach (var t in running.ToArray())
			{
				try
				{
					if (t.Dead) { running.Remove(t); continue; }
					if (!t.playing) { t.playing = true; t.onPlay?.Invoke(); }
					if (t.Dead || t.Advance(Time.deltaTime)) continue;
					running.Remove(t);
					t.onComplete?.Invoke();
				}
				catch (Exception e) { running.Remove(t); Debug.LogError(e.ToString()); }
			}
		}
	}

	public class Tweener : Tween
	{
		internal Transform target;
		internal Vector3 from, to;
		internal bool started;

		internal override bool Dead => target == null;

		internal override bool Advance(float dt)
		{
			if (!started) { started = true; from = target.localPosition; }
			elapsed += dt;
			// Progress is applied linearly here, whereas DOTween applies its default ease,
			// OutQuad, so positions midway through a move differ.
			float k = duration <= 0 ? 1 : Math.Min(1f, elapsed / duration);
			var p = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
			target.localPosition = p;
			return k < 1;
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// The snapping argument is ignored in this stub; in DOTween, true rounds the tweened
		/// values to whole numbers.
		/// </summary>
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			var t = new Tweener { target = target, to = endValue, duration = duration };
			Tween.Start(t);
			return t;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { t.onPlay = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}
}
