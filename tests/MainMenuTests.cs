/*
 * Main menu tests, each starting from the GameTest base's fresh MainMenu load with cleared
 * PlayerPrefs and no store payment. They drive the menu as the host does, by clicking named
 * buttons and feeding touches one frame at a time. They then check the skin carousel, buying skins
 * with coins or through the alert box and shop, and the head's blinking. Saved state is checked by
 * loading MainMenu again and reading what the chooser restored.
 */
using System.Linq;
using Railee;
using Railee.UI;
using RalveNia;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void MainMenuLoadsEachWindowOnceHiddenAndShowsTheSavedSkin()
	{
		// A second, additive load checks that windows already loaded are not created again and
		// that the saved skin index 1 comes back as Girl, which keeps the play button hidden.
		SkinChooser.usedSkin = 1;
		Application.LoadLevelAdditive("MainMenu");

		Assert.Equal(GameController.State.MainMenu, state);
		foreach (var window in new Component[] { AlertBox.Instance, Rating.Instance, Shop.Instance, SaveMeAlertBox.Instance, GamePaused.Instance, GameOver.Instance })
		{
			Assert.False(Active(window));
			// Inactive objects are included, so a hidden duplicate would also be counted.
			Assert.Single(Object.FindObjectsOfType<MonoBehaviour>(true), c => c.GetType() == window.GetType());
		}
		Assert.False(Active(MainMenu.Instance.shopButton));
		Assert.Equal("Girl", chooser.skinName.text);
		Assert.False(MainMenu.Instance.playButton.activeSelf);
	}

	[Fact]
	public void MenuButtonsOpenTheLeaderboardTheShopAndTheGame()
	{
		Click("Charts");
		Assert.Contains("Charts.ShowLeaderboardUI", log);
		Assert.Contains("Analytics.LogScreen Leaderboard", log);

		MainMenu.Instance.shopButton.Click();
		Assert.True(Active(Shop.Instance));

		Click("Play");
		Assert.False(Active(MainMenu.Instance));
		Assert.Equal(GameController.State.Game, state);
		Assert.True(Player.Instance != null);
	}

	[Fact]
	public void CarouselWrapsAndShowsEachSkinsBoughtState()
	{
		// Six Next clicks from the starting skin end back at Railey, which shows that the carousel
		// wraps.
		foreach (var name in new[] { "Girl", "Gogo", "Nerd", "Zeman", "UpcomingCharacter", "Railey" })
		{
			Click("Next");
			Assert.Equal(name, chooser.skinName.text);
		}
		Click("Prev");
		Assert.Equal("UpcomingCharacter", chooser.skinName.text);
		// UpcomingCharacter shows neither a lock nor a play button. Zeman, one step back, is
		// locked and priced at 25000, with its head faded to 0.35 alpha.
		Assert.False(Active(chooser.lockSprite));
		Assert.False(MainMenu.Instance.playButton.activeSelf);

		Click("Prev");
		Assert.True(Active(chooser.lockSprite));
		Assert.True(Active(chooser.buySkinButton));
		Assert.Equal("Buy for 25000", chooser.buySkinButtonText.text);
		Assert.All(chooser.GetSkin("Zeman").head.GetComponentsInChildren<tk2dBaseSprite>(true), sprite => Assert.Equal(0.35f, sprite.alpha));

		// After the reload Zeman is shown again, so the last viewed skin is saved even when it was
		// not bought.
		Application.LoadLevel("MainMenu");
		Assert.Equal("Zeman", chooser.skinName.text);
	}

	[Fact]
	public void SwipeStepsOnlyFromInsideTheChooserInTheMainMenuPast50Pixels()
	{
		// Positions are in pixels at mid-screen height. Moving 100 px left steps to the next skin
		// (Railey to Girl), and 100 px right steps back.
		Swipe(300f, 200f);
		Assert.Equal("Girl", chooser.skinName.text);
		Swipe(300f, 400f);
		Assert.Equal("Railey", chooser.skinName.text);

		// Neither swipe moves the carousel: the first starts at x 100, outside the chooser, and
		// the second covers only 40 px, below the 50-pixel threshold.
		Swipe(100f, 0f);
		Swipe(300f, 260f);
		// Outside the MainMenu state, even a full 100 px swipe is ignored.
		GameController.Instance.SetState(GameController.State.Game);
		Swipe(300f, 200f);
		Assert.Equal("Railey", chooser.skinName.text);
	}

	private static void Swipe(float from, float to)
	{
		// Each phase gets its own frame, so Began, Moved and Ended are seen in order. Emptying the
		// touches afterwards keeps later frames from seeing one.
		foreach (var touch in new[] { (from, TouchPhase.Began), (to, TouchPhase.Moved), (to, TouchPhase.Ended) })
		{
			Input.touches = new[] { new Touch { position = new Vector2(touch.Item1, Screen.height / 2f), phase = touch.Item2 } };
			Application.Frame(0.05f);
		}
		Input.touches = new Touch[0];
	}

	[Fact]
	public void BuyingWithEnoughCoinsTakesThePriceAndKeepsTheSkin()
	{
		// Girl, one Next from the start, costs 1000: 1500 coins leave 500.
		Player.coins = 1500;
		Click("Next");
		Click("Buy");

		Assert.Equal(500, Player.coins);
		Assert.False(Active(chooser.lockSprite));
		Assert.True(MainMenu.Instance.playButton.activeSelf);
		Application.LoadLevel("MainMenu");
		Assert.True(chooser.GetSkin("Girl").bought);
	}

	[Fact]
	public void TooFewCoinsOfferTheSmallestFittingPackAndYesBuysItThenTheSkin()
	{
		Player.coins = 0;
		Click("Next");
		Click("Buy");
		// With 0 coins, the 1000 missing coins are offered as the 1000-coin pack. With payment on,
		// Yes buys the pack and spends it straight away on the skin, leaving 0.
		Assert.Equal("You need 1000 more coins.\nBuy 1000 coins for $0.99?", AlertBox.Instance.alertText.text);

		Billing.paying = true;
		Click("Yes");
		Assert.Equal(0, Player.coins);
		Assert.True(chooser.GetSkin("Girl").bought);
	}

	[Fact]
	public void TooFewCoinsOpenTheShopWithNoFittingPackOrOnNo()
	{
		Player.coins = 0;
		// Two Prev clicks reach Zeman at 25000. No pack covers that price, so Buy opens the shop
		// directly without an alert.
		Click("Prev");
		Click("Prev");
		Click("Buy");
		Assert.False(Active(AlertBox.Instance));
		Assert.True(Active(Shop.Instance));

		Shop.Instance.ForceHide();
		Click("Prev");
		Click("Buy");
		// Nerd, one more Prev back, does get the alert; No opens the shop and leaves the skin
		// unbought.
		Click("No");
		Assert.True(Active(Shop.Instance));
		Assert.False(chooser.GetSkin("Nerd").bought);
	}

	[Fact]
	public void ShopAddsCoinsOnlyWhenTheStoreReportsPayment()
	{
		var purchases = 0;
		Player.coins = 0;
		// The callback counts completed purchases. With Billing.paying false, as the base sets it,
		// the first click changes nothing.
		Shop.Instance.OnPurchasedEvent = () => purchases++;
		Shop.Instance.Show();

		Click("coins_5000");
		Assert.Equal(0, Player.coins);
		Assert.Equal(0, purchases);

		Billing.paying = true;
		Click("coins_5000");
		Assert.Equal(5000, Player.coins);
		Assert.Equal(1, purchases);
	}

	[Fact]
	public void HeadBlinksOnAwakeAndAgainWithin2To7SecondsAndFadesEverySprite()
	{
		var head = chooser.GetSkin("Railey").head;
		var lids = new[] { head.leftEyeLid, head.rightEyeLid }.Select(lid => lid.GetComponent<Animation>()).ToArray();
		Assert.All(lids, lid => Assert.True(lid.isPlaying));

		// The lids play from Awake. After one frame the test stops them, so any later blink can be
		// detected.
		Application.Frame(0.05f);
		foreach (var lid in lids)
		{
			lid.isPlaying = false;
		}
		// 1.9 s is under the 2-second minimum, and 5.2 s more runs past the 7-second maximum.
		Run(1.9f);
		Assert.All(lids, lid => Assert.False(lid.isPlaying));
		Run(5.2f);
		Assert.All(lids, lid => Assert.True(lid.isPlaying));

		// SetAlpha reaches every sprite under the head, inactive ones included.
		head.SetAlpha(0.5f);
		Assert.All(head.GetComponentsInChildren<tk2dBaseSprite>(true), sprite => Assert.Equal(0.5f, sprite.alpha));
	}
}
