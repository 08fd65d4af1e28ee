namespace Railee
{
	using UnityEngine;
	using RalveNia;

	/// <summary>
	/// The game's state, with the one before it, and the time scale.
	/// </summary>
	public class GameController : MonoSingletonPersistent<GameController>
	{
		public enum State
		{
			MainMenu, Game, GamePaused, GameOver, Rating, Tutorial
		}

		private State _previousState;

		public State state { get; private set; }

		public void SetState(State newState)
		{
			_previousState = state;
			state = newState;
		}

		public void RestoreState()
		{
			state = _previousState;
		}

		public static void Pause()
		{
			Time.timeScale = 0f;
		}

		public static void Play()
		{
			Time.timeScale = 1f;
		}
	}
}
