using System;
using System.Text.RegularExpressions;
using Railee;
using Railee.UI;
using UnityEngine;
using Xunit;

public class WindowTests : GameTest
{
	[Fact]
	public void AlertBoxGrowsInWhilePausedRunsTheChosenCallbackAndShrinksOut()
	{
		var box = AlertBox.Instance;
		var answer = "";
		box.OnYes = () => answer = "yes";
		box.OnNo = () => answer = "no";
		// The text passed in holds an escaped backslash-n, which the box turns into a real line
		// break.
		box.SetText("First\\nSecond");
		// The box is shown while the game is paused, yet its scale still grows from 0 to 1 within
		// 0.25 s.
		GameController.Pause();
		box.Show();
		Assert.Equal("First\nSecond", box.alertText.text);
		Assert.Equal("Yes", box.yesButtonText.text);
		Assert.Equal("No", box.noButtonText.text);
		Assert.Equal(0f, box.transform.localScale.x);
		Run(0.25f);
		Assert.Equal(1f, box.transform.localScale.x);

		// The No callback runs at once, but the box stays active until its shrink-out finishes
		// within 0.15 s.
		Click("No");
		Assert.Equal("no", answer);
		Assert.True(Active(box));
		Run(0.15f);
		Assert.False(Active(box));
	}

	[Fact]
	public void GameOverShowsTheScoresAndAnswersItsButtons()
	{
		Click("Play");
		var gameOver = GameOver.Instance;
		GameController.Instance.SetState(GameController.State.GameOver);
		// The score is shown with a trailing m, the best score is reported to the leaderboard, and
		// the grid stays hidden behind the window.
		gameOver.SetScores(120, 300);
		gameOver.Show();
		Assert.Equal("120m", gameOver.scoreText.text);
		Assert.Equal("Best: 300m", gameOver.bestTextScreen.text);
		Assert.Contains("Charts.ReportMaxScore 300", log);
		Assert.False(Active(Grid.Instance));

		// Sharing is delayed: nothing reaches the sharer after 0.15 s, even while paused, but it
		// has by 0.25 s.
		Click("Share");
		GameController.Pause();
		Run(0.15f);
		Assert.DoesNotContain("Sharer.Share", log);
		Run(0.1f);
		Assert.Contains("Sharer.Share https://store.example/railee with a ", log);
		GameController.Play();

		Click("Charts");
		Assert.Contains("Analytics.LogScreen Leaderboard", log);

		// The player is moved first, so the test can check that Replay puts it back at x 0 and
		// turns the grid on again.
		Player.Instance.transform.localPosition = new Vector3(5f, 0f, 0f);
		Click("Replay");
		Assert.Contains("Analytics.LogEvent Replay Game Replay 1", log);
		Assert.True(Active(Grid.Instance));
		Assert.Equal(0f, Player.Instance.transform.localPosition.x);
		Assert.False(Active(gameOver));
		Assert.Equal(GameController.State.Game, state);

		GameController.Instance.SetState(GameController.State.GameOver);
		gameOver.Show();
		// Home returns to the menu and leaves no player.
		Click("Home");
		Assert.True(Active(MainMenu.Instance));
		Assert.False(Player.Instance != null);
	}

	[Fact]
	public void GameOverShowsAnAdEvery5thReplayAndTheRatingPromptOnThe10th()
	{
		Click("Play");
		// This gives eleven game-over screens with a Replay between each. The ad count equals
		// replays / 5, so ads appear at the 5th and 10th; replays 7, for example, gives 1. The
		// rating prompt opens only after the 10th replay.
		for (var replays = 0; replays <= 10; replays++)
		{
			Assert.False(Active(Rating.Instance));
			GameController.Instance.SetState(GameController.State.GameOver);
			GameOver.Instance.Show();
			Assert.Equal(replays / 5, Regex.Matches(log, "InterstitialAd.Show").Count);
			if (replays < 10)
			{
				Click("Replay");
			}
		}
		Assert.True(Active(Rating.Instance));
		Assert.Equal(GameController.State.Rating, state);
	}

	[Fact]
	public void PauseStopsTimeFromTheGameStateUntilPlayOrHome()
	{
		var paused = GamePaused.Instance;
		// From the menu, Show does nothing. From the Game state it switches to GamePaused, stops
		// time and saves the coins under PL_Coins.
		paused.Show();
		Assert.False(Active(paused));
		Assert.Equal(1f, Time.timeScale);

		Click("Play");
		Player.coins = 42;
		paused.Show();
		Assert.Equal(GameController.State.GamePaused, state);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(42, PlayerPrefs.GetInt("PL_Coins"));

		Click("Play");
		Assert.Equal(GameController.State.Game, state);
		Assert.Equal(1f, Time.timeScale);

		// ForceShow stops time but leaves the state at Game.
		paused.ForceShow();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(GameController.State.Game, state);
		Click("Charts");
		Assert.Contains("Charts.ShowLeaderboardUI", log);
		paused.ForceHide();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active(paused));

		paused.Show();
		// Home from the pause screen sets time back to 1 and returns to MainMenu.
		Click("Home");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameController.State.MainMenu, state);
	}

	[Fact]
	public void RatingPromptStaysAwayAfterNoForThisWindowAndAfterRateForGood()
	{
		Rating.Instance.Show();
		Assert.Equal(GameController.State.Rating, state);
		// No keeps the prompt away until the next MainMenu load. Rate opens the store page and
		// keeps it away after later loads too.
		Click("No");
		Assert.Equal(GameController.State.MainMenu, state);
		Rating.Instance.Show();
		Assert.Equal(GameController.State.MainMenu, state);

		Application.LoadLevel("MainMenu");
		Rating.Instance.Show();
		Click("Rate");
		Assert.Contains("Application.OpenURL https://store.example/railee", log);

		Application.LoadLevel("MainMenu");
		Rating.Instance.Show();
		Assert.False(Active(Rating.Instance));
	}

	[Fact]
	public void InvitationPromptsAtMostEvery2DaysAndSharesOnYes()
	{
		InviteFriends.Invite();
		Assert.Equal("Having fun?\nInvite your friends!", AlertBox.Instance.alertText.text);
		Click("Yes");
		Assert.Contains("Sharer.Share Come and ride with me! https://store.example/railee", log);
		Run(0.3f);

		// A second call right after the first shows nothing. A saved last invite 2.1 days old lets
		// the prompt come back.
		InviteFriends.Invite();
		Assert.False(Active(AlertBox.Instance));

		var declined = false;
		AlertBox.Instance.OnNo = () => declined = true;
		PlayerPrefs.SetString("IF_LastInvite", DateTime.Now.AddDays(-2.1).ToBinary().ToString());
		InviteFriends.Invite();
		// No does not reach the handler set before Invite, so Invite replaces OnNo.
		Click("No");
		Assert.False(declined);
	}
}
