/*
 * Drags this object with the mouse, keeping it at z 0 and raising down, move and up events for
 * listeners. Unity sends the mouse callbacks only because of the required BoxCollider.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	#region "Events & Delegates"

	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	#endregion

	private Vector3 screenPoint;
	private Vector3 offset;

	void  OnMouseDown(){
		

		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		if (ActionDownEvent != null) {
			ActionDownEvent();
		}
	}

	void  OnMouseDrag(){
		
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z);
		// Adding the offset saved at press keeps the grab point under the pointer: object (2,1)
		// grabbed at (1.5,1) gives offset (0.5,0), so a pointer at (3,2) places it at (3.5,2).
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		gameObject.transform.position = new Vector3(curPosition.x,curPosition.y,0);
		if (ActionMoveEvent != null) {
			ActionMoveEvent();
		}
		
	}

	void OnMouseUp()
	{
		Cursor.visible =true;
		if (ActionUpEvent != null) {
			ActionUpEvent();
		}
	}
}
