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
		/// With no saved value, returns now plus 3 days. Values are stored as DateTime.ToBinary
		/// strings.
		/// </summary>
		private static DateTime lastInvitationTimestamp
		{
			get
			{
				if (!PlayerPrefs.HasKey(lastInvitationTimestampKey))
				{
					return DateTime.Now.AddDays(3);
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
		/// Uses the difference between the stored time and the current time; the prompt opens only
		/// when it is at least 2 days.
		/// </summary>
		public static void Invite()
		{
			var currDate = DateTime.Now;
			var lastInvDateDiff = lastInvitationTimestamp - currDate;

			if (lastInvDateDiff.TotalDays < 2)
			{
				return;
			}
			
			var sharedText = string.Format(localization.GetValue("Inv_Invite_Friends_Share_Text"), Config.platformDependentStoreLink);

			// Only OnYes is set, so an OnNo left from another caller still fires on "No".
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
