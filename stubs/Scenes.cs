// Stand-in for the engine's scene files, which are not written: builds, for each scene the game
// loads, the GameObjects and components its scripts expect, fields wired and buttons named as
// the windows' OnClick switches read them. Blank placeholders, no art.
namespace UnityEngine
{
	using System;
	using System.Linq;
	using Railee;
	using Railee.HUD;
	using Railee.UI;

	internal static class Scenes
	{
		public static void Build(string scene)
		{
			switch (scene)
			{
				case "MainMenu":
				{
					var menu = Add<MainMenu>("MainMenu", null);
					menu.playButton = Add<tk2dUIItem>("Play", menu).gameObject;
					Add<tk2dUIItem>("Charts", menu);
					menu.shopButton = Add<tk2dUIItem>("Shop", menu);
					var chooser = menu.skinChooser = Add<SkinChooser>("SkinChooser", menu);
					chooser.prevSkinButton = Add<tk2dUIItem>("Prev", chooser);
					chooser.nextSkinButton = Add<tk2dUIItem>("Next", chooser);
					chooser.buySkinButton = Add<tk2dUIItem>("Buy", chooser);
					chooser.buySkinButtonText = Add<tk2dTextMesh>("BuyText", chooser.buySkinButton);
					chooser.lockSprite = Add<tk2dSprite>("Lock", chooser);
					chooser.skinName = Add<tk2dTextMesh>("Title", chooser);
					chooser.swipe = Add<UISwipeController>("Swipe", chooser);
					chooser.skins = Enum.GetNames(typeof(Skin.Name)).Select(name => AddSkin(name, chooser)).ToArray();
					// 2 world units from the screen's middle to its top edge.
					var camera = Add<Camera>("UICamera", null);
					camera.orthographicSize = 2f;
					camera.gameObject.AddComponent<UICamera>();
					break;
				}
				case "UIAlertBox":
				{
					var box = Add<AlertBox>("AlertBox", null);
					box.alertText = Add<tk2dTextMesh>("Text", box);
					box.yesButtonText = Add<tk2dTextMesh>("YesText", Add<tk2dUIItem>("Yes", box));
					box.noButtonText = Add<tk2dTextMesh>("NoText", Add<tk2dUIItem>("No", box));
					break;
				}
				case "UIRating":
				AddButtons(Add<Rating>("Rating", null), "Rate", "No");
				break;
				case "Shop":
				AddButtons(Add<Shop>("Shop", null), Config.shopItems.Select(item => item.id).Concat(new[] { "Close" }).ToArray());
				break;
				case "SaveMeAlertBox":
				Add<SaveMeAlertBox>("SaveMeAlertBox", null);
				break;
				case "GamePaused":
				AddButtons(Add<GamePaused>("GamePaused", null), "Play", "Home", "Charts");
				break;
				case "GameOver":
				{
					var gameOver = Add<GameOver>("GameOver", null);
					gameOver.scoreText = Add<tk2dTextMesh>("Score", gameOver);
					gameOver.scoreTextAnimation = gameOver.scoreText.gameObject.AddComponent<Animation>();
					gameOver.scoreTextScreen = Add<tk2dTextMesh>("ScreenScore", gameOver);
					gameOver.bestText = Add<tk2dTextMesh>("Best", gameOver);
					gameOver.bestTextAnimation = gameOver.bestText.gameObject.AddComponent<Animation>();
					gameOver.bestTextScreen = Add<tk2dTextMesh>("ScreenBest", gameOver);
					AddButtons(gameOver, "Home", "Share", "Charts", "Replay");
					break;
				}
				case "Game":
				{
					var hud = Add<HUDController>("HUD", null);
					var coins = Add<CoinsIndicator>("CoinsIndicator", hud);
					coins.coinText = Add<tk2dTextMesh>("CoinsText", coins);
					var wrenches = Add<CoalIndicator>("WrenchesIndicator", hud);
					wrenches.coinText = Add<tk2dTextMesh>("WrenchesText", wrenches);
					var tutorial = Add<Tutorial>("Tutorial", null);
					tutorial.topStripe = New("TopStripe", tutorial).transform;
					tutorial.bottomStripe = New("BottomStripe", tutorial).transform;
					tutorial.continueButton = Add<tk2dUIItem>("Continue", tutorial);
					Add<tk2dTextMesh>("Dialog", tutorial).gameObject.AddComponent<TutorialDialog>().key = "TUT_Dialog";
					Add<Player>("Player", null);
					Add<Grid>("Grid", null);
					Add<CaptureCameraScreenshot>("ScreenshotCamera", null);
					break;
				}
				default:
				// An unknown scene name throws here, unlike Unity, which logs an error and loads
				// nothing.
				throw new ArgumentException("No scene named " + scene);
			}
		}

		private static Skin AddSkin(string name, Component chooser)
		{
			var skin = Add<Skin>(name, chooser);
			skin.disabledCharacter = name == Skin.Name.UpcomingCharacter.ToString();
			var head = skin.head = Add<CharacterHead>("Head", skin);
			head.leftEyeLid = AddEyeLid("LeftEyeLid", head);
			head.rightEyeLid = AddEyeLid("RightEyeLid", head);
			Add<tk2dSprite>("Face", head);
			return skin;
		}

		private static EyeLidAnimation AddEyeLid(string name, Component head)
		{
			var eyeLid = Add<EyeLidAnimation>(name, head);
			eyeLid.gameObject.AddComponent<Animation>();
			eyeLid.gameObject.AddComponent<tk2dSprite>();
			return eyeLid;
		}

		private static void AddButtons(Component window, params string[] names)
		{
			foreach (var name in names)
			{
				Add<tk2dUIItem>(name, window);
			}
		}

		private static T Add<T>(string name, Component parent) where T : Component
		{
			return New(name, parent).AddComponent<T>();
		}

		private static GameObject New(string name, Component parent)
		{
			var gameObject = new GameObject(name);
			if (parent != null)
			{
				gameObject.transform.SetParent(parent.transform);
			}
			return gameObject;
		}
	}
}
