namespace Railee
{
	using System.Globalization;
	using UnityEngine;
	using RalveNia;

	public class Player : MonoSingleton<Player>
	{
		private const string _coinsKey = "PL_Coins";
		private static bool _coinsLoaded;
		private static int _coins;
		private Vector3 _startPosition;

		public static int wrenches;

		/// <summary>
		/// Read from PlayerPrefs on first use, then kept in memory until SaveCoins.
		/// </summary>
		public static int coins
		{
			get
			{
				if (!_coinsLoaded)
				{
					_coins = PlayerPrefs.GetInt(_coinsKey);
					_coinsLoaded = true;
				}
				return _coins;
			}
			set
			{
				_coins = value;
				_coinsLoaded = true;
			}
		}

		/// <summary>
		/// With thousands separators, e.g. "12,345".
		/// </summary>
		public static string coinsFormatted
		{
			get { return coins.ToString("N0", CultureInfo.InvariantCulture); }
		}

		protected override void Awake()
		{
			base.Awake();
			_startPosition = transform.localPosition;
		}

		public void SaveCoins()
		{
			PlayerPrefs.SetInt(_coinsKey, coins);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Puts the player back where it started.
		/// </summary>
		public void OnSpawn()
		{
			transform.localPosition = _startPosition;
			SetActive(true);
		}
	}
}
