/*
 * Animates the main menu as a chain of iTween callbacks. The title scales in, then play_btn starts
 * the title and play button rocking and moves the play button. That move's arrival calls rate_btn,
 * which moves the rate button, and the rate button then bobs forever in rate_move. Start also
 * plays bg_sound only if it is not already playing.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour 
{
	void Start()
	{
		if (!GameObject.Find ("bg_sound").GetComponent<AudioSource> ().isPlaying) 
		{
			GameObject.Find ("bg_sound").GetComponent<AudioSource> ().Play ();
		}

		Screen.fullScreen = false;
		iTween.ScaleTo(GameObject.Find("title"),iTween.Hash("x", 1.0f, "y", 1.0f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutElastic,"oncomplete","play_btn", "oncompletetarget", this.gameObject)); 
	}

	void play_btn()
	{
		iTween.RotateTo(GameObject.Find("title"),iTween.Hash("z", 4.0f,"speed", 4.0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete","rotate_again", "oncompletetarget", this.gameObject));

		iTween.RotateTo(GameObject.Find("play"),iTween.Hash("z", 3.0f,"speed", 7.0f, "easetype", iTween.EaseType.linear, "oncomplete","rotate_again", "oncompletetarget", this.gameObject));
		iTween.MoveTo(GameObject.Find("play"),iTween.Hash("x", -2.48f, "y", -1.21f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutElastic,"oncomplete","rate_btn", "oncompletetarget", this.gameObject)); 
	}

	void rate_btn()
	{
		iTween.MoveTo(GameObject.Find("rate"),iTween.Hash("x", -1.07f, "y", -1.96f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutElastic,"oncomplete","rate_move", "oncompletetarget", this.gameObject)); 
		
	}

	void rate_move()
	{
		// Only y is given, so the rate button bobs between its current height and -1.89 in a
		// ping-pong loop.
		iTween.MoveTo(GameObject.Find("rate"),iTween.Hash("y", -1.89f, "time", 1.0f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong)); 
		
	}

	/// <summary>
	/// rotate_again and rotate_again_ hand off to each other through oncomplete, swinging play
	/// between z 3 and -3 and title between 4 and -4 with no end.
	/// </summary>
	void rotate_again()
	{
		iTween.RotateTo(GameObject.Find("play"),iTween.Hash("z", -3.0f,"speed", 7.0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete","rotate_again_", "oncompletetarget", this.gameObject));
		
		iTween.RotateTo(GameObject.Find("title"),iTween.Hash("z", -4.0f,"speed", 4.0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete","rotate_again_", "oncompletetarget", this.gameObject));
	}

	void rotate_again_()
	{
		iTween.RotateTo(GameObject.Find("play"),iTween.Hash("z", 3.0f,"speed", 7.0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete","rotate_again", "oncompletetarget", this.gameObject));
		
		iTween.RotateTo(GameObject.Find("title"),iTween.Hash("z", 4.0f,"speed", 4.0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete","rotate_again", "oncompletetarget", this.gameObject));
	}
	
	void play ()
	{
		Application.LoadLevel(1);
	}
	
	void rate ()
	{
		TsAdsManager.RateUs();
	}
	
	
	/// <summary>
	/// Re-applies landscape-left orientation on every frame.
	/// </summary>
	void Update () 
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
