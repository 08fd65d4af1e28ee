// Plain stand-ins for the game's outside services, which can't be had here: the leaderboard and
// sign-in service (Charts, UICustomCharts), the audio device (SoundManager), the ad service
// (InterstitialAd), web banner ads (Banners), the analytics service (Analytics), the phone's share
// sheet (Sharer) and the store's billing (Billing). Each logs what it is asked through Debug.Log.
namespace RalveNia
{
	using UnityEngine;

	public class Service<T> where T : new()
	{
		private static T _instance;

		public static T GetInstance()
		{
			if (_instance == null)
			{
				_instance = new T();
				Debug.Log(typeof(T).Name + " created");
			}
			return _instance;
		}
	}

	public class Charts : Service<Charts>
	{
		public void ShowLeaderboardUI()
		{
			Debug.Log("Charts.ShowLeaderboardUI");
		}

		public void ReportMaxScore(int score)
		{
			Debug.Log("Charts.ReportMaxScore " + score);
		}
	}

	public class SoundManager : Service<SoundManager>
	{
	}

	public class Analytics : Service<Analytics>
	{
		public void LogScreen(string screen)
		{
			Debug.Log("Analytics.LogScreen " + screen);
		}

		public void LogEvent(string category, string action, string label, int value)
		{
			Debug.Log("Analytics.LogEvent " + string.Join(" ", category, action, label, value));
		}

		public void LogSocial(string network, string action, string target)
		{
			Debug.Log("Analytics.LogSocial " + string.Join(" ", network, action, target));
		}
	}

	/// <summary>
	/// Web banner ads, shown while the GameObject is active.
	/// </summary>
	public class Banners : MonoSingletonPersistent<Banners>
	{
	}

	/// <summary>
	/// The store's billing. It answers unpaid; only a test's own call sets paying.
	/// </summary>
	public static class Billing
	{
		public static bool paying;

		public static bool Purchase(string productId)
		{
			Debug.Log("Billing.Purchase " + productId + (paying ? ": paid" : ": unpaid"));
			return paying;
		}
	}
}

namespace RalveNia.UI
{
	using UnityEngine;

	public static class UICustomCharts
	{
		public static void LoadScene()
		{
			Debug.Log("UICustomCharts.LoadScene");
		}
	}
}

namespace RalveNia.Ads
{
	using UnityEngine;

	public class InterstitialAd : Service<InterstitialAd>
	{
		public static void Show()
		{
			Debug.Log("InterstitialAd.Show");
		}
	}
}

namespace Railee
{
	using UnityEngine;

	public static class Sharer
	{
		public static void Share(string text)
		{
			Debug.Log("Sharer.Share " + text);
		}

		public static void Share(string text, byte[] jpg)
		{
			Debug.Log("Sharer.Share " + text + " with a " + jpg.Length + " byte picture");
		}
	}
}
