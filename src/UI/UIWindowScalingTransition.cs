namespace Railee.UI
{
	using UnityEngine;
	using RalveNia;

	/// <summary>
	/// A window that grows in over showSpeed seconds and shrinks out over hideSpeed seconds, on
	/// unscaled time, so it animates while the game is paused. Hidden once its Awake has run.
	/// </summary>
	public class UIWindowScalingTransition<T> : UIWindow<T> where T : UIWindowScalingTransition<T>
	{
		public float showSpeed = 0.25f;
		public float hideSpeed = 0.25f;

		protected override void Awake()
		{
			base.Awake();
			SetActive(false);
		}

		public override void Show()
		{
			SetActive(true);
			shown = true;
			Scale(Vector3.zero, Vector3.one, showSpeed, OnShown);
		}

		public override void Hide()
		{
			shown = false;
			Scale(Vector3.one, Vector3.zero, hideSpeed, () => SetActive(false));
		}

		public override void ForceShow()
		{
			transform.localScale = Vector3.one;
			base.ForceShow();
		}

		private void Scale(Vector3 from, Vector3 to, float time, System.Action onComplete)
		{
			transform.localScale = from;
			MonoSingletonPersistent<Ease>.Instance.Vector3(from, to, time, EaseType.InOut, (Vector3 scale) => {
				transform.localScale = scale;
			}, onComplete);
		}
	}
}
