using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the example's levels with a player's commands and reads back what they print.
/// </summary>
static class Play
{
	/// <summary>
	/// A new run of the program: the state that lives as long as the app is cleared, then level 0 is
	/// loaded as Player.Main does.
	/// </summary>
	public static string Start ()
	{
		typeof(GameManager).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		TsAdsManager.FirstTimeFlag = false;
		Engine.quit = false;
		return Capture (Player.Start);
	}

	public static string Run (params string[] commands)
	{
		return Capture (() => {
			foreach (string command in commands)
				Player.Run (command);
		});
	}

	public static string Capture (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	static Match Shown (string name)
	{
		return Regex.Match (Run ("show " + name), @"position \(([-\d.]+), ([-\d.]+), [-\d.]+\).* rotation ([-\d.]+) scale \(([-\d.]+)");
	}

	public static float X (string name) { return Number (Shown (name), 1); }
	public static float Y (string name) { return Number (Shown (name), 2); }
	public static float Rotation (string name) { return Number (Shown (name), 3); }
	public static float Scale (string name) { return Number (Shown (name), 4); }

	public static float Alpha (string name)
	{
		return Number (Regex.Match (Run ("show " + name), @"alpha ([-\d.]+)"), 1);
	}

	static float Number (Match m, int group)
	{
		return float.Parse (m.Groups [group].Value, CultureInfo.InvariantCulture);
	}

	public static string[] Repeat (int times, params string[] commands)
	{
		List<string> all = new List<string> ();
		for (int i = 0; i < times; i++)
			all.AddRange (commands);
		return all.ToArray ();
	}

	// Level 1, car run, from the menu: the crash, then the rescue vehicle up to the lift.
	public static readonly string[] ToCrash = { "tap play", "wait 18" };
	public static readonly string[] ToLift = Join (new[] { "tap rescue_btn", "wait 10" }, Repeat (27, "tap fwd", "wait 0.6"), new[] { "wait 1.2" });
	public static readonly string[] CameraToEnd = Join (Repeat (40, "tap fwd", "wait 0.6"), new[] { "wait 1.2" });
	public static readonly string[] CarSetDown = Join (Repeat (9, "tap fwd", "wait 2.1"), new[] { "wait 2.1" });
	// Level 1, truck run: the vehicle drives in, then taps until the truck is set down.
	public static readonly string[] TruckRun = Join (new[] { "tap next", "wait 5" }, Repeat (23, "tap fwd", "wait 0.6"), new[] { "wait 1.2" },
		Repeat (45, "tap fwd", "wait 0.6"), new[] { "wait 1.2", "tap fwd", "wait 9" });
	// Level 3 in two halves.
	public static readonly string[] RearHalf = { "wait 5", "drag waste_1 basket", "drag waste_2 basket", "drag waste_3 basket", "wait 2.5",
		"drag surf truck", "wait 3", "drag sponge truck", "wait 1", "drag shower truck", "wait 1.5", "drag hammer crack_2", "wait 3",
		"drag hammer crack_1", "wait 3", "tap tire_3", "tap tire_4", "tap tire_5", "wait 3",
		"drag tire_7 slot_3", "drag tire_8 slot_4", "drag tire_6 slot_5", "wait 3" };
	public static readonly string[] FrontHalf = { "drag waste_4 basket", "drag waste_5 basket", "wait 2.5", "drag surf truck", "wait 3.2",
		"drag sponge truck", "wait 1", "drag shower truck", "wait 1.5", "drag hammer crack_4", "wait 3", "drag hammer crack_3", "wait 3",
		"tap tire_1", "tap tire_2", "wait 3", "drag tire_9 slot_1", "drag tire_10 slot_2", "wait 3" };

	public static string[] Join (params string[][] parts)
	{
		List<string> all = new List<string> ();
		foreach (string[] part in parts)
			all.AddRange (part);
		return all.ToArray ();
	}

	/// <summary>
	/// From the menu to level 3 the way a player gets there: both runs of level 1.
	/// </summary>
	public static string ToRepair ()
	{
		Start ();
		return Run (Join (ToCrash, ToLift, CameraToEnd, CarSetDown, TruckRun, new[] { "tap next", "wait 0.1" }));
	}
}
