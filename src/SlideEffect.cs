/*
 * Tilts its object on one axis after a short pause, then removes itself. A static flag, shared by
 * every instance, tells other code whether a slide is still running.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {
	
	float angle;
	float time;
	float speed;
	string axis;
	public static bool isSlideEffectDone = true;
	public SlideEffect (float angle , float time,  float speed,string axis) {
		this.angle = angle;
		this.time = time;
		this.axis = axis;
		this.speed = speed;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	IEnumerator slideEffect (float angle , float time,  float speed,string axis )
	{
		// The flag is cleared before the 0.5 second wait, so callers see the slide as busy from
		// the moment the coroutine starts.
		isSlideEffectDone = false;
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(gameObject, iTween.Hash(axis, angle,  "time", time,"speed",speed,"onComplete","rotateDone","onCompleteTarget",gameObject));
		yield return new WaitForSeconds(time);
		// The wait of the full tween time runs before this component is removed.
		Destroy (gameObject.GetComponent<SlideEffect>());
		
	}
	
	public static void rotateDone()
	{
		isSlideEffectDone = true;
	}
	
	~ SlideEffect()
	{
		angle = 0f;
		speed = 0f;
		time = 0f;
		axis = null;
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
