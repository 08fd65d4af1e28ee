/*
 * Handles a yes/no dialog: a click runs the matching callback and then hides the box.
 */
namespace Railee.UI
{
	public partial class AlertBox : UIWindowScalingTransition<AlertBox>
	{
		public static void LoadScene()
		{
			LoadScene("UIAlertBox");
		}

		protected override void Awake ()
		{
			base.Awake ();
			showSpeed = 0.25f;
			hideSpeed = 0.12f;
			SetYesButtonText("AB_Yes");
			SetNoButtonText("AB_No");
		}

		/// <summary>
		/// Any item not named Yes, including one named No, falls through to the No path.
		/// </summary>
		protected override void OnClick(tk2dUIItem uiItem)
		{
			base.OnClick(uiItem);
			switch (uiItem.name)
			{
				case "Yes":
				_OnYes();
				break;
				case "No":
				default:
				_OnNo();
				break;
			}
			Hide();
		}

		protected virtual void _OnYes()
		{
			if (OnYes != null)
			{
				OnYes();
			}
		}
		protected virtual void _OnNo()
		{
			if (OnNo != null)
			{
				OnNo();
			}
		}
		
		public virtual void SetText(string locID)
		{
			if (alertText == null)
			{
				return;
			}
			// The text is looked up by key, and literal backslash-n sequences become real line
			// breaks.
			alertText.text = localization.GetValue(locID).Replace("\\n", "\n");
		}

		public virtual void SetYesButtonText(string locID, bool localized = true)
		{
			if (yesButtonText == null)
			{
				return;
			}
			// With localized false, the argument is shown as given instead of being used as a key.
			yesButtonText.text = localized ? localization.GetValue(locID) : locID;
		}

		public virtual void SetNoButtonText(string locID, bool localized = true)
		{
			if (noButtonText == null)
			{
				return;
			}
			noButtonText.text = localized ? localization.GetValue(locID) : locID;
		}
	}
}
