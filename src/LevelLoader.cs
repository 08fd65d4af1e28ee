namespace Railee
{
	using UnityEngine;
	using RalveNia;
	using Railee.UI;

	public class LevelLoader : MonoSingletonPersistent<LevelLoader>
	{
		/// <summary>
		/// Adds the scene "Game" beside the menu's, so the windows the menu loaded stay.
		/// </summary>
		public void LoadGame()
		{
			MainMenu.Instance.Hide();
			gameController.SetState(GameController.State.Game);
			Application.LoadLevelAdditive("Game");
		}

		/// <summary>
		/// Loads "MainMenu" as the new level, which builds the menu and its windows afresh.
		/// </summary>
		public void LoadMainMenu()
		{
			GameController.Play();
			Application.LoadLevel("MainMenu");
		}
	}
}
