/*
 * Stages the car and truck crash. When a collider named car enters this trigger, it stops audio3
 * and removes the colliders, the truck's Rigidbody and the truck's CollisionScript. It then
 * freezes iTween on the camera and tires, hides the moving tires and swaps in damaged sprites.
 * Last, it calls scene1.car_collide.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {


	void Start () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.name == "car") {


			GameObject.Find("audio3").GetComponent<AudioSource>().Stop();
			// Destroy takes effect at the end of the frame, so the rest of this method still runs
			// even though it removes the truck's CollisionScript.
			Destroy(other.GetComponent<BoxCollider>());

			Destroy(GameObject.Find("truck").GetComponent<BoxCollider>());
			Destroy(GameObject.Find("truck").GetComponent<Rigidbody>());
			Destroy(GameObject.Find("truck").GetComponent<CollisionScript>());

			iTween.Stop(GameObject.Find("tk2dCamera"));
			iTween.Stop(GameObject.Find("front_tire"));
			iTween.Stop(GameObject.Find("back_tire"));
			iTween.Stop(GameObject.Find("truck"));

			GameObject.Find("front_tire").GetComponent<tk2dSprite>().color= new Color(1,1,1,0);
			GameObject.Find("back_tire").GetComponent<tk2dSprite>().color= new Color(1,1,1,0);

			iTween.Stop(GameObject.Find("front_tire_1"));
			iTween.Stop(GameObject.Find("front_tire_2"));
			iTween.Stop(GameObject.Find("back_tire_1"));
			iTween.Stop(GameObject.Find("back_tire_2"));
			iTween.Stop(GameObject.Find("back_tire_3"));

			// Reparenting under scene1 means later moves of the car's old parent no longer carry
			// it.
			GameObject.Find ("car").transform.parent = GameObject.Find("scene1").transform;

			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damaged_car"));
			GameObject.Find("truck").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("truck").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damaged_truck"));


			// Damage sprites come from the truck's collection, so damage_1 to damage_5 must exist
			// there, paired in order with these five pieces.
			GameObject.Find("front_tire_1").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("truck").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damage_1"));
			GameObject.Find("front_tire_2").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("truck").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damage_2"));
			GameObject.Find("back_tire_1").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("truck").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damage_3"));
			GameObject.Find("back_tire_2").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("truck").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damage_4"));
			GameObject.Find("back_tire_3").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("truck").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("damage_5"));


			// This is called only after all sprite and tween changes, so scene1 receives the
			// finished crash state.
			GameObject.Find("scene1").GetComponent<scene1>().car_collide();
		}
	}
	void Update () {
	
	}
}
