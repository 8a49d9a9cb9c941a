using UnityEngine;

/// <summary>
/// Holds a timer split into minutes, seconds and milliseconds; seconds default to 50.
/// </summary>
public class TimeHandler : MonoBehaviour {
	
	public float f_Munites;
	public float f_Miliseconds;
	public float f_Seconds = 50.0f;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
