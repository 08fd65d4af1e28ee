/*
 * Represents one selectable skin. Its enum identity comes from the GameObject name, and its owned
 * state is kept through Storage. The price comes from Config.skins and falls back to 0. Buying
 * takes coins from Player.coins only when the balance covers the price.
 */
namespace Railee
{
	public class Skin : MonoBehaviourRL
	{
#region Types
		public enum Name
		{
			Railey, Girl, Gogo, Nerd, Zeman, UpcomingCharacter
		}
#endregion


#region Props
		public CharacterHead head;
		public bool disabledCharacter;
#endregion


#region Private variables
		private string _boughtKey;
		private bool _boughtSet;
		private bool _bought;

		private bool _skinSet;
		private Name _skinName;
#endregion

		private string boughtKey
		{
			get
			{
				if (_boughtKey == null)
				{
					_boughtKey = "SK_Bought_" + skinName;
				}
				return _boughtKey;
			}
		}
		
		/// <summary>
		/// Read once through Storage; with nothing stored, a skin that costs nothing counts as bought.
		/// </summary>
		public bool bought
		{
			get
			{
				if (!_boughtSet)
				{
					_bought = Storage.GetBool(boughtKey, price == 0);
					_boughtSet = true;
				}
				return _bought;
			}
			set
			{
				_bought = value;
				Storage.SetBool(boughtKey, _bought);
			}
		}

		public Name skinName
		{
			get
			{
				if (!_skinSet)
				{
					// Enum.Parse throws if the GameObject name matches no Name member; the result
					// is cached after the first read.
					_skinName = (Name)System.Enum.Parse(typeof(Name), name);
					_skinSet = true;
				}

				return _skinName;
			}
		}

		public int price
		{
			get
			{
				Config.SkinConfig s = null;
				Config.skins.TryGetValue(skinName, out s);
				if (s == null)
				{
					return 0;
				}
				return s.price;
			}
		}

		public bool activeCharacter
		{
			get { return bought && !disabledCharacter; }
		}
		
		public void SetHeadAlpha(float a)
		{
			if (head == null)
			{
				return;
			}
			
			head.SetAlpha(a);
		}
		
		public void OnBuy()
		{
			// The balance is checked before bought is set, so a failed purchase changes neither
			// ownership nor coins; e.g. 30 coins against a price of 50 gives -20 and returns.
			var remainingCoins = Player.coins - price;
			if (remainingCoins < 0)
			{
				return;
			}
			
			bought = true;
			Player.coins -= price;
		}
	}
}
