// Stand-ins for the ad services that TsAdsManager calls (AdMob, Unity Ads, Chartboost): no ads are
// served; each call prints one line on stdout saying what was asked.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();

		public override string ToString () { return "SmartBanner"; }
	}

	public class AdRequest
	{
		internal bool childDirected;

		public class Builder
		{
			readonly AdRequest request = new AdRequest ();

			public Builder TagForChildDirectedTreatment (bool tag)
			{
				request.childDirected = tag;
				return this;
			}

			public AdRequest Build () { return request; }
		}
	}

	public class BannerView
	{
		readonly string id;

		public BannerView (string adUnitId, AdSize size, AdPosition position)
		{
			id = adUnitId;
			Console.WriteLine ("admob banner " + id + " " + size + " at " + position);
		}

		public void LoadAd (AdRequest request) { Console.WriteLine ("admob banner " + id + " load, child-directed " + request.childDirected); }
		public void Show () { Console.WriteLine ("admob banner " + id + " show"); }
		public void Hide () { Console.WriteLine ("admob banner " + id + " hide"); }
	}

	public class InterstitialAd
	{
		readonly string id;

		public InterstitialAd (string adUnitId)
		{
			id = adUnitId;
			Console.WriteLine ("admob interstitial " + id);
		}

		public void LoadAd (AdRequest request) { Console.WriteLine ("admob interstitial " + id + " load, child-directed " + request.childDirected); }
		public void Show () { Console.WriteLine ("admob interstitial " + id + " show"); }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static string gameId;

		/// <summary>
		/// Always true in this stub; in Unity Ads it depends on the platform the game runs on.
		/// </summary>
		public static bool isSupported { get { return true; } }

		public static void Initialize (string id)
		{
			gameId = id;
			Console.WriteLine ("unity ads initialize " + id);
		}

		/// <summary>
		/// Here this is true once Initialize has had a non-empty id; in Unity Ads it is true only
		/// when an ad is loaded and can be shown.
		/// </summary>
		public static bool IsReady () { return !string.IsNullOrEmpty (gameId); }

		public static void Show () { Console.WriteLine ("unity ads show " + gameId); }
	}
}

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class Chartboost
	{
		public static void cacheInterstitial (CBLocation location) { Console.WriteLine ("chartboost cache interstitial " + location); }
		public static void showInterstitial (CBLocation location) { Console.WriteLine ("chartboost show interstitial " + location); }
	}
}
