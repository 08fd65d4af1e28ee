namespace Railee.UI
{
	using RalveNia;

	/// <summary>
	/// A window in a scene of its own. Every button under it, inactive ones too, sends its clicks
	/// to OnClick. Show and Hide act at once unless a subclass animates them.
	/// </summary>
	public class UIWindow<T> : MonoSingletonFromScene<T> where T : UIWindow<T>
	{
		protected bool shown;

		protected override void Awake()
		{
			base.Awake();
			foreach (var item in GetComponentsInChildren<tk2dUIItem>(true))
			{
				item.OnClickUIItem += OnClick;
			}
		}

		public virtual void Show()
		{
			ForceShow();
		}

		public virtual void Hide()
		{
			ForceHide();
		}

		public virtual void ForceShow()
		{
			SetActive(true);
			shown = true;
			OnShown();
		}

		public virtual void ForceHide()
		{
			SetActive(false);
			shown = false;
		}

		protected virtual void OnShown()
		{
		}

		protected virtual void OnClick(tk2dUIItem uiItem)
		{
		}
	}
}
