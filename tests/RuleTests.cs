/*
 * Each test follows the JobTests routes through Play but stops or turns off them to reach a branch
 * that a plain play skips, then checks printed text, positions, alpha or GameManager state. Routes
 * are cut with ranges at the step a test wants to change.
 */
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
		// The inspector fields are changed after Start but before the first 0.1 step, and that
		// step's output shows the setup reading them.
		TsAdsManager ads = Engine.Get ("TsAdsManager").GetComponent<TsAdsManager> ();
		ads.BannerPosition = AMPosition.Top;
		ads.GameGenre = GameType.Game3D;
		ads.GameAccount = AccountName.RenbeBex;
		ads.PSUnityID = "";
		string setup = Play.Run ("wait 0.1");
		Assert.Contains ("admob banner banner-id SmartBanner at Top", setup);
		Assert.Contains ("admob interstitial interstitial-id load, child-directed False", setup);
		// With these values ShowUnityAd shows the AdMob interstitial.
		Assert.Contains ("admob interstitial interstitial-id show", Play.Capture (TsAdsManager.ShowUnityAd));
		Assert.Contains ("open URL market://search?q=pub:Sample Publisher G", Play.Capture (TsAdsManager.LoadMoreFun));
	}

	[Fact]
	public void TheHammerMendsOnlyTheDentOfItsStage ()
	{
		Play.ToRepair ();
		// This is the start of RearHalf with the two dents taken in the other order.
		Play.Run ("wait 5", "drag waste_1 basket", "drag waste_2 basket", "drag waste_3 basket", "wait 2.5",
			"drag surf truck", "wait 3", "drag sponge truck", "wait 1", "drag shower truck", "wait 1.5", "drag hammer crack_1", "wait 3");
		// During crack_2's stage the hammer leaves crack_1 untouched and ends at x 7.5.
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
		// Runs RearHalf up to, but not including, the first tyre drag.
		Play.Run (Play.RearHalf [..System.Array.IndexOf (Play.RearHalf, "drag tire_7 slot_3")]);
		// A second tyre on slot_3 does not raise the counter, while slot_4 takes it.
		Play.Run ("drag tire_7 slot_3", "drag tire_8 slot_3");
		Assert.Equal (1, GameManager.Instance.counter);
		Play.Run ("drag tire_8 slot_4");
		Assert.Equal (2, GameManager.Instance.counter);
		Assert.Equal (9.9f, Play.X ("tire_8"));
	}

	[Fact]
	public void TheSecondDentClearsItsOwnFlagSoTheHammerIgnoresItAfterwards ()
	{
		Play.ToRepair ();
		Play.Run (Play.RearHalf);
		// Stops the front half just before its first hammer drag, then tries the hammer on
		// crack_1, which is already mended.
		Play.Run (Play.FrontHalf [..System.Array.IndexOf (Play.FrontHalf, "drag hammer crack_4")]);
		Play.Run ("drag hammer crack_1", "wait 3");
		Assert.Equal (7.5f, Play.X ("hammer"));
		Play.Run ("drag hammer crack_4", "wait 3");
		Assert.True (Play.Alpha ("crack_4") <= 0);
	}

	[Fact]
	public void AReplayTowsTheCarWithNineTapsAgain ()
	{
		Play.ToRepair ();
		Assert.Contains ("loaded level 1", Play.Run (Play.Join (Play.RearHalf, Play.FrontHalf, new[] { "tap replay" })));
		Play.Run (Play.Join (new[] { "wait 18" }, Play.ToLift, Play.CameraToEnd, new[] { "tap fwd", "wait 4" }));
		// After a replay, one fwd tap and 4 move the vehicle 1.4 past 67.04 while next stays
		// hidden.
		Assert.Equal (67.04f + 1.4f, Play.X ("rescue_vehicle"), 2);
		Assert.True (Play.Y ("next") < -4, "next waits for the drop");
	}

	[Fact]
	public void TheExitDialogsRateHidesItAndOpensTheStorePage ()
	{
		Play.Start ();
		Play.Run ("wait 1", "back", "wait 0.5");
		// BtnRate both slides the dialog back to x 10 and opens the store page.
		Assert.Contains ("open URL market://details?id=com.example.towtruck", Play.Run ("tap BtnRate", "wait 0.5"));
		Assert.Equal (10f, Play.X ("ExitDialog"));
	}

	[Fact]
	public void ThePlayButtonKeepsSwingingAfterItsFirstTurns ()
	{
		Play.Start ();
		// After the first 4, another 3 of 0.1 steps must still see play go below -2 and above 2.
		Play.Run ("wait 4");
		float low = 0, high = 0;
		for (int i = 0; i < 30; i++) {
			Play.Run ("wait 0.1");
			low = System.Math.Min (low, Play.Rotation ("play"));
			high = System.Math.Max (high, Play.Rotation ("play"));
		}
		Assert.True (low < -2 && high > 2, "play swings both ways");
	}
}
