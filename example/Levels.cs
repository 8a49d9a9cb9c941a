using UnityEngine;

/// <summary>
/// The levels as the engine would load them: every object that the scripts look up, with the
/// components they get, placed to fit the numbers in the scripts. Objects are blank placeholders.
/// </summary>
public static class Levels
{
	public static void Register ()
	{
		Engine.Register (0, Menu);
		Engine.Register (1, Rescue);
		Engine.Register (3, Repair);
	}

	static GameObject Make (string name, float x, float y, GameObject parent = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static GameObject MainCamera ()
	{
		GameObject cam = Make ("tk2dCamera", 0, 0);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		return cam;
	}

	static tk2dSprite Sprite (GameObject go, tk2dSpriteCollectionData collection, string sprite)
	{
		tk2dSprite s = go.AddComponent<tk2dSprite> ();
		s.Collection = collection;
		s.SetSprite (collection.GetSpriteIdByName (sprite));
		return s;
	}

	static GameObject Button (GameObject go, string touchUp, GameObject target)
	{
		tk2dButton button = go.AddComponent<tk2dButton> ();
		button.TouchUp = touchUp;
		button.targetObject = target;
		return go;
	}

	/// <summary>
	/// A trigger box of the given size; a Rigidbody makes it meet boxes that have none.
	/// </summary>
	static GameObject Box (GameObject go, float width, float height, bool body)
	{
		go.AddComponent<BoxCollider> ().size = new Vector3 (width, height, 1);
		if (body)
			go.AddComponent<Rigidbody> ();
		return go;
	}

	static GameObject Sound (GameObject go)
	{
		go.AddComponent<AudioSource> ();
		return go;
	}

	static GameObject Effect (string name, float x, float y)
	{
		GameObject go = Sound (Make (name, x, y));
		go.AddComponent<ParticleSystem> ();
		return go;
	}

	static void Menu ()
	{
		MainCamera ();
		GameObject menu = Make ("mainmenu", 0, 0);
		Sound (Make ("bg_sound", 0, 0));
		Make ("title", 0, 1.5f).transform.localScale = new Vector3 (0.1f, 0.1f, 1);
		Button (Make ("play", -2.48f, 4.5f), "play", menu);
		Button (Make ("rate", -1.07f, -4.5f), "rate", menu);
		Make ("sun", 3.5f, 2.3f).AddComponent<LoopRotate> ();
		Make ("wheel", 3.5f, -2.2f).AddComponent<Rotation> ();
		Make ("cloud", 4, 2.8f).AddComponent<ScrollScript> ();
		Make ("hand", -3.9f, -1.21f).AddComponent<LeftArrowEffect> ();
		GameObject dialog = Make ("ExitDialog", 10, 0);
		Button (Make ("BtnYes", -1.2f, -1, dialog), "BtnYes", dialog);
		Button (Make ("BtnNo", 0, -1, dialog), "BtnNo", dialog);
		Button (Make ("BtnRate", 1.2f, -1, dialog), "BtnRate", dialog);
		dialog.AddComponent<ExitDialog> ();
		TsAdsManager ads = Make ("TsAdsManager", 0, 0).AddComponent<TsAdsManager> ();
		ads.BannerPosition = AMPosition.Bottom;
		ads.GameAccount = AccountName.KidsFunStudio;
		ads.GameGenre = GameType.Game2D;
		ads.PSBannerID = "banner-id";
		ads.PSInterstitialID = "interstitial-id";
		ads.PSUnityID = "unity-game-id";
		ads.GooglePackage = "com.example.towtruck";
		menu.AddComponent<mainmenu> ();
	}

	/// <summary>
	/// Level 1. The car rides as a child of the camera, so the truck, which starts 7 units behind and
	/// reaches x 38.4 with the camera, catches it when the camera is near x 25.6: the rescue button at
	/// 23.95 is in view, and the rescue vehicle reaches the car as the camera passes 26.8.
	/// </summary>
	static void Rescue ()
	{
		GameObject scene = Make ("scene1", 0, 0);
		GameObject cam = MainCamera ();
		tk2dSpriteCollectionData cars = new tk2dSpriteCollectionData ("car", "damaged_car", "tyre");
		tk2dSpriteCollectionData trucks = new tk2dSpriteCollectionData ("truck", "damaged_truck", "damage_1", "damage_2", "damage_3", "damage_4", "damage_5", "tyre");
		GameObject car = Box (Make ("car", -4, -1.25f, cam), 2, 1, false);
		Sprite (car, cars, "car");
		Sprite (Make ("front_tire", 0.6f, -0.4f, car), cars, "tyre");
		Sprite (Make ("back_tire", -0.6f, -0.4f, car), cars, "tyre");
		GameObject truck = Box (Make ("truck", -7.02f, 0.1f, scene), 3, 2, true);
		Sprite (truck, trucks, "truck");
		string[] tyres = { "front_tire_1", "front_tire_2", "back_tire_1", "back_tire_2", "back_tire_3" };
		for (int i = 0; i < tyres.Length; i++)
			Sprite (Make (tyres [i], 1.2f - 0.6f * i, -0.9f, truck), trucks, "tyre");
		truck.AddComponent<CollisionScript> ();
		GameObject rescue = Button (Make ("rescue_btn", 23.95f, 4, scene), "rescue", scene);
		Sprite (rescue, cars, "car");
		GameObject vehicle = Make ("rescue_vehicle", -8.5f, -0.76f, scene);
		Sprite (vehicle, trucks, "truck");
		Make ("tire_1", 0.8f, -0.5f, vehicle);
		Make ("tire_2", -0.8f, -0.5f, vehicle);
		GameObject fwd = Button (Make ("fwd", 2.76f, -4.5f, scene), "fwd", scene);
		Button (Make ("next", 69.81f, -4.5f, scene), "next", scene);
		Sound (Make ("audio1", 0, 0));
		Sound (Make ("audio2", 0, 0));
		Sound (Make ("audio3", 0, 0));
		Effect ("end_scene", 70, 0);
		GameObject road = Make ("road", 0, -2.5f);
		road.AddComponent<Renderer> ().sharedMaterial = new Material ();
		road.AddComponent<bgScrollling> ().speed = 0.5f;
		Effect ("collision", 0, 0).AddComponent<Renderer> ();
		Effect ("partical1", 0, 0).AddComponent<Renderer> ();
		scene.AddComponent<scene1> ().fwd_btn = fwd;
	}

	/// <summary>
	/// Level 3. The camera stops at x 9.6 (rear half of the truck) and 19.2 (front half). The tools
	/// wait off screen where scene2 sends them out; a wheel slot lies where its tyre sat; the "truck"
	/// target is a box over the bodywork, above every resting place.
	/// </summary>
	static void Repair ()
	{
		GameObject scene = Make ("scene2", 0, 0);
		MainCamera ();
		tk2dSpriteCollectionData blank = new tk2dSpriteCollectionData ("blank");
		Box (Make ("truck", 14.4f, 1, scene), 16, 1, false);
		float[] cracks = { 7.5f, 11, 21.5f, 18 };
		for (int i = 0; i < cracks.Length; i++)
			Sprite (Box (Make ("crack_" + (i + 1), cracks [i], 0, scene), 0.8f, 0.8f, false), blank, "blank");
		GameObject basket = Box (Make ("basket", 13.32f, -4.25f, scene), 1.5f, 1.2f, false);
		Make ("basket_front", 0, 0, basket);
		basket.AddComponent<s2_collision> ();
		Sprite (Make ("Arrow", 13.32f, -0.9f, scene), blank, "blank").gameObject.AddComponent<DownArrowEffect> ();
		float[,] waste = { { 6, -2.6f }, { 7.2f, -1.9f }, { 5.4f, -1.6f }, { 22.5f, -2.9f }, { 17.2f, -3 } };
		for (int i = 0; i < 5; i++) {
			GameObject item = Box (Make ("waste_" + (i + 1), waste [i, 0], waste [i, 1], scene), 0.5f, 0.5f, true);
			item.tag = i < 3 ? "pick" : "pick1";
			Sprite (item, blank, "blank");
		}
		Box (Make ("surf", 8.63f, 4.91f, scene), 0.8f, 0.8f, true);
		Box (Make ("sponge", 8.63f, 6, scene), 0.8f, 0.8f, true);
		Box (Make ("shower", 13.41f, -7.31f, scene), 0.8f, 0.8f, true);
		Box (Make ("hammer", 12.64f, -5.81f, scene), 0.8f, 0.8f, true);
		float[] wheels = { 20.3f, 18.6f, 8.1f, 9.9f, 11.9f };
		for (int i = 0; i < wheels.Length; i++) {
			Button (Make ("tire_" + (i + 1), wheels [i], -1, scene), "tire" + (i + 1), scene);
			Box (Make ("slot_" + (i + 1), wheels [i], -1, scene), 0.8f, 0.8f, false);
		}
		float[] spares = { 11.97f, 8.11f, 9.93f, 20.26f, 18.58f };
		for (int i = 0; i < spares.Length; i++)
			Box (Make ("tire_" + (i + 6), spares [i], -4.5f, scene), 0.8f, 0.8f, true);
		Make ("surf_drop", 10, 0).AddComponent<ParticleSystem> ();
		Effect ("stars", 13.32f, -0.93f);
		Effect ("stars1", 9.6f, 0.35f);
		Effect ("stars2", 9.6f, 0.35f);
		Effect ("stars3", 9.6f, 0.35f);
		Effect ("end_scene", 19.2f, 0);
		Sound (Make ("audio3", 0, 0));
		Sound (Make ("audio5", 0, 0));
		Button (Make ("home", 22.98f, 5, scene), "home", scene);
		Button (Make ("rate", 22.98f, 5, scene), "rate", scene);
		Button (Make ("replay", 22.98f, 5, scene), "replay", scene);
		scene.AddComponent<scene2> ();
	}
}
