using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: the branches that a plain play does not take.
/// </summary>
public class RuleTests
{
	[Fact]
	public void AdsFollowTheInspectorValues ()
	{
		Play.Start ();
		TsAdsManager ads = Engine.Get ("TsAdsManager").GetComponent<TsAdsManager> ();
		ads.BannerPosition = AMPosition.Top;
		ads.GameGenre = GameType.Game3D;
		ads.GameAccount = AccountName.RenbeBex;
		ads.PSUnityID = "";
		string setup = Play.Run ("wait 0.1");
		Assert.Contains ("admob banner banner-id SmartBanner at Top", setup);
		Assert.Contains ("admob interstitial interstitial-id load, child-directed False", setup);
		Assert.Contains ("admob interstitial interstitial-id show", Play.Capture (TsAdsManager.ShowUnityAd));
		Assert.Contains ("open URL market://search?q=pub:Sample Publisher G", Play.Capture (TsAdsManager.LoadMoreFun));
	}

	[Fact]
	public void TheHammerMendsOnlyTheDentOfItsStage ()
	{
		Play.ToRepair ();
		Play.Run ("wait 5", "drag waste_1 basket", "drag waste_2 basket", "drag waste_3 basket", "wait 2.5",
			"drag surf truck", "wait 3", "drag sponge truck", "wait 1", "drag shower truck", "wait 1.5", "drag hammer crack_1", "wait 3");
		Assert.Equal (1f, Play.Alpha ("crack_1"));
		Assert.Equal (7.5f, Play.X ("hammer"));
		Play.Run ("drag hammer crack_2", "wait 3");
		Assert.True (Play.Alpha ("crack_2") <= 0);
		Assert.Equal (1f, Play.Alpha ("crack_1"));
	}

	[Fact]
	public void AFilledWheelSlotTakesNoSecondTyre ()
	{
		Play.ToRepair ();
		Play.Run (System.Array.FindAll (Play.RearHalf, c => !c.StartsWith ("drag tire")));
		Play.Run ("drag tire_7 slot_3", "drag tire_8 slot_3");
		Assert.Equal (1, GameManager.Instance.counter);
		Play.Run ("drag tire_8 slot_4");
		Assert.Equal (2, GameManager.Instance.counter);
		Assert.Equal (9.9f, Play.X ("tire_8"));
	}
}
