/*
 * Scene tests that begin inside the game: the constructor clicks Play on the fresh main menu that
 * the GameTest base loads. Every fact below therefore starts with a Player and the Game state.
 * They check the coin and wrench indicators, the tutorial's pause and slide, and the tutorial
 * dialog's text.
 */
using System.Linq;
using Railee;
using Railee.UI;
using RalveNia;
using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest
{
	public GameSceneTests()
	{
		Click("Play");
	}

	[Fact]
	public void IndicatorsFollowThePlayersCoinsAndWrenches()
	{
		// Single() fails the test unless exactly one active indicator exists; the wrench count is
		// shown through the CoalIndicator's coinText.
		var coins = Object.FindObjectsOfType<CoinsIndicator>(false).Single().coinText;
		var wrenches = Object.FindObjectsOfType<CoalIndicator>(false).Single().coinText;
		Player.coins = 12345;
		Player.wrenches = 3;
		// The texts change only once a frame has run; 12345 is shown with digit grouping as
		// 12,345.
		Application.Frame(0.05f);
		Assert.Equal("12,345", coins.text);
		Assert.Equal("3", wrenches.text);
		Player.wrenches = 0;
		Application.Frame(0.05f);
		Assert.Equal("0", wrenches.text);

		// An indicator added to a bare object, outside the scene, ends up disabled.
		Assert.False(new GameObject("Bare").AddComponent<CoinsIndicator>().enabled);
	}

	[Fact]
	public void TutorialStopsTimeAndSlidesInUntilContinue()
	{
		var tutorial = Tutorial.Instance;
		var banners = MonoSingletonPersistent<Banners>.Instance;
		tutorial.Show();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(GameController.State.Tutorial, state);
		Assert.True(Active(tutorial.continueButton));
		Assert.False(Active(banners));
		Run(0.25f);
		Assert.Equal(0f, tutorial.topStripe.localPosition.y);
		Assert.Equal(0.0565331f, tutorial.bottomStripe.localPosition.y);

		Click("Continue");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameController.State.Game, state);
		Assert.True(Active(banners));
		// Hiding is animated: the tutorial is still active after 0.2 s and is deactivated by the
		// next 0.05 s frame.
		Run(0.2f);
		Assert.True(Active(tutorial));
		Run(0.05f);
		Assert.False(Active(tutorial));
		Assert.Equal(-0.5850313f, tutorial.bottomStripe.localPosition.y);
	}

	[Fact]
	public void TutorialDialogShowsItsLocalizedText()
	{
		var dialog = Tutorial.Instance.GetComponentsInChildren<TutorialDialog>(true).Single();
		Assert.Equal("Collect the coins and stay on the rails!", dialog.GetComponent<tk2dTextMesh>().text);
	}
}
