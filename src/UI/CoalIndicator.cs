/*
 * Shows Player.wrenches as text and rewrites the mesh only when the count changes.
 */
using UnityEngine;

namespace Railee.UI
{
	public partial class CoalIndicator : IconWithText
	{
		private int oldCoal;
	}

	public partial class CoalIndicator
	{
		private void Update()
		{
			var numCoal = Player.wrenches;

			if (oldCoal != numCoal)
			{
				coinText.text = numCoal.ToString();
				oldCoal = numCoal;
			}
		}
	}
}
