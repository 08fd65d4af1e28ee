using UnityEngine;

namespace Railee.UI
{
	/// <summary>
	/// Classe base para indicadores do HUD que têm um ícone e um texto.
	/// </summary>
	public partial class IconWithText : MonoBehaviour
	{
		public tk2dTextMesh coinText;
	}

	public partial class IconWithText
	{
		/// <summary>
		/// With no text assigned, the component disables itself, which also stops the Update of
		/// derived indicators.
		/// </summary>
		private void Awake()
		{
			if (coinText == null)
			{
				enabled = false;
			}
		}
	}

	public partial class IconWithText
	{
		public void SetText(string text)
		{
			if (coinText == null)
			{
				return;
			}
			coinText.text = text;
		}
	}
}
