using System;
using UnityEngine;
using RalveNia;
using Railee;

namespace Railee.UI
{
	public partial class InviteFriends
	{
		private const string lastInvitationTimestampKey = "IF_LastInvite";

		/// <summary>
		/// With no saved value, returns now minus 3 days, long enough ago for the prompt to show.
		/// Values are stored as DateTime.ToBinary strings.
		/// </summary>
		private static DateTime lastInvitationTimestamp
		{
			get
			{
				if (!PlayerPrefs.HasKey(lastInvitationTimestampKey))
				{
					return DateTime.Now.AddDays(-3);
				}

				var s = System.Convert.ToInt64(PlayerPrefs.GetString(lastInvitationTimestampKey));
				return DateTime.FromBinary(s);
			}
			
			set
			{
				PlayerPrefs.SetString(lastInvitationTimestampKey, value.ToBinary().ToString());
			}
		}
	}

	public partial class InviteFriends
	{
		protected static AlertBox alertBox
		{
			get { return AlertBox.Instance; }
		}

		protected static Localization localization
		{
			get { return MonoSingletonPersistent<Localization>.Instance; }
		}

		/// <summary>
		/// The prompt opens only when the last invitation is at least 2 days old.
		/// </summary>
		public static void Invite()
		{
			var currDate = DateTime.Now;
			var lastInvDateDiff = currDate - lastInvitationTimestamp;

			if (lastInvDateDiff.TotalDays < 2)
			{
				return;
			}
			
			var sharedText = string.Format(localization.GetValue("Inv_Invite_Friends_Share_Text"), Config.platformDependentStoreLink);

			// OnNo is cleared, so an OnNo left from another caller doesn't fire on "No".
			alertBox.OnNo = null;
			alertBox.OnYes = () => {
				Sharer.Share(sharedText);
			};
			alertBox.SetText("Inv_Invite_Friends");
			alertBox.Show();

			// The time is saved when the prompt is shown, whatever the player chooses.
			lastInvitationTimestamp = currDate;
		}
	}
}
