using UnityEngine;

/// <summary>
/// Level 3's drag and drop: Drag moves the object with the pointer, and when it reaches its target
/// while the GameManager flag of that stage is set, the tool is handed over to scene2. scene2 adds a
/// new s2_drag and ScaleBtnEffect for the next stage, so both are removed here.
/// </summary>
public class s2_drag : Drag
{
	void OnTriggerEnter(Collider other)
	{
		scene2 scene = GameObject.Find("scene2").GetComponent<scene2>();
		if (gameObject.name == "surf" && other.name == "truck")
		{
			if (GameManager.Instance.for_bottle_1) {
				GameManager.Instance.for_bottle_1 = false;
				hand_over();
				scene.rotate_it();
			} else if (GameManager.Instance.for_bottle_2) {
				GameManager.Instance.for_bottle_2 = false;
				hand_over();
				scene.rotate_bottle();
			}
		}
		if (gameObject.name == "sponge" && other.name == "truck")
		{
			if (GameManager.Instance.for_sponge_1) {
				GameManager.Instance.for_sponge_1 = false;
				hand_over();
				scene.sponge_out();
			} else if (GameManager.Instance.for_sponge_2) {
				GameManager.Instance.for_sponge_2 = false;
				hand_over();
				scene.sponge_out_again();
			}
		}
		if (gameObject.name == "shower" && other.name == "truck")
		{
			if (GameManager.Instance.for_shower_1) {
				GameManager.Instance.for_shower_1 = false;
				hand_over();
				scene.shower_out();
			} else if (GameManager.Instance.for_shower_2) {
				GameManager.Instance.for_shower_2 = false;
				hand_over();
				scene.shower_out_again();
			}
		}
		// The hammer's flags are cleared by scene2 once the dent has faded.
		if (gameObject.name == "hammer")
		{
			if (other.name == "crack_2" && GameManager.Instance.check_first) {
				strike();
				scene.hammering();
			} else if (other.name == "crack_1" && GameManager.Instance.check_sec) {
				strike();
				scene.hammering2();
			} else if (other.name == "crack_4" && GameManager.Instance.check_third) {
				strike();
				scene.re_hammering_1();
			} else if (other.name == "crack_3" && GameManager.Instance.check_fourth) {
				strike();
				scene.re_hammering_2();
			}
		}
		// Rear tyres 6 to 8 go on the slots of tire_3..tire_5, front tyres 9 and 10 on those of tire_1
		// and tire_2; a slot loses its collider once filled, so it takes no second tyre.
		if ((gameObject.name == "tire_6" || gameObject.name == "tire_7" || gameObject.name == "tire_8") && (other.name == "slot_3" || other.name == "slot_4" || other.name == "slot_5"))
		{
			fit_tire(other);
			GameManager.Instance.counter++;
		}
		if ((gameObject.name == "tire_9" || gameObject.name == "tire_10") && (other.name == "slot_1" || other.name == "slot_2"))
		{
			fit_tire(other);
			GameManager.Instance.re_count++;
		}
	}

	void hand_over()
	{
		iTween.Stop(gameObject);
		Destroy(GetComponent<ScaleBtnEffect>());
		Destroy(this);
	}

	/// <summary>
	/// Each strike plays the hammer sound and swings the hammer; scene2 stops both after the dent fades.
	/// </summary>
	void strike()
	{
		hand_over();
		GameObject.Find("audio5").GetComponent<AudioSource>().Play();
		iTween.RotateTo(gameObject, iTween.Hash("z", 30f, "islocal", true, "time", 0.15f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	void fit_tire(Collider slot)
	{
		hand_over();
		gameObject.transform.position = slot.transform.position;
		Destroy(slot.GetComponent<BoxCollider>());
	}
}
