/*
 * Runs the tutorial overlay, whose seen flag is read from PlayerPrefs once and cached. Show pauses
 * the game, enters the Tutorial state, hides the web banners and slides two stripes in over 0.25
 * seconds. Hide resumes play, restores the previous state, shows the banners and slides the
 * stripes out. The window is deactivated only when the top stripe's animation finishes.
 */
using UnityEngine;
using RalveNia;
using Railee.HUD;

namespace Railee.UI
{
	public partial class Tutorial : UIWindow<Tutorial>
	{
		private const string alreadySeenKey = "TUT_AlreadySeen";
		private static bool _alreadySeen;
		private static bool alreadySeenInitialized = false;
		public static bool alreadySeen
		{
			get
			{
				if (!alreadySeenInitialized)
				{
					// A missing key reads as 0, so a fresh install counts as not seen.
					_alreadySeen = PlayerPrefs.GetInt(alreadySeenKey) == 1;
					alreadySeenInitialized = true;
				}
				return _alreadySeen;
			}
			set
			{
				_alreadySeen = value;
				PlayerPrefs.SetInt(alreadySeenKey, _alreadySeen ? 1 : 0);
			}
		}


		public tk2dUIItem continueButton;
		public System.Action OnShow;
		public System.Action OnHide;

		public UnityEngine.Transform topStripe;
		public UnityEngine.Transform bottomStripe;

		protected HUDController hud
		{
			get { return MonoSingleton<HUDController>.Instance;	}
		}
		
		protected Banners webBanners
		{
			get { return MonoSingletonPersistent<Banners>.Instance; }
		}
	}

#region Unity messages
	public partial class Tutorial : UIWindow<Tutorial>
	{
		protected override void Awake()
		{
			base.Awake ();
			SetActive(false);
		}

		protected override void OnClick(tk2dUIItem uiItem)
		{
			base.OnClick(uiItem);
			switch (uiItem.name)
			{
				case "Continue":
				Hide();
				break;
			}
		}
	}
#endregion


#region Public API
	public partial class Tutorial : UIWindow<Tutorial>
	{
		
		public override void Show()
		{
			// Show does not gate on alreadySeen; it only logs it.
			UnityEngine.Debug.Log("Tutorial.Show " + alreadySeen);

			GameController.Pause();
			gameController.SetState(GameController.State.Tutorial);

			SetContinueButtonActive(true);

			SetActive(true);
			shown = true;
			if (OnShow != null)
			{
				OnShow();
			}
			if (webBanners != null)
			{
				webBanners.SetActive(false);
			}


			AnimateTopStripe(true);
			AnimateBottomStripe(true);
		}

		public override void Hide()
		{
			GameController.Play();
			gameController.RestoreState();
			if (OnHide != null)
			{
				OnHide();
			}
			if (webBanners != null)
			{
				webBanners.SetActive(true);
			}
			
			// Deactivation and shown = false wait for the top stripe's completion callback, so the
			// window stays active during the 0.25-second slide out.
			AnimateTopStripe(false, onHidden: () => {
				 SetActive(false);
				 shown = false;
			});
			AnimateBottomStripe(false);
		}

		void AnimateTopStripe(bool show, System.Action onHidden = null, float t = 0.25f)
		{
			// The top stripe's on-screen position is the local origin; it starts at offScreen when
			// showing and ends there when hiding.
			var offScreen = new Vector3(0, 0.6253853f, -105f);

			if (show)
			{
				// The position is set before easing starts, so each slide begins from the same
				// place whatever the stripe's current position.
				topStripe.localPosition = offScreen;
				MonoSingletonPersistent<Ease>.Instance.Vector3(offScreen, Vector3.zero, t, EaseType.InOut, (Vector3 lp) => {
					topStripe.localPosition = lp;
				});
			}
			else
			{
				topStripe.localPosition = Vector3.zero;
				MonoSingletonPersistent<Ease>.Instance.Vector3(Vector3.zero, offScreen, t, EaseType.InOut, (Vector3 lp) => {
					topStripe.localPosition = lp;
				}, onHidden);
			}
		}

		void AnimateBottomStripe(bool show, System.Action onHidden = null, float t = 0.25f)
		{
			var onScreen = new Vector3(0, 0.0565331f, -105f);
			// Unlike the top stripe, the bottom one eases between two fixed positions, and Hide
			// passes onHidden only to the top stripe's call.
			var offScreen = new Vector3(0, -0.5850313f, -105f);

			if (show)
			{
				bottomStripe.localPosition = offScreen;
				MonoSingletonPersistent<Ease>.Instance.Vector3(offScreen, onScreen, t, EaseType.InOut, (Vector3 lp) => {
				 	bottomStripe.localPosition = lp;
				});
			}
			else
			{
				bottomStripe.localPosition = onScreen;
				MonoSingletonPersistent<Ease>.Instance.Vector3(onScreen, offScreen, t, EaseType.InOut, (Vector3 lp) => {
				 	bottomStripe.localPosition = lp;
				}, onHidden);
			}
		}

		public void SetContinueButtonActive(bool active)
		{
			if (continueButton == null)
			{
				return;
			}
			
			continueButton.SetActive(active);
		}
	}
#endregion
}
