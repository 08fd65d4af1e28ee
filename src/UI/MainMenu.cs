using UnityEngine;

namespace Railee.UI
{
	public partial class MainMenu : UIWindow<MainMenu>
	{
		public tk2dUIItem shopButton;
		public SkinChooser skinChooser;

		public GameObject playButton;
	}

#region Unity messages
	public partial class MainMenu
	{
		protected Shop shop
		{
			get { return Shop.Instance; }
		}

		public static void LoadScene()
		{
			LoadScene("MainMenu");
		}

		protected override void Awake()
		{
			Config.Init();
			AlertBox.LoadScene();
			Rating.LoadScene();
			Shop.LoadScene();
			SaveMeAlertBox.LoadScene();
			RalveNia.UI.UICustomCharts.LoadScene();
			RalveNia.Charts.GetInstance();
			RalveNia.SoundManager.GetInstance();
			GamePaused.LoadScene();
			GameOver.LoadScene();
			var uiAudioManager = tk2dUIAudioManager.Instance;
			#if !UNITY_EDITOR
			RalveNia.Ads.InterstitialAd.GetInstance();
			#endif
			base.Awake ();

			if (skinChooser != null)
			{
				skinChooser.OnSkinChanged += OnSkinChanged;
			}

			gameController.SetState(GameController.State.MainMenu);

			if (shopButton != null)
			{
				shopButton.SetActive(false);
			}
		}
		
		protected override void OnClick(tk2dUIItem uiItem)
		{
			base.OnClick(uiItem);
			switch (uiItem.name)
			{
				case "Play":
				//Start the game.
				levelLoader.LoadGame();
				break;
				case "Charts":
				charts.ShowLeaderboardUI();
				analytics.LogScreen("Leaderboard");
				break;
				case "Shop":
				if (shop != null)
				{
					shop.Show();
				}
				break;
			}
		}

		protected void OnSkinChanged(Skin skin)
		{
			if (skin == null)
			{
				return;
			}

			SetPlayButtonActive(skin.activeCharacter);
		}

		private void SetPlayButtonActive(bool active)
		{
			if (playButton == null)
			{
				return;
			}
			
			playButton.SetActive(active);
		}
	}
#endregion
}
