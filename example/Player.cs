/*
 * Plays the game from standard input: Main registers the levels and loads level 0, then hands each
 * line to Run until input ends or Engine.quit is set. Run turns each command into pointer or key
 * events for Engine and advances frames with Frames, which stops early once the game quits.
 * OnScreen maps world positions onto the fixed 960 by 640 screen around the main camera. Show
 * reads from Engine.Get, so it also finds inactive objects.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game at level 0 and plays it from commands, one a line: tap NAME, drag NAME TARGET,
/// back, wait SECONDS, show NAME. It ends at the end of input or when the game quits.
/// </summary>
public static class Player
{
	public static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Start ()
	{
		Levels.Register ();
		Engine.LoadLevel (0);
	}

	public static void Run (string line)
	{
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words [0]) {
		case "tap":
			GameObject button = Find (words, 1);
			if (button != null) {
				Engine.Press (button, OnScreen (button.transform.position));
				// This frame is needed because Frame sends OnMouseDown even when release is
				// already set, then clears the press, so without it OnMouseUp would never be sent.
				Frames (1);
				Engine.Release ();
				Frames (1);
			}
			break;
		case "drag":
			GameObject item = Find (words, 1), target = Find (words, 2);
			if (item != null && target != null) {
				Vector3 from = OnScreen (item.transform.position), to = OnScreen (target.transform.position);
				Engine.Press (item, from);
				Frames (1);
				// The pointer moves in five equal steps with a frame after each, so OnMouseDrag
				// sees every step; from x 100 to 600 it visits 200, 300, 400, 500 and 600.
				for (int step = 1; step <= 5; step++) {
					Engine.MovePointer (from + (to - from) * (step / 5f));
					Frames (1);
				}
				Engine.Release ();
				Frames (1);
			}
			break;
		case "back":
			Engine.HoldKey (KeyCode.Escape, true);
			Frames (1);
			Engine.HoldKey (KeyCode.Escape, false);
			break;
		case "wait":
			// Seconds become frames at the fixed step, so wait 1 with deltaTime 0.02 runs 50
			// frames; a missing or non-numeric argument throws.
			Frames ((int)Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) / Time.deltaTime));
			break;
		case "show":
			Show (words.Length > 1 ? words [1] : "");
			break;
		default:
			Console.WriteLine ("unknown command " + line);
			break;
		}
	}

	static void Frames (int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame ();
	}

	static GameObject Find (string[] words, int index)
	{
		string name = words.Length > index ? words [index] : "";
		// GameObject.Find skips inactive objects, so a hidden button or tool is reported not found
		// here.
		GameObject go = GameObject.Find (name);
		if (go == null)
			Console.WriteLine (name + " not found");
		return go;
	}

	/// <summary>
	/// Where a point of the world is on the screen: the reverse of Camera.ScreenToWorldPoint.
	/// </summary>
	static Vector3 OnScreen (Vector3 world)
	{
		Vector3 eye = Camera.main.transform.position;
		// A point 2 units right of the camera lands at x 2 × 100 + 480 = 680.
		return new Vector3 ((world.x - eye.x) * Camera.pixelsPerUnit + Camera.width / 2, (world.y - eye.y) * Camera.pixelsPerUnit + Camera.height / 2, 0);
	}

	static void Show (string name)
	{
		GameObject go = Engine.Get (name);
		if (go == null) {
			Console.WriteLine (name + " not found");
			return;
		}
		Transform t = go.transform;
		// This brings z into -180 to 180: 350 gives 350 - 360 = -10, and 170 stays 170.
		float z = t.eulerAngles.z - 360 * (float)Math.Round (t.eulerAngles.z / 360);
		string text = string.Format (CultureInfo.InvariantCulture, "{0} active {1} position {2} local {3} rotation {4:F2} scale {5}",
			name, go.activeInHierarchy, t.position, t.localPosition, z, t.localScale);
		tk2dSprite sprite = go.GetComponent<tk2dSprite> ();
		if (sprite != null)
			text += string.Format (CultureInfo.InvariantCulture, " sprite {0} alpha {1:F2}", sprite.CurrentSprite, sprite.color.a);
		tk2dButton button = go.GetComponent<tk2dButton> ();
		if (button != null)
			text += " button " + (button.enabled ? "on " : "off ") + button.TouchUp;
		AudioSource audio = go.GetComponent<AudioSource> ();
		if (audio != null)
			text += " audio " + (audio.isPlaying ? "playing" : "stopped");
		Console.WriteLine (text);
	}
}
