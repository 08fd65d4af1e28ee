/*
 * Runs the pause window. Show works only in the Game state: it switches to GamePaused, saves the
 * player's coins and pauses the game before opening. Hide returns to Game and resumes play. The
 * Force variants pause or resume without touching the state.
 */
using UnityEngine;

namespace Railee.UI
{
	using RalveNia;
	using Railee;

	public partial class GamePaused : UIWindowScalingTransition<GamePaused>
	{
		protected Player player
		{
			get { return Player.Instance; }
		}
	}

	partial class GamePaused : UIWindowScalingTransition<GamePaused>
	{
		protected override void Awake()
		{
			base.Awake();
		}

		public static void LoadScene()
		{
			MonoSingletonFromScene<GamePaused>.LoadScene("GamePaused");
		}
		

		protected override void OnClick(tk2dUIItem uiItem)
		{
			base.OnClick(uiItem);
			switch (uiItem.name)
			{
				case "Play":
				Hide();
				break;
				case "Home":
				//Back to main menu.
				levelLoader.LoadMainMenu();
				break;
				// Opens the leaderboard while the game stays paused.
				case "Charts":
				charts.ShowLeaderboardUI();
				break;
			}
		}
		
		public override void Show()
		{
			if (gameController.state != GameController.State.Game)
			{
				return;
			}
			
			gameController.SetState(GameController.State.GamePaused);
			player.SaveCoins();
			GameController.Pause();
			base.Show();
		}

		public override void ForceShow()
		{
			GameController.Pause();
			base.ForceShow();
		}

		public override void ForceHide()
		{
			GameController.Play();
			base.ForceHide();
		}

		public override void Hide()
		{
			gameController.SetState(GameController.State.Game);
			GameController.Play();
			base.Hide();
		}
	}
}
