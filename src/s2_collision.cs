/*
 * Drops dragged items into the basket across two stages. A trigger on the object named basket
 * accepts pick items while for_basket_1 is set and pick1 items while for_basket_2 is set. Each
 * accepted item is stripped of dragging, parented to the basket and tweened into place. Update
 * watches the basket's child count to end each stage exactly once.
 */
using UnityEngine;

public class s2_collision : MonoBehaviour {
	
	bool all;
	bool new_add;
	// Use this for initialization
	void Start () {
		all = false;
		new_add = false;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (gameObject.name == "basket" &&  GameManager.Instance.for_basket_1  && other.tag == "pick")                                        //for first base reference
		{
			// Removing the drag script, collider and pulse effect stops the item from being moved
			// or triggering again once it is in the basket.
			Destroy(other.GetComponent<s2_drag>());
			Destroy(other.GetComponent<BoxCollider>());
			Destroy(other.GetComponent<ScaleBtnEffect>());
			iTween.Stop(other.gameObject);  
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color= new Color(1,1,1,0);  
			other.GetComponent<tk2dSprite>().SortingOrder=9;                                                         
			other.transform.parent = GameObject.Find("basket").transform;                                                      
			// The item starts at local (0.02, 0.87) above the basket. After 0.5 seconds it drops
			// to y −0.42 while spinning and shrinking to 0.8.
			other.transform.localPosition = new Vector3(0.02f,0.87f);

			iTween.MoveTo(other.gameObject,iTween.Hash("x", 0.02f, "y", -0.42f, "delay", 0.5f,"islocal", true, "time", 0.2f, "easetype" , iTween.EaseType.easeOutBack));                                      
			
			iTween.RotateTo(other.gameObject,iTween.Hash("z", 1100f ,"islocal",true, "time", 0.3f, "easetype" , iTween.EaseType.linear));
			
			iTween.ScaleTo(other.gameObject,iTween.Hash("x",0.8f,"y",0.8f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear));
			
			GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
			GameObject.Find("stars").GetComponent<AudioSource>().Play();

		}
		// The second stage also removes the Rigidbody and uses a longer 0.8 second drop to y
		// −0.69.
		if (gameObject.name == "basket" &&  GameManager.Instance.for_basket_2 && other.tag == "pick1")                                        //for second base reference
		{
			Destroy(other.GetComponent<s2_drag>());
			Destroy(other.GetComponent<BoxCollider>());
			Destroy(other.GetComponent<ScaleBtnEffect>());
			Destroy(other.GetComponent<Rigidbody>());
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color= new Color(1,1,1,0);  
			iTween.Stop (other.gameObject);
			other.GetComponent<tk2dSprite>().SortingOrder=9;
			other.transform.parent = GameObject.Find("basket").transform;
			other.transform.localPosition = new Vector3(0.01f,0.86f);

			iTween.MoveTo(other.gameObject,iTween.Hash("x", 0.01f, "y",-0.69f, "delay", 0.5f,"islocal", true, "time", 0.8f, "easetype" , iTween.EaseType.easeOutBack));                                      
			
			iTween.RotateTo(other.gameObject,iTween.Hash("z", 1100f ,"islocal",true, "time", 0.3f, "easetype" , iTween.EaseType.linear));
			
			iTween.ScaleTo(other.gameObject,iTween.Hash("x",0.8f,"y",0.8f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear));
			
			GameObject.Find("stars").transform.localPosition = new Vector3(15.94f, -0.93f);
			GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
			GameObject.Find("stars").GetComponent<AudioSource>().Play();

	}
	}
	void Update()
	{
		// The count includes everything parented to the basket, so the first stage ends at exactly
		// four children. The all latch makes basket_out run only once.
		if ((GameObject.Find ("basket").transform.childCount == 4) && all == false) 
		{
			GameManager.Instance.for_basket_1 = false;
			GameObject.Find ("scene2").GetComponent<scene2> ().basket_out ();
			all = true;
			Debug.Log (all);
		}
		// At exactly six children, the second stage clears for_basket_2 and calls
		// basket_out_again. The new_add latch keeps that call to a single run.
		if ((GameObject.Find ("basket").transform.childCount == 6) && new_add == false) 
		{
			GameManager.Instance.for_basket_2 = false;
			GameObject.Find ("scene2").GetComponent<scene2> ().basket_out_again();
			new_add = true;
			Debug.Log (new_add);
		}
}
}
