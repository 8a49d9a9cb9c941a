using UnityEngine;

/// <summary>
/// Plain singleton, not a MonoBehaviour, so its flags live for the whole app run and are shared
/// across scenes.
/// </summary>
public class GameManager  {

	private static GameManager instance;
	
	private GameManager()
	{

	}

	public static GameManager Instance {
		get {
			if (instance == null)
			{
				// Created lazily on first access; no locking, so it assumes access from the Unity
				// main thread only.
				instance = new GameManager();
			}
				return instance;
		}
	}

	#region For Time

	public bool b_FirstTimeGame, b_IsFirstTime, b_ratingDialogShown, b_OneDirtDone, b_TwoDirtDone, b_ThreeDirtDone, b_FourDirtDone, b_FiveDirtDone, b_SixDirtDone, b_DirstCompleted, 
	b_SecondTyreDone, b_ThirdTyreDone, b_FirstTyreDone, b_AllTyreDone, b_SoapFirstPos, b_SoapCompleted, b_SoapUpdateStopper, b_WaterShowerDone, b_WaterShowerFirst, b_WaterCompleted,
	b_TowelDone, b_TowelCompleted, b_ShinerDone, b_ShinerCompleted,b_CrackFirstDone,b_CrackSecondDone,b_AllCrackDone,b_ExitDialogEnable,b_BtnEnabled;
	
	public int i_SelectedSticker,i_SelectedAddon,i_SelectedLight, i_SelectedSmiley, i_SelectedBg;
	public float f_StickerX, f_StickerY, f_SmileyX, f_SmileyY, f_AddonX, f_AddonY, f_SoapDummyValue, f_ShowerDummyValue;
	
	public bool isCarrotEnabled;
	public GameObject HandObject;
	
	public Vector3 v_LastPosition = Vector3.zero;
	
	public Vector3 v_CurrentPosition = Vector3.zero;
	
	#endregion

	public int i_TruckNo = 1, i_TruckColorNo = 3, i_SelectedCar = 1, i_SelectedColor = 1, i_SelectedTyre = 1;
	public string s_DialogObjectName = string.Empty;

	/// <summary>
	/// Scene flags; they are never reset here, so replaying a scene sees values left from before.
	/// </summary>
	public bool car_collide =false;

	public bool check_scene =false;
	public bool check_1 =false;
	public bool check_2 =false;
	public bool check_3 =false;
	public bool check_4 =false;
	public bool check_5 =false;
	public bool check_6 =false;
	public bool T1 =false;
	public bool T2 =false;
	public bool T3 =false;

	public bool check_first =false;	//after basket out base check
	public bool check_sec =false;	//after basket re-out base check

	public bool tire_check_1 =false; //two tire covered
	public bool tire_check_2 =false; // last tire covered
	public bool tire_check_3 =false; // ->
	public bool for_bottle_1 =false; // first bottle
	public bool for_bottle_2 =false; // double bottle

	public bool for_basket_1 =false; // for first basket condition
	public bool for_basket_2 =false; // for second basket condition

	public bool for_sponge_1 =false; // for first sponge use 
	public bool for_sponge_2 =false; // for second sponge add

	public bool for_shower_1 =false; // for first iteration 
	public bool for_shower_2 =false; // for second
	//sequence counter
	public int counter =0;
	public int re_count =0;
	
	public bool check_third=false; // for ending sequence
	public bool check_fourth =false; // for cut sponge image

	public bool tire_check_4 =false; // last second tire
	public bool tire_check_5 =false; // last second front

	/// <summary>
	/// Forward speeds used by scene movement; the default values are 1.0 and 0.4.
	/// </summary>
	public float move_fwd = 1.0f; // for forward speed
	public float move_fwd_again = 0.4f; // for forward speed
}
