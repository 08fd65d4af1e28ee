/*
 * Lets the player step through skins with buttons or a horizontal swipe and stores the chosen
 * index in PlayerPrefs. Prev, Next and swipes write usedSkin and then call UpdateSkin. SetSkin
 * shows only the matching skin object, updates the lock, title and buy controls, and raises
 * OnSkinChanged. When coins fall short, buying offers a coin pack through the shared alert box and
 * the shop, and the purchase reruns once the shop reports success.
 */
namespace Railee
{
	using UnityEngine;
	using System;
	using System.Collections.Generic;
	using RalveNia;
	using Railee.UI;

	public class SkinChooser : MonoBehaviourRL
	{
#region Types
		private const string _usedSkinKey = "SCH_Used_Skin";
#endregion


#region Props
		public Skin[] skins;
		public tk2dUIItem prevSkinButton;
		public tk2dUIItem nextSkinButton;
		public tk2dSprite lockSprite;
		public tk2dTextMesh skinName;
		public tk2dUIItem buySkinButton;
		public tk2dTextMesh buySkinButtonText;
		public UISwipeController swipe;

		public Action<Skin> OnSkinChanged;
#endregion


#region Private variables
		private Dictionary<string, Skin> _skinsByName;
		private Skin currSkin;

		protected bool touchStarted;
		protected Vector2 touchStartPosition;
#endregion


#region Private static variables
		/// <summary>
		/// -1 marks the count as not yet computed; it is then filled from the number of Skin.Name
		/// members.
		/// </summary>
		private static int _numSkins = -1;
#endregion


#region Static accessors
		public static int numSkins
		{
			get
			{
				if (_numSkins == -1)
				{
					_numSkins = Enum.GetNames(typeof(Skin.Name)).Length;
				}
				return _numSkins;
			}
		}

		public static int usedSkin
		{
			get
			{
				// Out-of-range stored values, e.g. 9 with six names, fall back to index 0.
				var ret = PlayerPrefs.GetInt(_usedSkinKey, 0);
				if (ret < 0 || ret >= numSkins)
				{
					ret = 0;
				}
				return ret;
			}
			
			set
			{
				PlayerPrefs.SetInt(_usedSkinKey, value);
			}
		}

		public static string usedSkinName
		{
			get
			{
				return ((Skin.Name)usedSkin).ToString();
			}
		}

		public static string usedSkinNameWithoutUpcomingChar
		{
			get
			{
				var skinName = (Skin.Name)usedSkin;
				if (skinName == Skin.Name.UpcomingCharacter)
				{
					skinName = Skin.Name.Railey;
				}
				return skinName.ToString();
			}
		}
#endregion


#region Props with logic
		/// <summary>
		/// Built once from the skins array, keyed by GameObject name, so lookups by Skin.Name
		/// string succeed only when object names equal enum names; a later duplicate name
		/// overwrites an earlier one.
		/// </summary>
		private Dictionary<string, Skin> skinsByName
		{
			get
			{
				if (_skinsByName == null)
				{
					_skinsByName = new Dictionary<string, Skin>();

					foreach (var item in skins)
					{
						if (item != null)
						{
							_skinsByName[item.name] = item;
						}
					}
				}
				return _skinsByName;
			}
		}

		protected Shop shop
		{
			get { return Shop.Instance; }
		}

		/// <summary>
		/// A 2.8 by 1 world-unit box centred on this object; a swipe must begin inside it.
		/// </summary>
		private Bounds clickableBounds
		{
			get
			{
				return new Bounds(new Vector3(position.x, position.y, 0), new Vector3(2.8f, 1f, 0.1f));
			}
		}
#endregion


#region Unity messages
		private void Awake()
		{
			if (prevSkinButton != null)
			{
				prevSkinButton.OnClick += PrevSkin;
			}
			if (nextSkinButton != null)
			{
				nextSkinButton.OnClick += NextSkin;
			}
			if (buySkinButton != null)
			{
				buySkinButton.OnClick += OnBuy;
			}
			if (swipe != null)
			{
				swipe.OnTouchBeganEvent += OnTouchBegan;
				swipe.OnTouchMovedEvent += OnTouchMoved;
				swipe.OnTouchEndedEvent += OnTouchEnded;
			}
			UpdateSkin();
		}
		
		private void OnDrawGizmos()
		{
			Gizmos.DrawWireCube(clickableBounds.center, clickableBounds.size);
		}
#endregion


		public void SetSkin(int skinName)
		{
			SetSkin((Skin.Name)skinName);
		}

		public void SetSkin(Skin.Name skinName)
		{
			SetSkin(skinName.ToString());
		}

		public void SetSkin(string skinName)
		{
			currSkin = GetSkin(skinName);
			if (currSkin == null)
			{
				return;
			}
			
			// Every known skin is hidden first, then only the current one is shown, so one stays
			// active.
			foreach (var item in skinsByName)
			{
				var skin = item.Value;
				if (skin != null)
				{
					skin.SetActive(false);
				}
			}

			UpdateSkinSwitchBuy();

			currSkin.SetActive(true);
			
			if (OnSkinChanged != null)
			{
				OnSkinChanged(currSkin);
			}
		}

		private void UpdateSkinSwitchBuy()
		{
			if (currSkin == null)
			{
				return;
			}

			var disabled = currSkin.disabledCharacter;
			// Here active means locked: not bought and not disabled. Locked skins show the lock
			// and buy button and fade the head to 35% alpha.
			var active = !currSkin.bought && !disabled;
			SetLockActive(active);
			SetLockedSkinTitle(currSkin.skinName.ToString());
			SetBuyButtonActive(active && !disabled);
			SetBuyButtonText(string.Format(localization.GetValue("GM_Character_BuyButton"), currSkin.price));
			currSkin.SetHeadAlpha(active ? 0.35f : 1f);
		}

		public Skin GetSkin(string skinName)
		{
			Skin ret = null;
			skinsByName.TryGetValue(skinName, out ret);
			return ret;
		}

		public void PrevSkin()
		{
			if (usedSkin > 0)
			{
				usedSkin--;
			}
			else
			{
				usedSkin = numSkins - 1;
			}
			UpdateSkin();
		}
		
		public void NextSkin()
		{
			// Wraps from the last index back to 0, e.g. 5 to 0 with six names.
			if (usedSkin < numSkins - 1)
			{
				usedSkin++;
			}
			else
			{
				usedSkin = 0;
			}
			UpdateSkin();
		}

		public void UpdateSkin()
		{
			SetSkin(usedSkin);
		}

		public void SetLockActive(bool active)
		{
			if (lockSprite != null)
			{
				lockSprite.SetActive(active);
			}
		}

		private void SetLockedSkinTitle(string locId)
		{
			if (skinName == null)
			{
				return;
			}
			// The skin name is used as a localization key, not shown raw.
			skinName.text = localization.GetValue(locId);
		}

		private void SetBuyButtonActive(bool active)
		{
			if (buySkinButton == null)
			{
				return;
			}
			
			buySkinButton.SetActive(active);
		}

		private void SetBuyButtonText(string text)
		{
			if (buySkinButtonText == null)
			{
				return;
			}
			
			buySkinButtonText.text = text;
		}

		private void OnBuy()
		{
			if (currSkin == null)
			{
				return;
			}

			// Shortfall case: e.g. 40 coins against a price of 100 gives -60. FindBestShopItem
			// looks for a coin pack for that price, and when it finds none the shop opens
			// directly.
			var remainingCoins = Player.coins - currSkin.price;
			if (remainingCoins < 0)
			{
				var finalInapp = Config.FindBestShopItem(currSkin.price, Config.ShopItem.Type.Coins);
				if (finalInapp == null)
				{
					shop.Show();
				}
				else
				{
					// Both callbacks on the shared alert box are replaced on each call. Yes buys
					// the pack and registers UpdateBuyOfCurrCharacter so the skin purchase reruns
					// after the shop reports it; No opens the full shop.
					alertBox.OnNo = () => {
						shop.Show();
					};
					alertBox.OnYes = () => {
						shop.OnPurchasedEvent = UpdateBuyOfCurrCharacter;
						shop.OnBuy(finalInapp.id);
					};
					// The arguments are the missing coin count, the pack's coin count and its
					// price prefixed with a dollar sign.
					alertBox.SetText(string.Format(localization.GetValue("SH_Insufficient_Funds"), Mathf.Abs(remainingCoins), finalInapp.count, "$" + finalInapp.price));
					alertBox.Show();
				}
				return;
			}

			UpdateBuyOfCurrCharacter();
		}

		private void UpdateBuyOfCurrCharacter()
		{
			if (currSkin == null)
			{
				return;
			}
			
			// Skin.OnBuy checks the balance again and changes nothing if coins are still short,
			// but the UI refresh and OnSkinChanged fire either way.
			currSkin.OnBuy();
			UpdateSkinSwitchBuy();
			if (OnSkinChanged != null)
			{
				OnSkinChanged(currSkin);
			}
		}
		
#region Touch stuff
		private Vector2 GetWorldTouchPosition(Vector2 sp)
		{
			return UICamera.Instance.ScreenToWorldPoint(sp);
		}

		protected virtual void OnTouchBegan(Touch touch)
		{
			if (gameController.state != GameController.State.MainMenu)
			{
				return;
			}

			// The touch is converted to world space through UICamera to test against
			// clickableBounds, but the start position is kept in screen pixels.
			if (!clickableBounds.Contains(GetWorldTouchPosition(touch.position)))
			{
				return;
			}

			touchStarted = true;
			touchStartPosition = touch.position;
		}

		protected virtual void OnTouchMoved(Touch touch)
		{
			if (!touchStarted)
			{
				return;
			}
			// The distance is in screen pixels. Past 50, a drag to the right (negative delta) goes
			// to the previous skin and a drag to the left to the next. touchStarted resets, so one
			// swipe changes one skin.
			var delta = touchStartPosition.x - touch.position.x;
			if (Mathf.Abs(delta) > 50f)
			{
				if (delta < 0f)
				{
					PrevSkin();
				}
				else if (delta > 0f)
				{
					NextSkin();
				}
				touchStarted = false;
			}
		}

		protected virtual void OnTouchEnded(Touch touch)
		{
			touchStarted = false;
		}
#endregion
	}
}
