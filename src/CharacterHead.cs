/*
 * Plays eye blinks on a character head and fades all of its sprites together. Awake blinks once.
 * Update then counts up to a random 2–7 second interval, blinks and picks a new interval.
 */
namespace Railee
{
	using UnityEngine;

	public class CharacterHead : MonoBehaviour
	{
#region Props
		public EyeLidAnimation leftEyeLid;
		public EyeLidAnimation rightEyeLid;
#endregion


#region Private variables
		private float _blinkTimer;
		private float _blinkTime;

		private tk2dBaseSprite[] _cachedSprites;
#endregion

		private void Awake()
		{
			Blink();
		}

		private void Update()
		{
			if (_blinkTimer < _blinkTime)
			{
				_blinkTimer += Time.deltaTime;
			}

			// On the first frame both values are zero, so a second blink fires right after the one
			// from Awake.
			if (_blinkTimer >= _blinkTime)
			{
				Blink();
				_blinkTime = Random.Range(2f, 7f);
				_blinkTimer = 0f;
			}
		}

		public void Blink()
		{
			if (leftEyeLid == null || rightEyeLid == null) 
			{
				return;
			}

			leftEyeLid.Play();
			rightEyeLid.Play();
		}

		public void SetAlpha(float a)
		{
			if (_cachedSprites == null)
			{
				_cachedSprites = GetComponentsInChildren<tk2dBaseSprite>(true);
			}

			if (_cachedSprites != null)
			{
				foreach (var item in _cachedSprites)
				{
					if (item != null)
					{
						item.SetAlpha(a);
					}
				}
			}
		}
	}
}
