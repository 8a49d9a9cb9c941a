/*
 * Plays a scripted two-pass roadside rescue driven by chained iTween callbacks and per-frame
 * position checks. GameManager.Instance.check_scene chooses the pass: false runs the car and truck
 * drive-in and tows the car, while true starts from the damaged scene and tows the truck. Tween
 * oncomplete names hand control from one method to the next. Meanwhile Update polls camera and
 * rescue-vehicle positions behind one-shot flags to stop motion, reparent the towed vehicle and
 * advance the sequence. The fwd button's TouchUp is switched to fwd_again partway, and next either
 * reloads build index 1 for the second pass or finishes the run.
 */
using UnityEngine;
using System.Collections;

public class scene1 : MonoBehaviour 
{
	float move_fwd;
	/// <summary>
	/// Set by rescue_in on the first pass; arms the check_1 lift stop in Update, which clears it
	/// again so the lift starts once.
	/// </summary>
	bool check;
	/// <summary>
	/// Set only in the second-pass Start; arms the check_2 truck lift stop in Update, which clears
	/// it so the lift starts once.
	/// </summary>
	bool check_truck;
	/// <summary>
	/// Guards for the check_3 and check_4 stops at camera x 67: false means that stop has not yet
	/// fired in this pass.
	/// </summary>
	bool check_cam;
	bool check_cam_again;
	/// <summary>
	/// Guards for the check_5 and check_6 drop-off stops; false until the towed vehicle has been
	/// released.
	/// </summary>
	bool rescue_check;
	bool rescue_check_again;
	/// <summary>
	/// Keeps next from running its finishing branch twice; reset in the second-pass Start and set
	/// when that branch runs.
	/// </summary>
	bool final_done;
	/// <summary>
	/// Hidden and disabled at each stop in Update so no forward press can start a move during a
	/// lift or drop-off; lift and stop_cam show and enable it again.
	/// </summary>
	public GameObject fwd_btn;

	/// <summary>
	/// Sets up one of the two passes from GameManager.Instance.check_scene. Both branches reset
	/// move_fwd to 1.0 and move_fwd_again to 0.4, the bases that fwd and fwd_again add to on each
	/// press.
	/// </summary>
	void Start () 
	{
		if (!GameManager.Instance.check_scene) 
		{
			// The forward button stays disabled until stop_tires runs after the rescue vehicle
			// arrives.
			GameObject.Find("fwd").GetComponent<tk2dButton>().enabled= false;
			check_cam = false;
			rescue_check = false;
			// The first pass arms the odd stops (camera at 26.8 and 67, vehicle at 76.1) and
			// disarms the even ones used by the truck pass. T1 to T3 stay false, so next reloads
			// instead of finishing.
			GameManager.Instance.check_1 = true;
			GameManager.Instance.check_3 = true;
			GameManager.Instance.check_5 = true;

			GameManager.Instance.check_2 = false;
			GameManager.Instance.check_4 = false;
			GameManager.Instance.check_6 = false;
			GameManager.Instance.T1 = false;
			GameManager.Instance.T2 = false;
			GameManager.Instance.T3 = false;
			GameManager.Instance.check_scene = false;

			GameManager.Instance.move_fwd = 1.0f;
			GameManager.Instance.move_fwd_again = 0.4f;
			// The car drives in over 6 seconds and its completion calls move_cam; its tires loop
			// 1440 degrees every 5 seconds until stop_car halts them.
			iTween.MoveTo(GameObject.Find("car"),iTween.Hash("x", 0.16f, "y", -1.25f, "islocal",true, "time", 6.0f, "easetype", iTween.EaseType.linear, "oncomplete","move_cam", "oncompletetarget", this.gameObject)); 
			iTween.RotateTo(GameObject.Find("front_tire"),iTween.Hash("z", -1440f, "islocal", true, "time", 5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
			iTween.RotateTo(GameObject.Find("back_tire"),iTween.Hash("z", -1440f,  "islocal", true, "time", 5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
			GameObject.Find("audio1").GetComponent<AudioSource>().Play();
			GameObject.Find("audio3").GetComponent<AudioSource>().Play();

		} 

		else
		{
			check_cam_again = false;
			rescue_check_again= false;
			GameManager.Instance.move_fwd = 1.0f;
			GameManager.Instance.move_fwd_again = 0.4f;
			// On the second pass the next button loads build index 3 instead of calling next.
			GameObject.Find("next").GetComponent<tk2dButton>().TouchUp = "new_next";
			// Even stops are armed for the truck tow. T1 to T3 start true, so when the check_6
			// drop-off calls next it takes the finishing branch.
			GameManager.Instance.check_1 = false;
			GameManager.Instance.check_3 = false;
			GameManager.Instance.check_5 = false;
			GameManager.Instance.check_2 = true;
			GameManager.Instance.check_4 = true;
			GameManager.Instance.check_6 = true;
			check_truck = true;
			GameManager.Instance.T1 = true;
			GameManager.Instance.T2 = true;
			GameManager.Instance.T3 = true;
			final_done = false;
			// The car is placed under scene1 at x 71.09 with its damaged sprite, and the truck at
			// x 12.18 with damaged sprites, so this pass opens on the aftermath.
			GameObject.Find("car").transform.parent = GameObject.Find("scene1").transform;
			GameObject.Find("car").transform.localPosition = new Vector3(71.09f,-1.25f);
			// Tires draw at order 3, in front of the car body at 2.
			GameObject.Find("car").GetComponent<tk2dSprite>().SortingOrder = 2;
			GameObject.Find("front_tire").GetComponent<tk2dSprite>().SortingOrder = 3;
			GameObject.Find("back_tire").GetComponent<tk2dSprite>().SortingOrder = 3;
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damaged_car"));
			Debug.Log("in start else...");
			GameObject.Find("truck").transform.localPosition = new Vector3(12.18f,0.1f);
			GameObject.Find("truck").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("truck").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damaged_truck"));
			GameObject.Find("front_tire_1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("truck").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damage_1"));
			GameObject.Find("front_tire_2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("truck").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damage_2"));
			GameObject.Find("back_tire_1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("truck").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damage_3"));
			GameObject.Find("back_tire_2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("truck").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damage_4"));
			GameObject.Find("back_tire_3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("truck").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damage_5")); 


			// The rescue vehicle drives in straight away here, skipping the first pass's rescue
			// button and camera pan; stop_tires then hands control to the forward button.
			iTween.MoveTo(GameObject.Find("rescue_vehicle"),iTween.Hash("x", -0.21f, "y", -0.76f, "islocal",true, "time", 4.0f, "easetype", iTween.EaseType.linear, "oncomplete","stop_tires", "oncompletetarget", this.gameObject)); 
			iTween.RotateTo(GameObject.Find("tire_1"),iTween.Hash("z", -1440f, "islocal", true, "time", 4, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
			iTween.RotateTo(GameObject.Find("tire_2"),iTween.Hash("z", -1440f,  "islocal", true, "time", 4, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		}
	}
			
	/// <summary>
	/// Runs once the car has stopped. The truck and the camera both move to local x 38.4 over 10
	/// seconds, so the view travels with the truck, and the camera's completion calls stop_car.
	/// Front truck tires loop every 8 seconds and back ones every 5.
	/// </summary>
	void move_cam()
	{
		iTween.MoveTo(GameObject.Find("truck"),iTween.Hash("x", 38.4f, "y", 0.1f, "islocal",true, "time", 10.0f, "easetype", iTween.EaseType.linear, "oncomplete","collide", "oncompletetarget", this.gameObject)); 
		iTween.RotateTo(GameObject.Find("front_tire_1"),iTween.Hash("z", -1440f, "islocal", true, "time", 8, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find("front_tire_2"),iTween.Hash("z", -1440f,  "islocal", true, "time", 8, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

		iTween.RotateTo(GameObject.Find("back_tire_1"),iTween.Hash("z", -1440f, "islocal", true, "time", 5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find("back_tire_2"),iTween.Hash("z", -1440f,  "islocal", true, "time", 5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find("back_tire_3"),iTween.Hash("z", -1440f, "islocal", true, "time", 5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x", 38.4f, "y", 0.0f, "islocal",true, "time", 10.0f, "easetype", iTween.EaseType.linear, "oncomplete","stop_car", "oncompletetarget", this.gameObject)); 
	}

	/// <summary>
	/// Halts the car's looping tire spins once the camera move ends.
	/// </summary>
	void stop_car()
	{
		iTween.Stop(GameObject.Find("front_tire"));
		iTween.Stop(GameObject.Find("back_tire"));
	}

	/// <summary>
	/// Public entry point; the rescue button reaction starts after a one-second delay.
	/// </summary>
	public void car_collide()
	{
		StartCoroutine(rescue_vehicles());
	}
	
	/// <summary>
	/// On the first pass the rescue button slides in with audio2 and then starts pulsing via
	/// scale_btn; on the second pass it only stops the button's tweens and audio2.
	/// </summary>
	IEnumerator rescue_vehicles()
	{
		yield return new WaitForSeconds(1.0f);
		if (!GameManager.Instance.check_scene) 
		{
			iTween.MoveTo(GameObject.Find("rescue_btn"),iTween.Hash("x", 23.95f, "y", -2.05f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete","scale_btn", "oncompletetarget", this.gameObject));
			GameObject.Find("audio2").GetComponent<AudioSource>().Play();
		}

		else 
		{
			iTween.Stop(GameObject.Find("rescue_btn"));
			GameObject.Find("audio2").GetComponent<AudioSource>().Stop();
		}
	}
	void scale_btn () 
	{
		// The pulse added here is removed again in rescue.
		GameObject.Find("rescue_btn").AddComponent<ScaleBtnEffect>();
	}
	/// <summary>
	/// Hides the rescue button by disabling it, making its sprite fully transparent, removing the
	/// pulse and stopping its tweens. On the first pass it also pans the camera back to x 0 over 5
	/// seconds and then calls rescue_in.
	/// </summary>
	void rescue()
 	{
		if (!GameManager.Instance.check_scene) 
		{
			GameObject.Find("rescue_btn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("rescue_btn").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.0f);
			Destroy (GameObject.Find("rescue_btn").GetComponent<ScaleBtnEffect>());
			iTween.Stop(GameObject.Find("rescue_btn"));
			
			iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x", 0.0f, "y", 0.0f, "islocal", true, "time", 5.0f, "easetype", iTween.EaseType.linear, "oncomplete","rescue_in", "oncompletetarget", this.gameObject));
		}

		else 
		{
			GameObject.Find("rescue_btn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("rescue_btn").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.0f);
			Destroy (GameObject.Find("rescue_btn").GetComponent<ScaleBtnEffect>());
			iTween.Stop(GameObject.Find("rescue_btn"));
		}
	}
	
	/// <summary>
	/// On the first pass it sets check to arm the check_1 lift stop, then drives the rescue vehicle
	/// to local (-0.21, -0.76) over 4 seconds with its tires spinning. The else branch first places
	/// it at x -8.61 so it drives in from that point.
	/// </summary>
	void rescue_in()
	{
		if (!GameManager.Instance.check_scene) 
		{
			check = true;
			iTween.MoveTo(GameObject.Find("rescue_vehicle"),iTween.Hash("x", -0.21f, "y", -0.76f, "islocal",true, "time", 4.0f, "easetype", iTween.EaseType.linear, "oncomplete","stop_tires", "oncompletetarget", this.gameObject)); 
			iTween.RotateTo(GameObject.Find("tire_1"),iTween.Hash("z", -1440f, "islocal", true, "time", 4, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
			iTween.RotateTo(GameObject.Find("tire_2"),iTween.Hash("z", -1440f,  "islocal", true, "time", 4, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		} 

		else 
		{
			GameObject.Find("rescue_vehicle").transform.localPosition = new Vector3(-8.61f,-0.76f);
			iTween.MoveTo(GameObject.Find("rescue_vehicle"),iTween.Hash("x", -0.21f, "y", -0.76f, "islocal",true, "time", 4.0f, "easetype", iTween.EaseType.linear, "oncomplete","stop_tires", "oncompletetarget", this.gameObject)); 
			iTween.RotateTo(GameObject.Find("tire_1"),iTween.Hash("z", -1440f, "islocal", true, "time", 4, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
			iTween.RotateTo(GameObject.Find("tire_2"),iTween.Hash("z", -1440f,  "islocal", true, "time", 4, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		}
	}

	/// <summary>
	/// After the vehicle arrives, both branches stop its tires and slide in an enabled forward
	/// button. They then parent the button and the rescue vehicle to tk2dCamera, so camera moves
	/// made by fwd carry both along.
	/// </summary>
	void stop_tires()
	{
		if (!GameManager.Instance.check_scene) 
		{
			iTween.Stop(GameObject.Find("tire_1"));
			iTween.Stop(GameObject.Find("tire_2"));

			GameObject.Find("fwd").GetComponent<tk2dButton>().enabled = true;
			iTween.MoveTo(GameObject.Find("fwd"),iTween.Hash("x", 2.76f, "y", -2.39f, "islocal", true, "delay", 0.1f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete","scale_fwd", "oncompletetarget", this.gameObject));

			GameObject.Find("fwd").transform.parent = GameObject.Find("tk2dCamera").transform;
			GameObject.Find("rescue_vehicle").transform.parent = GameObject.Find("tk2dCamera").transform;
		}

		else
		{
			iTween.Stop(GameObject.Find("tire_1"));
			iTween.Stop(GameObject.Find("tire_2"));

			GameObject.Find("fwd").GetComponent<tk2dButton>().enabled = true;
			iTween.MoveTo(GameObject.Find("fwd"),iTween.Hash("x", 2.76f, "y", -2.39f, "islocal", true, "delay", 0.1f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete","scale_fwd", "oncompletetarget", this.gameObject));

			GameObject.Find("fwd").transform.parent = GameObject.Find("tk2dCamera").transform;
			GameObject.Find("rescue_vehicle").transform.parent = GameObject.Find("tk2dCamera").transform;
		}
	}
	void scale_fwd () {
		GameObject.Find("fwd").AddComponent<ScaleBtnEffect>();
	}

	/// <summary>
	/// Each press advances the camera one unit past the last target. move_fwd starts at 1.0, so the
	/// first press targets local x 1.79 and the second 2.79. The rescue vehicle is a camera child
	/// at this point, so it moves too, and fwd_stop pauses the tires when the 0.5-second move ends.
	/// </summary>
	void fwd()
	{
		GameManager.Instance.move_fwd ++;
		iTween.Resume(GameObject.Find("tire_1"));
		iTween.Resume(GameObject.Find("tire_2"));
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x", -0.21f + GameManager.Instance.move_fwd, "y", 0.0f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete","fwd_stop", "oncompletetarget", this.gameObject));
		iTween.RotateTo(GameObject.Find("tire_1"),iTween.Hash("z", -1080f, "islocal", true, "time", 3, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find("tire_2"),iTween.Hash("z", -1080f,  "islocal", true, "time", 3, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}

	/// <summary>
	/// Pauses the tire loops so they turn only while a forward move runs; fwd resumes them.
	/// </summary>
	void fwd_stop()
	{
		if (!GameManager.Instance.check_scene) 
		{
			iTween.Pause(GameObject.Find("tire_1"));
			iTween.Pause(GameObject.Find("tire_2"));
		}

		else 
		{
			iTween.Pause(GameObject.Find("tire_1"));
			iTween.Pause(GameObject.Find("tire_2"));
		}
	}

	/// <summary>
	/// Runs one second after a lift stop in Update. It parents the car (first pass) or the truck
	/// (second pass) to the rescue vehicle so it is carried along, then shows and enables fwd_btn
	/// again.
	/// </summary>
	IEnumerator lift()
	{
		yield return new WaitForSeconds(1.0f);
		if (!GameManager.Instance.check_scene) 
		{	
			GameObject.Find("car").transform.parent = GameObject.Find("rescue_vehicle").transform;
			fwd_btn.GetComponent<tk2dButton>().enabled = true;
			fwd_btn.SetActive(true);
		} 
		
		else 
		{
			GameObject.Find("truck").transform.parent = GameObject.Find("rescue_vehicle").transform;
			fwd_btn.GetComponent<tk2dButton>().enabled = true;
			fwd_btn.SetActive(true);
		}
	}

	/// <summary>
	/// Runs one second after the x 67 stop. It returns the rescue vehicle to scene1 so camera moves
	/// no longer carry it, shows fwd_btn and switches the fwd button to call fwd_again, which moves
	/// the vehicle directly.
	/// </summary>
	IEnumerator stop_cam()
	{
		yield return new WaitForSeconds(1.0f);
		if (!GameManager.Instance.check_scene) 
		{	
			GameObject.Find("rescue_vehicle").transform.parent = GameObject.Find("scene1").transform;
			fwd_btn.GetComponent<tk2dButton>().enabled = true;
			fwd_btn.SetActive(true);
			GameObject.Find("fwd").GetComponent<tk2dButton>().TouchUp = "fwd_again";
		} 
		
		else 
		{
			GameObject.Find("rescue_vehicle").transform.parent = GameObject.Find("scene1").transform;
			fwd_btn.GetComponent<tk2dButton>().enabled = true;
			fwd_btn.SetActive(true);
			GameObject.Find("fwd").GetComponent<tk2dButton>().TouchUp = "fwd_again";
		}
	}
	/// <summary>
	/// Moves the vehicle itself by local x. The first pass targets 67.04 + move_fwd_again over 2
	/// seconds, so with move_fwd_again starting at 0.4 the first press targets 68.44. The second
	/// pass uses 73.34 and 5 seconds, so its first target is 74.74.
	/// </summary>
	void fwd_again()
	{
		GameManager.Instance.move_fwd_again ++;
		if (!GameManager.Instance.check_scene) 
		{
			iTween.Resume(GameObject.Find("tire_1"));
			iTween.Resume(GameObject.Find("tire_2"));
			// Resume undoes the pause left on the vehicle by fwd_stop_again before the new move is
			// queued.
			iTween.Resume(GameObject.Find("rescue_vehicle"));
			iTween.MoveTo(GameObject.Find("rescue_vehicle"),iTween.Hash("x", 67.04f + GameManager.Instance.move_fwd_again, "y", -0.76f, "islocal", true, "time", 2.0f, "easetype", iTween.EaseType.linear, "oncomplete","fwd_stop_again", "oncompletetarget", this.gameObject));

			iTween.RotateTo(GameObject.Find("tire_1"),iTween.Hash("z", -1000f, "islocal", true, "time", 2, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
			iTween.RotateTo(GameObject.Find("tire_2"),iTween.Hash("z", -1000f,  "islocal", true, "time", 2, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		} 

		else 
		{
			iTween.Resume(GameObject.Find("tire_1"));
			iTween.Resume(GameObject.Find("tire_2"));
			iTween.Resume(GameObject.Find("rescue_vehicle"));
			iTween.MoveTo(GameObject.Find("rescue_vehicle"),iTween.Hash("x", 73.34f + GameManager.Instance.move_fwd_again, "y", -0.76f, "islocal", true, "time", 5.0f, "easetype", iTween.EaseType.linear, "oncomplete","fwd_stop_again", "oncompletetarget", this.gameObject));

			iTween.RotateTo(GameObject.Find("tire_1"),iTween.Hash("z", -1000f, "islocal", true, "time", 2, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
			iTween.RotateTo(GameObject.Find("tire_2"),iTween.Hash("z", -1000f,  "islocal", true, "time", 2, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		}
	}

	/// <summary>
	/// Pauses the tires and the vehicle at the end of each move, so nothing keeps moving between
	/// presses.
	/// </summary>
	void fwd_stop_again()
	{
		if (!GameManager.Instance.check_scene) 
		{
			iTween.Pause(GameObject.Find("tire_1"));
			iTween.Pause(GameObject.Find("tire_2"));
			iTween.Pause(GameObject.Find("rescue_vehicle"));
		}

		else 
		{
			iTween.Pause(GameObject.Find("tire_1"));
			iTween.Pause(GameObject.Find("tire_2"));
			iTween.Pause(GameObject.Find("rescue_vehicle"));
		}
	}
		
	/// <summary>
	/// The finishing branch runs only when T1, T2 and T3 are all true and it has not run yet. That
	/// holds on the second pass, where Start sets them true and the check_6 drop-off calls this
	/// method. It clears check_scene and check_2, slides the next button in, triggers show_next and
	/// shows an ad. Otherwise, as on the first pass where the T flags stay false, it loads build
	/// index 1 and sets check_scene and check_2 for the truck pass.
	/// </summary>
	void next()
	{
		if (GameManager.Instance.T1 && GameManager.Instance.T2 && GameManager.Instance.T3 && !final_done) 
		{
			GameManager.Instance.check_scene = false;
			GameManager.Instance.check_2 = false;
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x", 70.06f, "y", -2.33f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete","show_next", "oncompletetarget", this.gameObject));
			final_done = true;
			Debug.Log(final_done);
			showad();
		} 

		else 
		{
			Application.LoadLevel(1);
			GameManager.Instance.check_scene = true;
			GameManager.Instance.check_2 = true;
		}
	}

	/// <summary>
	/// Plays the particle system and sound on end_scene; reached from both the first-pass drop-off
	/// and the finishing branch of next.
	/// </summary>
	void show_next()
	{
		GameObject.Find("end_scene").GetComponent<ParticleSystem>().Play();
		GameObject.Find("end_scene").GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Assigned as the next button's TouchUp in the second-pass Start.
	/// </summary>
	void new_next()
	{
		Application.LoadLevel(3);
	}
	
	/// <summary>
	/// Shows an AdMob interstitial through TsAdsManager; final_done limits next to one call per
	/// finish.
	/// </summary>
	public void showad()
	{
		TsAdsManager.ShowAdmobInterstitial();
	}

	
	/// <summary>
	/// Polls positions on every frame. Each block is gated by a GameManager flag and a local guard,
	/// and flips one or both when it fires, so each stop happens at most once per pass. The first
	/// pass uses check_1, 3 and 5, the second check_2, 4 and 6.
	/// </summary>
	void Update () 
	{
		if (GameManager.Instance.check_1) 
		{
			// check becomes true only in rescue_in, so the camera's earlier move_cam pan to 38.4,
			// which passes 26.8, cannot trigger this lift.
			if (GameObject.Find("tk2dCamera").transform.position.x >= 26.8f && check) 
			{
				iTween.Stop(GameObject.Find("rescue_vehicle"));
				iTween.Stop(GameObject.Find("tk2dCamera"));

				fwd_btn.SetActive(false);
				fwd_btn.GetComponent<tk2dButton>().enabled = false;
				StartCoroutine(lift());

				// Sorting order 4 puts the rescue vehicle in front for the lift.
				GameObject.Find("rescue_vehicle").GetComponent<tk2dSprite>().SortingOrder = 4;
				iTween.Pause(GameObject.Find("tire_1"));
				iTween.Pause(GameObject.Find("tire_2"));
				check = false;
				GameManager.Instance.check_1 = false;
			}
		}

		if (GameManager.Instance.check_2) 
		{
			// Truck lift stop at camera x 22.22, armed only on the second pass through
			// check_truck.
			if (GameObject.Find("tk2dCamera").transform.position.x >= 22.22f && check_truck) 
			{
				iTween.Stop(GameObject.Find("rescue_vehicle"));
				iTween.Stop(GameObject.Find("tk2dCamera"));
				
				fwd_btn.SetActive(false);
				fwd_btn.GetComponent<tk2dButton>().enabled = false;
				StartCoroutine(lift());
				
				GameObject.Find("rescue_vehicle").GetComponent<tk2dSprite>().SortingOrder = 4;
				iTween.Pause(GameObject.Find("tire_1"));
				iTween.Pause(GameObject.Find("tire_2"));
				check_truck = false;
				GameManager.Instance.check_2 = false;
				GameManager.Instance.T1 = true;
			}
		}

		if(GameManager.Instance.check_3)
		{
			// Past x 67 the camera stops and stop_cam detaches the vehicle; check_cam keeps this
			// from firing again.
			if (GameObject.Find("tk2dCamera").transform.position.x >= 67f && !check_cam) 
			{
				iTween.Stop(GameObject.Find("tk2dCamera"));
				
				fwd_btn.SetActive(false);
				fwd_btn.GetComponent<tk2dButton>().enabled = false;
				StartCoroutine(stop_cam());
				iTween.Pause(GameObject.Find("tire_1"));
				iTween.Pause(GameObject.Find("tire_2"));
				check_cam = true;
				GameManager.Instance.check_3 = false;
			}
		}

		if(GameManager.Instance.check_4)
		{
			if (GameObject.Find("tk2dCamera").transform.position.x >= 67f && !check_cam_again) 
			{
				iTween.Stop(GameObject.Find("tk2dCamera"));
				
				fwd_btn.SetActive(false);
				fwd_btn.GetComponent<tk2dButton>().enabled = false;
				StartCoroutine(stop_cam());
				
				iTween.Pause(GameObject.Find("tire_1"));
				iTween.Pause(GameObject.Find("tire_2"));
				check_cam_again = true;
				GameManager.Instance.check_4 = false;
				GameManager.Instance.T2 = true;
			}
		}

		if(GameManager.Instance.check_5)
		{
			// Drop-off for the car, checked on the vehicle's local x. The first-pass fwd_again
			// targets run 68.44, 69.44 and on, so the ninth press (76.44) is the first to reach
			// 76.1.
			if (GameObject.Find("rescue_vehicle").transform.localPosition.x >=76.1f && !rescue_check) 
			{
				fwd_btn.SetActive(false);
				fwd_btn.GetComponent<tk2dButton>().enabled = false;
				iTween.Stop(GameObject.Find("rescue_vehicle"));
				iTween.Stop(GameObject.Find("tire_1"));
				iTween.Stop(GameObject.Find("tire_2"));
				// The car goes back under scene1 before the vehicle jumps to x -8.33, so the car
				// stays at the drop-off point.
				GameObject.Find("car").transform.parent = GameObject.Find("scene1").transform;
				GameObject.Find("rescue_vehicle").transform.localPosition = new Vector3(-8.33f,-0.76f);
				iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x", 69.81f, "y", -2.19f, "islocal", true, "time", 2.0f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete","show_next", "oncompletetarget", this.gameObject));
				rescue_check = true;
				GameManager.Instance.check_5 = false;
			}
		}

		if(GameManager.Instance.check_6)
		{
			// Second-pass drop-off: the first fwd_again target, 74.74, already passes 73.34.
			// check_6 stays set, so rescue_check_again alone keeps this from firing again.
			if (GameObject.Find("rescue_vehicle").transform.localPosition.x >=73.34f && !rescue_check_again) 
			{
				fwd_btn.SetActive(false);
				fwd_btn.GetComponent<tk2dButton>().enabled = false;
				iTween.Stop(GameObject.Find("rescue_vehicle"));
				iTween.Stop(GameObject.Find("tire_1"));
				iTween.Stop(GameObject.Find("tire_2"));
				// After releasing the truck the vehicle rolls on to x 74.78, and that move's
				// completion calls next, which takes the finishing branch.
				GameObject.Find("truck").transform.parent = GameObject.Find("scene1").transform;
				iTween.MoveTo(GameObject.Find("rescue_vehicle"),iTween.Hash("x", 74.78f, "y", -0.76f, "islocal", true, "time", 2.0f, "easetype", iTween.EaseType.linear, "oncomplete","next", "oncompletetarget", this.gameObject));
	
				rescue_check_again = true;
				GameManager.Instance.T3 = true;
			}
		}
	}
}
