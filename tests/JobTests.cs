/*
 * Each test drives the game through Play: it starts a fresh run with Play.Start or Play.ToRepair,
 * feeds a player's commands (wait, tap, drag, back, show) and checks the printed text or the
 * position, rotation, scale and alpha that Play parses from show. The asserted values depend on
 * the total waited before them, so changing a wait shifts every later check. Static state such as
 * GameManager.Instance, TsAdsManager.FirstTimeFlag and Engine.quit carries over between commands
 * and is reset by Play.Start, which is why each test begins with it or with ToRepair.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, each from the example's layout, played with a player's commands.
/// </summary>
public class JobTests
{
	[Fact]
	public void MenuStartsMusicScalesTitleInThenDropsPlayAndRateAndSwings ()
	{
		Play.Start ();
		Assert.Contains ("audio playing", Play.Run ("wait 0.1", "show bg_sound"));
		// Index 0 holds the lowest and index 1 the highest rotation seen; both start at 0, so a
		// swing must pass below and above zero to meet the checks at the end.
		float[] title = { 0, 0 }, play = { 0, 0 };
		// Advances tenths steps of 0.1 each and samples both rotations after every step, so watch
		// (11) covers 1.1 of waiting.
		System.Action<int> watch = tenths => {
			for (int i = 0; i < tenths; i++) {
				Play.Run ("wait 0.1");
				title [0] = System.Math.Min (title [0], Play.Rotation ("title"));
				title [1] = System.Math.Max (title [1], Play.Rotation ("title"));
				play [0] = System.Math.Min (play [0], Play.Rotation ("play"));
				play [1] = System.Math.Max (play [1], Play.Rotation ("play"));
			}
		};
		// With the first 0.1 wait this is 1.2 in all: the title has scaled in while play is still
		// above 4.
		watch (11);
		Assert.Equal (1f, Play.Scale ("title"));
		Assert.True (Play.Y ("play") > 4, "play waits for the title");
		// At 2.2 play has landed at -1.21 and rate has not yet started to drop.
		watch (10);
		Assert.Equal (-1.21f, Play.Y ("play"));
		Assert.True (Play.Y ("rate") < -4, "rate waits for play");
		// At 3.3 rate is within its landing range; the minimum and maximum over all 3.2 of
		// sampling show both swings.
		watch (11);
		Assert.InRange (Play.Y ("rate"), -1.97f, -1.88f);
		Assert.True (title [0] < -3 && title [1] > 3, "the title swings both ways");
		Assert.True (play [0] < -2 && play [1] > 2, "play swings both ways");
	}

	[Fact]
	public void MenuPlayLoadsTheRescueAndRateOpensTheStorePageUnlessTheExitDialogShows ()
	{
		Play.Start ();
		// After 3 the rate button opens the store page; after back, which shows the exit dialog,
		// the same tap opens nothing.
		Assert.Contains ("open URL market://details?id=com.example.towtruck", Play.Run ("wait 3", "tap rate"));
		Assert.DoesNotContain ("open URL", Play.Run ("back", "tap rate"));
		Assert.Contains ("loaded level 1", Play.Run ("tap play"));
		Assert.Contains ("scene1 active True", Play.Run ("show scene1"));
	}

	[Fact]
	public void BackSlidesTheExitDialogInNoHidesItYesQuits ()
	{
		Play.Start ();
		// The dialog waits at x 10; back plus 0.5 slides it to 0, and BtnNo slides it back and
		// clears the flag.
		Assert.Equal (10f, Play.X ("ExitDialog"));
		Play.Run ("wait 1", "back", "wait 0.5");
		Assert.Equal (0f, Play.X ("ExitDialog"));
		Play.Run ("tap BtnNo", "wait 0.5");
		Assert.Equal (10f, Play.X ("ExitDialog"));
		Assert.False (GameManager.Instance.b_ExitDialogEnable);
		// Back has to show the dialog again before BtnYes, which prints quit and sets Engine.quit.
		Assert.Contains ("quit", Play.Run ("back", "wait 0.5", "tap BtnYes"));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void AdsAreSetUpOnceAtTheMenuAndTheStaticHelpersReachThem ()
	{
		// The text of loading level 0 is joined with one 0.1 step, so the checks cover what the
		// menu prints in its first frame.
		string setup = Play.Start () + Play.Run ("wait 0.1");
		Assert.Contains ("admob banner banner-id SmartBanner at Bottom", setup);
		Assert.Contains ("admob banner banner-id load, child-directed True", setup);
		Assert.Contains ("admob banner banner-id show", setup);
		Assert.Contains ("admob interstitial interstitial-id load, child-directed True", setup);
		Assert.Contains ("unity ads initialize unity-game-id", setup);
		Assert.Contains ("chartboost cache interstitial Default", setup);
		// Reloading the menu without Play.Start prints no banner setup, which shows the setup runs
		// once per run.
		Engine.LoadLevel (0);
		Assert.DoesNotContain ("admob banner", Play.Run ("wait 0.5"));
		// The static helpers are called directly through Play.Capture, outside any command.
		Assert.Contains ("unity ads show", Play.Run ("wait 0.1") + Play.Capture (TsAdsManager.ShowUnityAd));
		Assert.Contains ("admob banner banner-id hide", Play.Capture (TsAdsManager.HideAdmob));
		Assert.Contains ("admob banner banner-id show", Play.Capture (TsAdsManager.VisibleAdmob));
		Assert.Contains ("open URL market://search?q=pub:Sample Publisher A", Play.Capture (TsAdsManager.LoadMoreFun));
		// Once back has opened the exit dialog, LoadMoreFun opens nothing.
		Play.Run ("back");
		Assert.DoesNotContain ("open URL", Play.Capture (TsAdsManager.LoadMoreFun));
	}

	[Fact]
	public void CarRunCrashRescueLiftTowAndNextLoadsTheTruckRun ()
	{
		Play.Start ();
		// Three after play the car is already past x -4.
		Play.Run ("tap play", "wait 3");
		Assert.True (Play.X ("car") > -4, "the car drives");
		// This makes 18 in all, as in Play.ToCrash: the crash has swapped in the damaged sprites
		// and brought up the rescue button.
		Play.Run ("wait 15");
		Assert.Contains ("sprite damaged_car", Play.Run ("show car"));
		Assert.Contains ("sprite damaged_truck", Play.Run ("show truck"));
		Assert.Contains ("sprite damage_3 alpha 1.00", Play.Run ("show back_tire_1"));
		Assert.Contains ("alpha 0.00", Play.Run ("show front_tire"));
		Assert.Equal (-2.05f, Play.Y ("rescue_btn"));
		Assert.InRange (Play.X ("rescue_btn") - Play.X ("tk2dCamera"), -4.8f, 4.8f);
		float crash = Play.X ("tk2dCamera");
		// Before rescue is tapped, fwd must not move the camera.
		Play.Run ("tap fwd", "wait 1");
		Assert.Equal (crash, Play.X ("tk2dCamera"));
		Play.Run (Play.ToLift);
		Assert.InRange (Play.X ("tk2dCamera"), 26.8f, 27.5f);
		float car = Play.X ("car");
		Play.Run (Play.CameraToEnd);
		Assert.InRange (Play.X ("tk2dCamera"), 67f, 67.5f);
		Assert.True (Play.X ("car") > car + 40, "the car is carried");
		Assert.Contains ("button on fwd_again", Play.Run ("show fwd"));
		// Eight rounds of fwd and 2.1 leave next hidden below -4; the ninth tap and 4.2 bring it
		// to -2.19, the nine taps of Play.CarSetDown.
		Play.Run (Play.Repeat (8, "tap fwd", "wait 2.1"));
		Assert.True (Play.Y ("next") < -4, "eight taps are not enough");
		Play.Run ("tap fwd", "wait 4.2");
		Assert.Equal (-2.19f, Play.Y ("next"));
		Assert.Contains ("audio playing", Play.Run ("show end_scene"));
		// Once the end shows, the car stays put for a further 1.
		car = Play.X ("car");
		Play.Run ("wait 1");
		Assert.Equal (car, Play.X ("car"));
		// Next reloads level 1, which now starts as the truck run with the damaged truck at x
		// 12.18.
		Assert.Contains ("loaded level 1", Play.Run ("tap next"));
		Play.Run ("wait 0.1");
		Assert.Equal (12.18f, Play.X ("truck"));
		Assert.Contains ("sprite damaged_truck", Play.Run ("show truck"));
	}

	[Fact]
	public void TruckRunTowsTheTruckShowsTheEndAndTheInterstitialThenNextLoadsTheRepair ()
	{
		Play.Start ();
		// This follows ToRepair's route up to the truck run and stops once the vehicle has driven
		// in for 5.
		Play.Run (Play.Join (Play.ToCrash, Play.ToLift, Play.CameraToEnd, Play.CarSetDown, new[] { "tap next", "wait 5" }));
		Assert.Equal (-0.21f, Play.X ("rescue_vehicle"));
		Assert.Equal (71.09f, Play.X ("car"));
		// The 23 and 45 taps with their 1.2 waits split Play.TruckRun so the truck's x can be read
		// before it is carried.
		Play.Run (Play.Repeat (23, "tap fwd", "wait 0.6"));
		Play.Run ("wait 1.2");
		float truck = Play.X ("truck");
		Play.Run (Play.Repeat (45, "tap fwd", "wait 0.6"));
		Assert.True (Play.X ("truck") > truck + 40, "the truck is carried");
		// The last tap and 9 end the run: the interstitial shows, the vehicle stops at 74.78 and
		// next comes to -2.33.
		string end = Play.Run ("wait 1.2", "tap fwd", "wait 9");
		Assert.Contains ("admob interstitial interstitial-id show", end);
		Assert.Equal (74.78f, Play.X ("rescue_vehicle"));
		Assert.Equal (-2.33f, Play.Y ("next"));
		Assert.Contains ("audio playing", Play.Run ("show end_scene"));
		Assert.Contains ("loaded level 3", Play.Run ("tap next"));
	}

	[Fact]
	public void RepairCleansMendsAndChangesTyresOnBothHalvesThenOffersHomeRateAndReplay ()
	{
		Play.ToRepair ();
		Play.Run (Play.RearHalf);
		// The rear half empties three waste pieces into the basket, mends crack_2 then crack_1 and
		// fits tire_6 to tire_8.
		Assert.Equal (4, GameObject.Find ("basket").transform.childCount);
		Assert.True (Play.Alpha ("crack_2") <= 0 && Play.Alpha ("crack_1") <= 0, "both dents are mended");
		Assert.Equal (-13.77f, Play.X ("tire_4"));
		Assert.Equal (9.9f, Play.X ("tire_8"));
		Assert.Equal (19.2f, Play.X ("tk2dCamera"));
		// The front half's output holds the Chartboost interstitial shown at the end.
		string end = Play.Run (Play.FrontHalf);
		Assert.Equal (6, GameObject.Find ("basket").transform.childCount);
		Assert.True (Play.Alpha ("crack_4") <= 0 && Play.Alpha ("crack_3") <= 0, "both dents are mended");
		Assert.Equal (-13.77f, Play.X ("tire_2"));
		Assert.Equal (18.6f, Play.X ("tire_10"));
		Assert.Contains ("chartboost show interstitial Default", end);
		Assert.Contains ("audio playing", Play.Run ("show end_scene"));
		Assert.Equal (0.63f, Play.Y ("home"));
		Assert.Equal (-0.91f, Play.Y ("rate"));
		Assert.Equal (-2.32f, Play.Y ("replay"));
		Assert.Contains ("open URL market://details?id=com.example.towtruck", Play.Run ("tap rate"));
		// Replay goes back to level 1; a second ToRepair then checks that home, at the end of
		// level 3, loads level 0.
		Assert.Contains ("loaded level 1", Play.Run ("tap replay"));
		Play.ToRepair ();
		Assert.Contains ("loaded level 0", Play.Run (Play.Join (Play.RearHalf, Play.FrontHalf, new[] { "tap home" })));
	}

	[Fact]
	public void EffectsRun ()
	{
		Play.Start ();
		// Start values are read before 0.5 passes: cloud moves left 1.5 and hand right 0.2, both
		// checked to two decimal places.
		float sun = Play.Rotation ("sun"), wheel = Play.Rotation ("wheel"), cloud = Play.X ("cloud"), hand = Play.X ("hand");
		Play.Run ("wait 0.5");
		Assert.NotEqual (sun, Play.Rotation ("sun"));
		Assert.NotEqual (wheel, Play.Rotation ("wheel"));
		Assert.Equal (cloud - 1.5f, Play.X ("cloud"), 2);
		Assert.Equal (hand + 0.2f, Play.X ("hand"), 2);
		Play.Run ("tap play", "wait 1");
		// The road's shared material is kept, so after loading level 3 the same object can be
		// checked for an offset back at 0.
		Material road = GameObject.Find ("road").GetComponent<Renderer> ().sharedMaterial;
		Assert.NotEqual (0f, road.GetTextureOffset ("_MainTex").x);
		Assert.True (GameObject.Find ("collision").GetComponent<ParticleSystem> ().isPlaying);
		Assert.Equal (50, GameObject.Find ("partical1").GetComponent<Renderer> ().sortingOrder);
		// At 18.5 after play the rescue button pulses: its scale changes over 0.2 and stays
		// between 0.9 and 1.2.
		Play.Run ("wait 17.5");
		float pulse = Play.Scale ("rescue_btn");
		Play.Run ("wait 0.2");
		Assert.NotEqual (pulse, Play.Scale ("rescue_btn"));
		Assert.InRange (Play.Scale ("rescue_btn"), 0.9f, 1.2f);
		Engine.LoadLevel (3);
		Assert.Equal (0f, road.GetTextureOffset ("_MainTex").x);
		// In level 3 the arrow moves down 0.2 in 0.5.
		float arrow = Play.Y ("Arrow");
		Play.Run ("wait 0.5");
		Assert.Equal (arrow - 0.2f, Play.Y ("Arrow"), 2);
	}

	[Fact]
	public void DragMovesItsObjectWithThePointerAndRaisesItsEvents ()
	{
		Play.Start ();
		// A Drag is added to a new object named token; dragging it to title leaves it at (0, 1.5)
		// with one down, five move and one up event.
		Drag token = new GameObject ("token").AddComponent<Drag> ();
		int down = 0, move = 0, up = 0;
		token.ActionDownEvent += () => down++;
		token.ActionMoveEvent += () => move++;
		token.ActionUpEvent += () => up++;
		// Cursor.visible is set false first, so the check can see the drag turn it back on.
		Cursor.visible = false;
		Play.Run ("drag token title");
		Assert.Equal (0f, Play.X ("token"));
		Assert.Equal (1.5f, Play.Y ("token"));
		Assert.Equal (new[] { 1, 5, 1 }, new[] { down, move, up });
		Assert.True (Cursor.visible);
	}
}
