/*
 * Spins the object endlessly around z at 45 degrees per second, looping back.
 */
using UnityEngine;
public class LoopRotate : MonoBehaviour {

	void Start () {
		gameObject.transform.Rotate(new Vector3(0,0,0));
		iTween.RotateTo(gameObject, iTween.Hash("z",-1080f, "loopType", iTween.LoopType.loop, "speed", 45f, "easeType",iTween.EaseType.linear));
	}
	
	void Update () {
	
	}
}
