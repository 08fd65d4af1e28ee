/*
 * Runs the game-over window. It shows the run and best scores, refreshes two skin choosers, and
 * handles Home, Share, Charts and Replay clicks. Show goes on only when the controller is already
 * in the GameOver state, and Hide returns it to Game. A replay counter decides when interstitial
 * ads and the rating prompt appear.
 */
using UnityEngine;

namespace Railee.UI
{
	public partial class GameOver : UIWindow<GameOver>
	{
		public tk2dTextMesh scoreText;
		public tk2dTextMesh scoreTextScreen;
		public Animation scoreTextAnimation;

		public tk2dTextMesh bestText;
		public tk2dTextMesh bestTextScreen;
		public Animation bestTextAnimation;

		public SkinChooser skinChooser;
		public SkinChooser screenSkinChooser;

		private int score;
		private int bestScore;

		/// <summary>
		/// Counts Replay clicks on this window instance; it is not saved.
		/// </summary>
		private int replayCount;
	}

#region Unity messages
	public partial class GameOver
	{
		protected Grid grid
		{
			get { return Grid.Instance; }
		}

		protected Rating rating
		{
			get { return Rating.Instance; }
		}

		protected override void Awake()
		{
			base.Awake ();

			if (scoreText == null)
			{
				throw new UnassignedReferenceException("scoreText");
			}
			if (bestText == null)
			{
				throw new UnassignedReferenceException("bestText");
			}

			SetActive(false);
		}

		public static void LoadScene()
		{
			LoadScene("GameOver");
		}

		protected override void OnClick(tk2dUIItem uiItem)
		{
			base.OnClick(uiItem);
			switch (uiItem.name)
			{
				case "Home":
				//Back to main menu.
				levelLoader.LoadMainMenu();
				break;
				case "Share":
				//Socialize venture.
				var shareText = Config.platformDependentStoreLink;

				analytics.LogSocial("social", "share", bestScore.ToString());
				var screenShoter = CaptureCameraScreenshot.Instance;
				screenShoter.Capture();
				// The capture is read 0.2 seconds later on an independent timer, and sharing is
				// skipped when no texture is available.
				Timer.DelayAsyncIndependent(0.2f, () => {
					var texture = screenShoter.texture;
					if (texture != null)
					{
						Sharer.Share(shareText, texture.EncodeToJPG());
					}
				});
				break;
				case "Charts":
				charts.ShowLeaderboardUI();
				analytics.LogScreen("Leaderboard");
				break;
				case "Replay":
				//Restart game.

				replayCount++;
				analytics.LogEvent("Replay", "Game", "Replay", replayCount);
				// Each replay logs the current skin name with a value of 1.
				analytics.LogEvent("Character", "Game", SkinChooser.usedSkinName, 1);

				if (grid != null)
				{
					grid.Show();
				}
				Player.Instance.OnSpawn();
				Hide();
				break;
			}
		}
	}
#endregion


#region Public API
	public partial class GameOver
	{
		public override void Show()
		{
			// Goes on only when the state is already GameOver, so the SetState below sets it again
			// rather than changing it.
			if (GameController.Instance.state != GameController.State.GameOver)
			{
				return;
			}

			if (skinChooser != null)
			{
				skinChooser.UpdateSkin();
			}

			if (screenSkinChooser != null)
			{
				screenSkinChooser.UpdateSkin();
			}
			
			gameController.SetState(GameController.State.GameOver);

			// Interstitials show at replay counts 5, 10, 15 and so on; the >= 2 check excludes 0.
			if (replayCount >= 2 && replayCount % 5 == 0)
			{
				RalveNia.Ads.InterstitialAd.Show();
			}
			
			base.Show();
		}

		protected override void OnShown()
		{
			base.OnShown();
			if (scoreTextAnimation != null)
			{
				scoreTextAnimation.Play();
			}

			if (bestTextAnimation != null)
			{
				bestTextAnimation.Play();
			}

			// The rating prompt needs no earlier rating and a replay count of 10, 20, 30 and so
			// on; Rating.Show adds its own checks.
			if (!ReviewRequest.DidRate && replayCount >= 5 && replayCount % 10 == 0)
			{
				rating.Show();
			}

			if (grid != null)
			{
				grid.Hide();
			}
		}

		public override void Hide()
		{
			gameController.SetState(GameController.State.Game);
			base.Hide();
		}
		
		public void SetScores(int score, int bestScore)
		{
			// If any of the four text meshes is missing, nothing is stored or reported.
			if (scoreText == null || scoreTextScreen == null || bestText == null || bestTextScreen == null)
			{
				return;
			}

			this.score = score;
			this.bestScore = bestScore;

			scoreText.text = scoreTextScreen.text = score + "m";
			bestText.text = bestTextScreen.text = string.Format(localization.GetValue("GO_BestScore"), bestScore);

			charts.ReportMaxScore(bestScore);
		}
	}
#endregion
}
