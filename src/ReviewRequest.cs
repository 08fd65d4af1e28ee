namespace Railee
{
	using UnityEngine;

	public static class ReviewRequest
	{
		private const string _didRateKey = "RR_DidRate";

		/// <summary>
		/// Kept in PlayerPrefs, so the prompt stays away once the player has rated.
		/// </summary>
		public static bool DidRate
		{
			get { return Storage.GetBool(_didRateKey, false); }
			set { Storage.SetBool(_didRateKey, value); }
		}

		public static void ForceReview(string link)
		{
			Application.OpenURL(link);
		}
	}
}
