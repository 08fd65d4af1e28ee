/*
 * Copies Player.coinsFormatted into the text mesh, rewriting it only when the string differs from
 * the last one shown.
 */
using UnityEngine;

namespace Railee.UI
{
	public partial class CoinsIndicator : IconWithText
	{
		private string oldCoins;
	}

	public partial class CoinsIndicator
	{
		private void Update()
		{
			var coins = Player.coinsFormatted;

			if (coins != oldCoins)
			{
				coinText.text = coins;
				oldCoins = coins;
			}
		}
	}
}
