namespace Railee.UI
{
	using System;
	using UnityEngine;

	/// <summary>
	/// Raises the touches of each frame by phase; Ended and Canceled both end a touch.
	/// </summary>
	public class UISwipeController : MonoBehaviour
	{
		public Action<Touch> OnTouchBeganEvent;
		public Action<Touch> OnTouchMovedEvent;
		public Action<Touch> OnTouchEndedEvent;

		private void Update()
		{
			foreach (var touch in Input.touches)
			{
				switch (touch.phase)
				{
					case TouchPhase.Began:
					Raise(OnTouchBeganEvent, touch);
					break;
					case TouchPhase.Moved:
					Raise(OnTouchMovedEvent, touch);
					break;
					case TouchPhase.Ended:
					case TouchPhase.Canceled:
					Raise(OnTouchEndedEvent, touch);
					break;
				}
			}
		}

		private static void Raise(Action<Touch> handler, Touch touch)
		{
			if (handler != null)
			{
				handler(touch);
			}
		}
	}
}
