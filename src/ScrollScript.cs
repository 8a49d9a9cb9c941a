using UnityEngine;

public class ScrollScript : MonoBehaviour {

	/// <summary>
	/// Velocity is speed times direction per axis; the defaults move 3 units per second toward
	/// negative x.
	/// </summary>
	public Vector2 speed = new Vector2(3, 0);
	public Vector2 direction = new Vector2(-1, 0);
	
	// Update is called once per frame
	void Update()
	{
		//Move the object
		Vector3 movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
		//Move the object taking time
		movement *= Time.deltaTime;
		// Translate uses local space by default, so a rotated object scrolls along its own axes.
		transform.Translate(movement);
	}
}
