/*
 * Runs a scripted car-cleaning and repair sequence in which each step's iTween animation names the
 * next method through its "oncomplete" string, with this GameObject as the callback target, so
 * control passes from tween to tween. Public methods start the next stage when called from outside
 * this class, and the hammer stages use coroutines that fade a crack sprite before moving on.
 * Progress is shared with other scripts through GameManager.Instance flags and the counter and
 * re_count values. Update polls those values and fires the tire-replacement, second-pass and
 * end-menu transitions. The first pass works around camera x 9.6 and the second around x 19.2.
 */
using UnityEngine;
using System.Collections;

public class scene2 : MonoBehaviour {
	/// <summary>
	/// One-shot guards for the four transitions in Update; each is set when its transition fires so
	/// the tweens are not issued again on later frames.
	/// </summary>
	bool all_new = false, count_tires = false, new_front_tires = false, front_tires_count = false;
	// Use this for initialization
	void Start () {
		// Start clears every GameManager flag and counter this scene reads, so progress from an
		// earlier run of the scene cannot trigger Update's transitions early.
		TsAdsManager.InitializeAdmobInterstitial();
		GameManager.Instance.check_first = false;
		GameManager.Instance.check_sec = false;
		GameManager.Instance.tire_check_1 = false;
		GameManager.Instance.tire_check_2 = false;
		GameManager.Instance.tire_check_3 = false;
		GameManager.Instance.for_basket_2 = false;
		GameManager.Instance.for_bottle_1 = false;
		GameManager.Instance.for_bottle_2 = false;
		GameManager.Instance.for_sponge_1 = false;
		GameManager.Instance.for_sponge_2 = false;
		GameManager.Instance.for_shower_1 = false;
		GameManager.Instance.for_shower_2 = false;
		GameManager.Instance.check_third = false;
		GameManager.Instance.check_fourth = false;
		GameManager.Instance.tire_check_4 = false;
		GameManager.Instance.tire_check_5 = false;
		// counter and re_count are compared with == in Update (3 and 2), so they must begin at
		// zero for those thresholds to be reached in step.
		GameManager.Instance.counter = 0;
		GameManager.Instance.re_count = 0;
		all_new = false;
		count_tires = false;
		new_front_tires = false;
		front_tires_count = false;
		// The five original tire buttons stay disabled until the hammer stages finish; tire_change
		// and front_tire_change enable them later.
		for(int i = 1; i <= 5; i++){
			GameObject.Find("tire_" + i).GetComponent<tk2dButton> ().enabled = false;
		}
		// The camera pans to x 19.2 over 1.5 s, and re_pos then brings it back to 9.6 over another
		// 1.5 s, so the basket appears about 3 s after the scene starts.
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 19.2f, "y", 0f, "islocal", true, "time", 1.5f, "easetype", iTween.EaseType.linear, "oncomplete", "re_pos", "oncompletetarget", this.gameObject));
	}
	void re_pos()
	{
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 9.6f, "y", 0f, "islocal", true, "time", 1.5f, "easetype", iTween.EaseType.linear, "oncomplete", "show_basket", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// easeInOutBounce moves the basket to (13.32, -2.5) over 1 s, and ad_scale runs when it
	/// arrives.
	/// </summary>
	void show_basket()
	{
		iTween.MoveTo (GameObject.Find ("basket"), iTween.Hash ("x", 13.32f, "y", -2.5f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "ad_scale", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// Each of waste_1..waste_3 gets both components, and for_basket_1 is set so the rest of the
	/// game knows the basket stage is live.
	/// </summary>
	void ad_scale()
	{
		for(int i = 1; i <= 3; i++){
			GameObject.Find ("waste_" + i).AddComponent <ScaleBtnEffect> ();
			GameObject.Find ("waste_" + i).AddComponent <s2_drag>();
			GameManager.Instance.for_basket_1 = true;
		}
	}
	/// <summary>
	/// The 1.9 s delay holds the basket in place before its 0.2 s drop to y -4.25; surf_in follows
	/// only after that drop.
	/// </summary>
	public void basket_out()
	{
		iTween.MoveTo (GameObject.Find ("basket"), iTween.Hash ("x", 13.32f, "y", -4.25f, "islocal", true, "delay", 1.9f, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "surf_in", "oncompletetarget", this.gameObject));
	}
	void surf_in()
	{
		iTween.MoveTo (GameObject.Find ("surf"), iTween.Hash ("x", 9.96f, "y", -2.08f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "ad_drag_surf", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// The bottle becomes draggable only after surf_in has put it at (9.96, -2.08), and
	/// for_bottle_1 opens the bottle stage.
	/// </summary>
	void ad_drag_surf() {
		GameObject.Find ("surf").AddComponent <s2_drag>();
		GameObject.Find ("surf").AddComponent <ScaleBtnEffect>();
		GameManager.Instance.for_bottle_1 = true;
	}
	/// <summary>
	/// Timeline from the call: the tilt to -54.33° runs from 0.5 to 0.8 s, and play_part then
	/// fires. The y squeeze to 0.91 starts at the same 0.5 s but lasts 2 s, ending at 2.5 s.
	/// </summary>
	public void rotate_it()
	{
		iTween.RotateTo(GameObject.Find("surf"), iTween.Hash ("z", -54.33f, "delay", 0.5f, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "play_part", "oncompletetarget", this.gameObject));
		iTween.ScaleTo (GameObject.Find ("surf"), iTween.Hash ("y", 0.91f, "delay", 0.5f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
	}
	/// <summary>
	/// surf_drop particles start when the tilt ends. The tilt back to 0° waits 1 s and takes 0.3 s,
	/// so bottle_out begins about 2.1 s after rotate_it, while the 2.5 s squeeze is still running.
	/// </summary>
	void play_part()
	{
		GameObject.Find ("surf_drop").GetComponent<ParticleSystem> ().Play ();
		iTween.RotateTo(GameObject.Find("surf"), iTween.Hash ("z", -0f, "islocal", true, "delay", 1f, "time", 0.3f, "easetype", iTween.EaseType.linear, "oncomplete", "bottle_out", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// (8.63, 4.91) is the off-screen spot used to park both the bottle and the sponge after use.
	/// </summary>
	void bottle_out()
	{
		iTween.MoveTo(GameObject.Find("surf"), iTween.Hash ("x", 8.63f, "y", 4.91f, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "sponge_in1", "oncompletetarget", this.gameObject));
	}
	void sponge_in1()
	{
		iTween.MoveTo (GameObject.Find ("sponge"), iTween.Hash ("x", 9.96f, "y", -2.85f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "ad_drag_sponge", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// for_sponge_1 is set only after the sponge has arrived and received its drag and scale
	/// components.
	/// </summary>
	void ad_drag_sponge() {
		GameObject.Find ("sponge").AddComponent <s2_drag>();
		GameObject.Find ("sponge").AddComponent <ScaleBtnEffect>();
		GameManager.Instance.for_sponge_1 = true;
	}
	public void sponge_out()
	{
		iTween.MoveTo(GameObject.Find("sponge"), iTween.Hash ("x", 8.63f, "y", 4.91f, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "shower_in", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// stars1 plays its particles and sound as the shower drops in over 0.5 s; ad_drag_shower then
	/// enables dragging.
	/// </summary>
	void shower_in()
	{
		GameObject.Find ("stars1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("stars1").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("x", 13.41f, "y", -1.75f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "ad_drag_shower", "oncompletetarget", this.gameObject));
	}
	void ad_drag_shower()
	{
		GameObject.Find ("shower").AddComponent <s2_drag>();
		GameObject.Find ("shower").AddComponent <ScaleBtnEffect>();
		GameManager.Instance.for_shower_1 = true;
	}
	/// <summary>
	/// The shower leaves downward to y -7.31, and hammer_in follows when that move completes.
	/// </summary>
	public void shower_out()
	{
		GameObject.Find ("stars2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("stars2").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("x", 13.41f, "y", -7.31f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "hammer_in", "oncompletetarget", this.gameObject));
	}
	void hammer_in()
	{
		iTween.MoveTo (GameObject.Find ("hammer"), iTween.Hash ("x", 11.91f, "y", -2.77f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "drag_hammer", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// check_first enables the first dent; hammering and shot_1 clear it after crack_2 has faded.
	/// </summary>
	void drag_hammer()
	{
		GameObject.Find ("audio3").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hammer").AddComponent<s2_drag>();
		GameObject.Find ("hammer").AddComponent <ScaleBtnEffect>();
		GameManager.Instance.check_first = true;
	}
	public void hammering()
	{
		// Called when the first dent is hit; shot_1 fades crack_2 and then hands the hammer back for
		// the second dent.
		StartCoroutine(shot_1());
	}
	/// <summary>
	/// Runs when shot_1's return tween ends, and check_sec opens the second dent on crack_1.
	/// </summary>
	void drag_hammer_again()
	{
		GameObject.Find ("hammer").AddComponent<s2_drag>();
		GameObject.Find ("hammer").AddComponent <ScaleBtnEffect>();
		GameManager.Instance.check_sec = true;
	}
	public void hammering2()
	{
		StartCoroutine(shot_2());
	}
	/// <summary>
	/// After a 0.5 s pause, crack_2's alpha drops by 0.05 every 0.05 s. From an alpha of 1 that
	/// takes about 20 steps, roughly 1 s, and the loop ends once the alpha is at or below zero.
	/// </summary>
	IEnumerator shot_1()
	{
		yield return new WaitForSeconds (0.5f);
		while(GameObject.Find("crack_2").GetComponent<tk2dSprite> ().color.a > 0){
			GameObject.Find ("crack_2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("crack_2").GetComponent<tk2dSprite> ().color.a) - 0.05f);
			yield return new WaitForSeconds (0.05f);
		}
		// Clearing check_first here, after the fade, rather than at the hit keeps the first dent
		// flag set for the whole fade.
		GameManager.Instance.check_first = false;
		// The hammer's rotation and scale are restored and its running tweens stopped before the
		// return MoveTo, so no earlier tween keeps acting on it while it bounces back.
		GameObject.Find ("hammer").transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
		iTween.Stop (GameObject.Find ("hammer"));
		GameObject.Find ("hammer").transform.localScale = new Vector3 (1f, 1f, 1f); 		
		iTween.MoveTo (GameObject.Find ("hammer"), iTween.Hash ("x", 11.91f, "y", -2.77f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "drag_hammer_again", "oncompletetarget", this.gameObject));
		// audio5 is stopped only after the fade, so it keeps playing for the length of the crack
		// fade.
		GameObject.Find ("audio5").GetComponent<AudioSource> ().Stop ();
	}
	/// <summary>
	/// Same fade as shot_1, but on crack_1. At the end the hammer is parked at (12.64, -5.81)
	/// instead of coming back, and the return tween hands control to tire_change.
	/// </summary>
	IEnumerator shot_2()
	{
		yield return new WaitForSeconds (0.5f);
		while(GameObject.Find("crack_1").GetComponent<tk2dSprite> ().color.a > 0){
			GameObject.Find ("crack_1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("crack_1").GetComponent<tk2dSprite> ().color.a) - 0.05f);
			yield return new WaitForSeconds (0.05f);
		}
		GameManager.Instance.check_sec = false;
		GameObject.Find ("hammer").transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
		iTween.Stop (GameObject.Find ("hammer"));
		iTween.MoveTo (GameObject.Find ("hammer"), iTween.Hash ("x", 12.64f, "y", -5.81f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "tire_change", "oncompletetarget", this.gameObject));
		// stars3's burst and sound mark the end of the first car's bodywork.
		GameObject.Find ("stars3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("stars3").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("audio5").GetComponent<AudioSource> ().Stop ();
	}
	/// <summary>
	/// Only the back tires tire_3..tire_5 are enabled here. The pingPong scale between 0.95 and the
	/// current scale loops until stop_1..stop_3 stop that tire's tweens.
	/// </summary>
	void tire_change()
	{

		for(int i = 3; i <= 5; i++){
			GameObject.Find ("tire_" + i).GetComponent<tk2dButton> ().enabled = true;
			iTween.ScaleTo (GameObject.Find ("tire_" + i), iTween.Hash ("x", 0.95f, "y", 0.95f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
		}
	}
	/// <summary>
	/// tire3, tire4 and tire5 have no callers in this class. Each first disables its own button so
	/// the tire cannot be launched twice, then sends it to (-13.77, -1).
	/// </summary>
	void tire3()
	{
		GameObject.Find("tire_3").GetComponent<tk2dButton> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("tire_3"), iTween.Hash ("x", -13.77f, "y", -1f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "stop_1", "oncompletetarget", this.gameObject));
		// 1080° is three full turns in the same 1 s as the move, so the tire rolls away as it
		// travels.
		iTween.RotateTo (GameObject.Find ("tire_3"), iTween.Hash ("z", 1080, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
	}
	/// <summary>
	/// iTween.Stop ends every tween on tire_3, including the looping pulse from tire_change, and
	/// tire_check_1 then counts toward Update's first tire condition.
	/// </summary>
	void stop_1()
	{
		iTween.Stop (GameObject.Find ("tire_3"));
		GameManager.Instance.tire_check_1 = true;
	}
	void tire4()
	{
		GameObject.Find("tire_4").GetComponent<tk2dButton> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("tire_4"), iTween.Hash ("x", -13.77f, "y", -1f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "stop_2", "oncompletetarget", this.gameObject));
		iTween.RotateTo (GameObject.Find ("tire_4"), iTween.Hash ("z", 1080, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));

	}
	void stop_2()
	{
		iTween.Stop (GameObject.Find ("tire_4"));
		GameManager.Instance.tire_check_2 = true;
	}
	void tire5()
	{
		GameObject.Find("tire_5").GetComponent<tk2dButton> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("tire_5"), iTween.Hash ("x", -13.77f, "y", -1f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "stop_3", "oncompletetarget", this.gameObject));
		iTween.RotateTo (GameObject.Find ("tire_5"), iTween.Hash ("z", 1080, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));

	}
	void stop_3()
	{
		iTween.Stop (GameObject.Find ("tire_5"));
		GameManager.Instance.tire_check_3 = true;
	}
	/// <summary>
	/// Runs when tire_6's tween completes, at 1.1 s (0.1 s delay + 1 s). tire_7 arrives at 1.2 s,
	/// so tire_7 gets its components while it is still moving.
	/// </summary>
	void ad_drag_tires()
	{	
		for (int i = 6; i <= 8; i++){
			GameObject.Find ("tire_" + i).AddComponent <s2_drag>();
			GameObject.Find ("tire_" + i).AddComponent <ScaleBtnEffect>();
		}
	}
	/// <summary>
	/// This is the oncomplete of Update's second camera pan to x 19.2, and it starts the second
	/// car's stages with a 0.2 s delay.
	/// </summary>
	void move_basket_in_again()
	{
		iTween.MoveTo (GameObject.Find ("basket"), iTween.Hash ("x", 15.97f, "y", -1.75f, "islocal", true, "delay", 0.2f, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "scale_waste", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// waste_4 and waste_5 become draggable, and for_basket_2 opens the second basket stage.
	/// </summary>
	void scale_waste()
	{
		for(int i = 4; i <= 5; i++){
			GameObject.Find ("waste_" + i).AddComponent <ScaleBtnEffect> ();
			GameObject.Find ("waste_" + i).AddComponent <s2_drag>();
			GameManager.Instance.for_basket_2 = true;
		}
	}
	/// <summary>
	/// This has the same 1.9 s hold and drop as basket_out, but it continues into bottle_in, the
	/// second-pass chain.
	/// </summary>
	public void basket_out_again()
	{
		iTween.MoveTo (GameObject.Find ("basket"), iTween.Hash ("x", 13.32f, "y", -4.25f, "islocal", true, "delay", 1.9f, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "bottle_in", "oncompletetarget", this.gameObject));
	}
	void bottle_in()
	{
		iTween.MoveTo (GameObject.Find ("surf"), iTween.Hash ("x", 17.36f, "y", -2.08f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "scale_bottle", "oncompletetarget", this.gameObject));
	}
	void scale_bottle()
	{
		GameObject.Find ("surf").AddComponent <ScaleBtnEffect> ();
		GameObject.Find ("surf").AddComponent <s2_drag>();
		GameManager.Instance.for_bottle_2 = true;
	}
	/// <summary>
	/// This repeats rotate_it's timing, with the same 0.5 s delay, -54.33° tilt and 2 s squeeze,
	/// but it continues into play_part_again.
	/// </summary>
	public void rotate_bottle()
	{
		iTween.RotateTo(GameObject.Find("surf"), iTween.Hash ("z", -54.33f, "delay", 0.5f, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "play_part_again", "oncompletetarget", this.gameObject));
		iTween.ScaleTo (GameObject.Find ("surf"), iTween.Hash ("y", 0.91f, "delay", 0.5f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
	}
	void play_part_again()
	{
		GameObject.Find ("surf_drop").GetComponent<ParticleSystem> ().Play ();
		iTween.RotateTo(GameObject.Find("surf"), iTween.Hash ("z", -0f, "islocal", true, "delay", 1f, "time", 0.3f, "easetype", iTween.EaseType.linear, "oncomplete", "bottle_out_again", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// The bottle is parked at (15.77, -4.51) instead of off-screen, and sponge_in_again follows.
	/// </summary>
	void bottle_out_again()
	{
		iTween.MoveTo (GameObject.Find ("surf"), iTween.Hash ("x", 15.77f, "y", -4.51f, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "sponge_in_again", "oncompletetarget", this.gameObject));
	}
	void sponge_in_again()
	{
		iTween.MoveTo (GameObject.Find ("sponge"), iTween.Hash ("x", 16.43f, "y", -2.4f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "ad_drag_sponge_again", "oncompletetarget", this.gameObject));
	}
	void ad_drag_sponge_again()
	{
		// The sponge's scale is reset to 1 before it is made draggable again, so whatever scale it
		// had from the first pass does not carry over.
		GameObject.Find ("sponge").transform.localScale = new Vector3 (1f, 1f, 1f);
		GameObject.Find ("sponge").AddComponent <s2_drag>();
		GameObject.Find ("sponge").AddComponent <ScaleBtnEffect>();
		GameManager.Instance.for_sponge_2 = true;
	}
	public void sponge_out_again()
	{
		iTween.MoveTo(GameObject.Find("sponge"), iTween.Hash ("x", 8.63f, "y", 4.91f, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "shower_in_again", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// stars1 is moved to (16.61, 0.35) before playing; with two arguments the Vector3 has z = 0.
	/// This places the effect over the second car instead of where it first played.
	/// </summary>
	void shower_in_again()
	{
		GameObject.Find ("stars1").transform.localPosition = new Vector3 (16.61f, 0.35f);
		GameObject.Find ("stars1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("stars1").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("x", 21.44f, "y", -1.04f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "ad_drag_shower_again", "oncompletetarget", this.gameObject));
	}
	void ad_drag_shower_again()
	{
		GameObject.Find ("shower").AddComponent <s2_drag>();
		GameObject.Find ("shower").AddComponent <ScaleBtnEffect>();
		GameManager.Instance.for_shower_2 = true;
	}
	public void shower_out_again()
	{
		iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("x", 21.44f, "y", -7.48f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "hammer_in_again", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// As in shower_in_again, stars2 is moved to the second car, at (17.25, 0.35), before its
	/// effect plays.
	/// </summary>
	void hammer_in_again()
	{
		GameObject.Find ("stars2").transform.localPosition = new Vector3 (17.25f, 0.35f);
		GameObject.Find ("stars2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("stars2").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("hammer"), iTween.Hash ("x", 20.05f, "y", -2.91f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "drag_hammer_2", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// check_third enables the first dent of the second pass, on crack_4.
	/// </summary>
	void drag_hammer_2()
	{
		GameObject.Find ("audio3").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hammer").AddComponent<s2_drag>();
		GameObject.Find ("hammer").AddComponent <ScaleBtnEffect>();
		GameManager.Instance.check_third = true;
	}
	public void re_hammering_1()
	{
		StartCoroutine(re_shot_1());
	}
	/// <summary>
	/// Same fade as shot_1, applied to crack_4. The hammer returns to (19.44, -2.74) and
	/// drag_hammer_3 then opens the last dent.
	/// </summary>
	IEnumerator re_shot_1()
	{
		yield return new WaitForSeconds (0.5f);
		while(GameObject.Find("crack_4").GetComponent<tk2dSprite> ().color.a > 0){
			GameObject.Find ("crack_4").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("crack_4").GetComponent<tk2dSprite> ().color.a) - 0.05f);
			yield return new WaitForSeconds (0.05f);
		}
		GameManager.Instance.check_third = false;
		GameObject.Find ("hammer").transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
		iTween.Stop (GameObject.Find ("hammer"));
		GameObject.Find ("hammer").transform.localScale = new Vector3 (1f, 1f, 1f); 		
		iTween.MoveTo (GameObject.Find ("hammer"), iTween.Hash ("x", 19.44f, "y", -2.74f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "drag_hammer_3", "oncompletetarget", this.gameObject));
		GameObject.Find ("audio5").GetComponent<AudioSource> ().Stop ();
	}
	/// <summary>
	/// check_fourth enables the crack_3 dent, and re_hammering_2 starts that dent's fade.
	/// </summary>
	void drag_hammer_3()
	{
		GameObject.Find ("hammer").AddComponent<s2_drag>();
		GameObject.Find ("hammer").AddComponent <ScaleBtnEffect>();
		GameManager.Instance.check_fourth = true;
	}
	public void re_hammering_2()
	{
		StartCoroutine(re_shot_2());
	}
	/// <summary>
	/// After crack_3 fades, the hammer is parked low at (19.44, -6.15), and front_tire_change runs
	/// when it arrives.
	/// </summary>
	IEnumerator re_shot_2()
	{
		yield return new WaitForSeconds (0.5f);
		while(GameObject.Find("crack_3").GetComponent<tk2dSprite> ().color.a > 0){
			GameObject.Find ("crack_3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, (GameObject.Find ("crack_3").GetComponent<tk2dSprite> ().color.a) - 0.05f);
			yield return new WaitForSeconds (0.05f);
		}
		GameManager.Instance.check_fourth = false;
		GameObject.Find ("hammer").transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
		iTween.Stop (GameObject.Find ("hammer"));
		GameObject.Find ("hammer").transform.localScale = new Vector3 (1f, 1f, 1f); 		
		iTween.MoveTo (GameObject.Find ("hammer"), iTween.Hash ("x", 19.44f, "y", -6.15f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "front_tire_change", "oncompletetarget", this.gameObject));
		// stars3 is moved to the second car at (17.25, 0.35) before it plays, like stars1 and
		// stars2 in this pass.
		GameObject.Find ("stars3").transform.localPosition = new Vector3 (17.25f, 0.35f);
		GameObject.Find ("stars3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("stars3").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("audio5").GetComponent<AudioSource> ().Stop ();
	}
	/// <summary>
	/// Only the front tires tire_1 and tire_2 are enabled here, with the same looping pulse that
	/// stop_4 and stop_5 end.
	/// </summary>
	void front_tire_change()
	{
		for(int i = 1; i <= 2; i++){
			GameObject.Find ("tire_" + i).GetComponent<tk2dButton> ().enabled = true;
			iTween.ScaleTo (GameObject.Find ("tire_" + i), iTween.Hash ("x", 0.95f, "y", 0.95f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong));
		}
	}
	/// <summary>
	/// tire1 and tire2 repeat tire3's launch for the front tires; their stop callbacks set
	/// tire_check_4 and tire_check_5.
	/// </summary>
	void tire1()
	{
		GameObject.Find("tire_1").GetComponent<tk2dButton> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("tire_1"), iTween.Hash ("x", -13.77f, "y", -1f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "stop_4", "oncompletetarget", this.gameObject));
		iTween.RotateTo (GameObject.Find ("tire_1"), iTween.Hash ("z", 1080, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
	}
	void stop_4()
	{
		iTween.Stop (GameObject.Find ("tire_1"));
		GameManager.Instance.tire_check_4 = true;
	}
	void tire2()
	{
		GameObject.Find("tire_2").GetComponent<tk2dButton> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("tire_2"), iTween.Hash ("x", -13.77f, "y", -1f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "stop_5", "oncompletetarget", this.gameObject));
		iTween.RotateTo (GameObject.Find ("tire_2"), iTween.Hash ("z", 1080, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));

	}
	void stop_5()
	{
		iTween.Stop (GameObject.Find ("tire_2"));
		GameManager.Instance.tire_check_5 = true;
	}
	/// <summary>
	/// Runs when tire_9's tween completes, at 1.1 s, while tire_10 (0.2 s delay) is still moving
	/// until 1.2 s.
	/// </summary>
	void ad_drag_tires_again()
	{
		for (int i = 9; i <= 10; i++){
			GameObject.Find ("tire_" + i).AddComponent <s2_drag>();
			GameObject.Find ("tire_" + i).AddComponent <ScaleBtnEffect>();
		}

	}
	void show_next()
	{

	}
	/// <summary>
	/// home and replay load scenes by build index, 0 and 1, so they depend on the order of scenes
	/// in the build settings.
	/// </summary>
	void home()
	{
		Application.LoadLevel (0);
	}
	void rate()
	{
		TsAdsManager.RateUs ();
	}
	void replay()
	{
		Application.LoadLevel (1);
	}
	// Update is called once per frame
	void Update () {

		// When the three back-tire flags are set, tire_6..tire_8 slide in with staggered delays of
		// 0.1, 0.2 and 0.1 s, and only tire_6's tween names a completion callback.
		if (GameManager.Instance.tire_check_1 && GameManager.Instance.tire_check_2 && GameManager.Instance.tire_check_3 && all_new == false ) {
			iTween.MoveTo (GameObject.Find ("tire_6"), iTween.Hash ("x", 11.97f, "y", -2.51f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "ad_drag_tires", "oncompletetarget", this.gameObject));
			iTween.MoveTo (GameObject.Find ("tire_7"), iTween.Hash ("x", 8.11f, "y", -2.51f, "islocal", true, "delay", 0.2f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce));
			iTween.MoveTo (GameObject.Find ("tire_8"), iTween.Hash ("x", 9.93f, "y", -2.51f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce));
			all_new = true;

		}
		// Once counter is exactly 3, the camera pans over 2 s to x 19.2, which starts the second
		// car's sequence; a value that skips past 3 would not trigger it.
		if (GameManager.Instance.counter == 3 && count_tires == false) {
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 19.2f, "y", 0f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "move_basket_in_again", "oncompletetarget", this.gameObject));
			count_tires = true;
		}
		// When both front-tire flags are set, tire_9 and tire_10 slide in, and ad_drag_tires_again
		// runs only from tire_9's completion.
		if (GameManager.Instance.tire_check_4 && GameManager.Instance.tire_check_5 && new_front_tires == false) {
			iTween.MoveTo (GameObject.Find ("tire_9"), iTween.Hash ("x", 20.26f, "y", -2.55f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "ad_drag_tires_again", "oncompletetarget", this.gameObject));
			iTween.MoveTo (GameObject.Find ("tire_10"), iTween.Hash ("x", 18.58f, "y", -2.55f, "islocal", true, "delay", 0.2f, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce));
			new_front_tires = true;
		}
		// When re_count equals 2, the home, rate and replay buttons bounce into the column at x
		// 22.98. The end_scene effect and sound play, and the ad manager is asked to show an ad,
		// all at most once because of front_tires_count.
		if (GameManager.Instance.re_count == 2 && front_tires_count == false) {
			iTween.MoveTo (GameObject.Find ("home"), iTween.Hash ("x", 22.98f, "y", +0.63f, "delay", 0.1f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "show_next", "oncompletetarget", this.gameObject));
			iTween.MoveTo (GameObject.Find ("rate"), iTween.Hash ("x", 22.98f, "y", -0.91f, "delay", 0.2f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "show_next", "oncompletetarget", this.gameObject));
			iTween.MoveTo (GameObject.Find ("replay"), iTween.Hash ("x", 22.98f, "y", -2.32f, "delay", 0.1f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "show_next", "oncompletetarget", this.gameObject));
			GameObject.Find ("end_scene").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("end_scene").GetComponent<AudioSource> ().Play ();
			TsAdsManager.ShowChartboost ();
			front_tires_count = true;
		}

	}
}
