namespace Railee.UI
{
	using System;
	using RalveNia;

	/// <summary>
	/// The coin shop: a button named after a coin pack's id buys that pack through the store.
	/// </summary>
	public class Shop : UIWindowScalingTransition<Shop>
	{
		public Action OnPurchasedEvent;

		public static void LoadScene()
		{
			LoadScene("Shop");
		}

		protected override void OnClick(tk2dUIItem uiItem)
		{
			base.OnClick(uiItem);
			switch (uiItem.name)
			{
				case "Close":
				Hide();
				break;
				default:
				OnBuy(uiItem.name);
				break;
			}
		}

		/// <summary>
		/// Adds the pack's coins and raises OnPurchasedEvent only when the store reports payment.
		/// </summary>
		public void OnBuy(string id)
		{
			var item = Config.shopItems.Find(i => i.id == id);
			if (item == null || !Billing.Purchase(id))
			{
				return;
			}

			Player.coins += item.count;
			if (OnPurchasedEvent != null)
			{
				OnPurchasedEvent();
			}
		}
	}
}
