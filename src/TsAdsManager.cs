/*
 * Sets up AdMob banner and interstitial, Unity Ads and Chartboost once per app run. Start copies
 * inspector values into static fields, which the static show, hide and button methods read from
 * any scene afterwards.
 */
using UnityEngine;
using ChartboostSDK;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class TsAdsManager : MonoBehaviour {
	
	
	[Space(20)]
	public AMPosition BannerPosition;
	
	[Space(20)]
	public AccountName GameAccount;
	[Space(20)]
	public GameType GameGenre;
	public bool IOSBannerTest;
	
	[Header("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space(8)]
	public string PSInterstitialID = string.Empty;
	[Space(8)]
	public string PSUnityID = string.Empty;
	[Space(20)]
	public string GooglePackage = string.Empty;
	
	[Header("Apple Ad Id's")]
	[Space(8)]
	public string APBannerID = string.Empty;
	[Space(8)]
	public string APInterstitialID = string.Empty;
	[Space(8)]
	public string APUnityID = string.Empty;
	[Space(8)]
	public string AppleURL = string.Empty;
	
	#region "Local Declarations"
	private static string AMBannerLoc = null;
	
	private static string AMInterstitialLoc;
	
	private static string AndroidUnityIDLoc;
	
	private static string IOSUnityIDLoc;
	
	private static string AppleUrlLoc;
	
	private static string BannerPosLoc;
	
	private static string GooglePackageLoc;
	
	private static string AccountNameLoc;

	private static string GameGenreLoc;
	
	private static bool BannerTestLoc;
	
	public  static bool FirstTimeFlag;
	#endregion
	
	public static BannerView banner;
	public static InterstitialAd interstitial;

	// Use this for initialization
	void Start ()
	{
		// FirstTimeFlag is static, so later copies of this component in other scenes skip setup
		// and keep the first banner and ads.
		if(FirstTimeFlag==false) //initialize all once in app lifecycle
		{
			FirstTimeFlag=true;
			
			BannerPosLoc=BannerPosition.ToString();
			AccountNameLoc=GameAccount.ToString();
			GameGenreLoc=GameGenre.ToString();
			
			AMBannerLoc=PSBannerID;
			AMInterstitialLoc=PSInterstitialID;
			AndroidUnityIDLoc=PSUnityID;
			GooglePackageLoc=GooglePackage;
			
			// These calls must come after the copies above, because each reads the static fields
			// they fill; a null BannerPosLoc or GameGenreLoc would throw in Equals.
			InitializeAdmobBanner();
			InitializeAdmobInterstitial();
			InitializeUnityAds();
			InitializeChartboost();
		}
	}
	
	
	
	#region "Admob Init & Handler"
	
	static void InitializeAdmobBanner()
	{
		// Any position other than Top, including unexpected enum names, places the banner at the
		// bottom.
		if(BannerPosLoc.Equals("Top"))
		{
			banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
		}
		else //bottom
		{
			banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
		}
		
		banner.LoadAd(createAdRequest()); //load the banner
		banner.Show();
	}
	
	
	public static void InitializeAdmobInterstitial()
	{
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(AMInterstitialLoc);
		
		// Load an interstitial ad
		interstitial.LoadAd(createAdRequest());
	}
	
	public static void ShowAdmobInterstitial()
	{
		interstitial.Show();
	}
	
	static AdRequest createAdRequest()
	{
		// Only Game2D marks requests as child-directed; Game3D and every other genre send a plain
		// request.
		if (GameGenreLoc.Equals("Game2D"))//2D Req
		{
			return new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();
		}
		else if(GameGenreLoc.Equals("Game3D"))//3D Req
		{
			return new AdRequest.Builder().Build();
		}
		else
		{
			return new AdRequest.Builder().Build();
		}
	}
	
	public static void VisibleAdmob()
	{
		banner.Show();
	}
	
	public static void HideAdmob()
	{
		banner.Hide();
	}

	#endregion
	
	#region "Unity Ad Handlers"
	
	public void InitializeUnityAds()
	{
		if (Advertisement.isSupported)
			Advertisement.Initialize (AndroidUnityIDLoc);
	}
	
	public static void ShowUnityAd()
	{
		// When no Unity ad is ready, the AdMob interstitial loaded at setup is shown instead.
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else
		{
			ShowAdmobInterstitial();
		}
	}
	#endregion
	#region "Chartboost Handler"
	private void InitializeChartboost()
	{
		// Caching at the default location at start lets ShowChartboost display an already loaded
		// interstitial.
		Chartboost.cacheInterstitial(CBLocation.Default);
	}
	
	public static void ShowChartboost()
	{
		Chartboost.showInterstitial(CBLocation.Default);
	}
	#endregion
	
	#region "Button Events"
	
	public static void RateUs() //Handles Rate Us Button
	{
		// Both store buttons do nothing while GameManager reports the exit dialog as open.
		if(!GameManager.Instance.b_ExitDialogEnable)
			Application.OpenURL("market://details?id="+GooglePackageLoc);
	}
	
	public static void LoadMoreFun() //Handles Loadmore Button
	{
		if(!GameManager.Instance.b_ExitDialogEnable)
		{
			// Each known account name opens its own store search; an unmatched name opens nothing.
			if(AccountNameLoc.Equals("KidsFunStudio"))
			{
				Application.OpenURL("market://search?q=pub:Sample Publisher A");
			}
			else if(AccountNameLoc.Equals("DorralorStudio"))
			{
				Application.OpenURL("market://search?q=pub:Sample Publisher B");
			}
			else if(AccountNameLoc.Equals("DoctorsFunStudio"))
			{
				Application.OpenURL("market://search?q=pub:Sample Publisher C");
			}
			else if(AccountNameLoc.Equals("LittleChampStudio"))
			{
				Application.OpenURL("market://search?q=pub:Sample Publisher D");
			}
			else if(AccountNameLoc.Equals("Top3DGamers"))
			{
				Application.OpenURL("market://search?q=pub:Sample Publisher E");
			}
			else if(AccountNameLoc.Equals("ExtremeLogics"))
			{
				Application.OpenURL("market://search?q=pub:Sample Publisher F");
			}
			else if(AccountNameLoc.Equals("RenbeBex"))
			{
				Application.OpenURL("market://search?q=pub:Sample Publisher G");
			}
		}
	}
	#endregion
}
