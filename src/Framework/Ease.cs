namespace RalveNia
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public enum EaseType
	{
		InOut
	}

	/// <summary>
	/// Tweens on unscaled time, so they run while the game is paused.
	/// </summary>
	public class Ease : MonoSingletonPersistent<Ease>
	{
		private class Tween
		{
			public Vector3 from;
			public Vector3 to;
			public float time;
			public float elapsed;
			public Action<Vector3> onUpdate;
			public Action onComplete;
		}

		private readonly List<Tween> _tweens = new List<Tween>();

		/// <summary>
		/// Calls onUpdate each frame with the eased value, ends on to, then calls onComplete.
		/// </summary>
		public void Vector3(Vector3 from, Vector3 to, float time, EaseType type, Action<Vector3> onUpdate, Action onComplete = null)
		{
			_tweens.Add(new Tween { from = from, to = to, time = time, onUpdate = onUpdate, onComplete = onComplete });
		}

		private void Update()
		{
			foreach (var tween in _tweens.ToArray())
			{
				tween.elapsed += Time.unscaledDeltaTime;
				var t = Math.Min(1f, tween.elapsed / tween.time);
				// In and out: slow at both ends, fastest halfway.
				var k = t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
				tween.onUpdate(t < 1f ? tween.from + (tween.to - tween.from) * k : tween.to);
				if (t >= 1f)
				{
					_tweens.Remove(tween);
					if (tween.onComplete != null)
					{
						tween.onComplete();
					}
				}
			}
		}
	}
}
