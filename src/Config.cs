namespace Railee
{
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// The game's tables. Prices and the store link are placeholders.
	/// </summary>
	public static class Config
	{
#region Types
		public class SkinConfig
		{
			public int price;
		}

		public class ShopItem
		{
			public enum Type
			{
				Coins
			}

			public string id;
			public int count;
			public float price;
			public Type type;
		}
#endregion


		public static Dictionary<Skin.Name, SkinConfig> skins;
		public static List<ShopItem> shopItems;
		public static string platformDependentStoreLink;

		/// <summary>
		/// The default skin, Skin.Name's first member, costs nothing.
		/// </summary>
		public static void Init()
		{
			skins = new Dictionary<Skin.Name, SkinConfig> {
				{ Skin.Name.Railey, new SkinConfig { price = 0 } },
				{ Skin.Name.Girl, new SkinConfig { price = 1000 } },
				{ Skin.Name.Gogo, new SkinConfig { price = 2500 } },
				{ Skin.Name.Nerd, new SkinConfig { price = 5000 } },
				{ Skin.Name.Zeman, new SkinConfig { price = 25000 } },
			};
			shopItems = new List<ShopItem> {
				new ShopItem { id = "coins_1000", count = 1000, price = 0.99f, type = ShopItem.Type.Coins },
				new ShopItem { id = "coins_5000", count = 5000, price = 2.99f, type = ShopItem.Type.Coins },
				new ShopItem { id = "coins_20000", count = 20000, price = 7.99f, type = ShopItem.Type.Coins },
			};
			platformDependentStoreLink = "https://store.example/railee";
		}

		/// <summary>
		/// The cheapest item of that type whose count covers the amount, or null.
		/// </summary>
		public static ShopItem FindBestShopItem(int amount, ShopItem.Type type)
		{
			return shopItems.Where(item => item.type == type && item.count >= amount).OrderBy(item => item.price).FirstOrDefault();
		}
	}
}
