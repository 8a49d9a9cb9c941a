/*
 * Scrolls the material texture sideways in a loop and starts two particle effects in front of
 * other sprites. The offset is restored on disable because the change is made on the shared
 * material.
 */
using UnityEngine;
public class bgScrollling : MonoBehaviour {
	public float speed;
	Vector2 savedOffset;
	void Start ()
	{		

		savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");
		GameObject.Find ("collision").GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingOrder = 50;
		GameObject.Find ("collision").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("partical1").GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingOrder = 50;
		GameObject.Find ("partical1").GetComponent<ParticleSystem> ().Play ();
	
	}
	void Update () {
		// Repeat wraps the offset into 0 to 1, e.g. speed 0.25 at 5 seconds gives 1.25, wrapped to
		// 0.25.
		float x =    Mathf.Repeat (Time.time * speed,1);
		Debug.Log ("X1 :" + x);
		Vector2 offset = new Vector2 (x, 0);
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", offset);
		}

	void OnDisable() {
		// sharedMaterial changes persist and affect every renderer using it, so the offset saved
		// in Start is put back.
		GetComponent<Renderer> ().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
	}
}
