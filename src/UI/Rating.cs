/*
 * Runs the rate-the-game prompt. Rate sets ReviewRequest.DidRate and opens the store link; No sets
 * a flag held only in memory; either choice blocks later Show calls. Show switches the controller
 * to the Rating state, and Hide restores the one before.
 */
using UnityEngine;

namespace Railee.UI
{
	using RalveNia;

	public partial class Rating : UIWindowScalingTransition<Rating>
	{
		private bool _temporarilyHidden;
	}

	partial class Rating : UIWindowScalingTransition<Rating>
	{
		protected override void Awake()
		{
			base.Awake();
		}

		public static void LoadScene()
		{
			MonoSingletonFromScene<Rating>.LoadScene("UIRating");
		}
		

		protected override void OnClick(tk2dUIItem uiItem)
		{
			base.OnClick(uiItem);
			switch (uiItem.name)
			{
				case "Rate":
				ReviewRequest.DidRate = true;
				ReviewRequest.ForceReview(Config.platformDependentStoreLink);
				break;
				case "No":
				// Kept in a field and not saved, so it lasts only as long as this object.
				_temporarilyHidden = true;
				break;
			}
			Hide();
		}

		public override void Show()
		{
			if (ReviewRequest.DidRate || _temporarilyHidden)
			{
				return;
			}
			gameController.SetState(GameController.State.Rating);
			base.Show();
		}

		public override void ForceShow()
		{
			base.ForceShow();
		}

		public override void ForceHide()
		{
			base.ForceHide();
		}
		
		public override void Hide()
		{
			gameController.RestoreState();
			base.Hide();
		}
	}
}
