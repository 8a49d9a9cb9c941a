// Working replacement for the parts of the 2D Toolkit plug-in that src/ calls: sprites that show one
// sprite of a named collection, with a colour and a sorting order, and a button that sends its
// TouchUp message when pressed and released.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	public readonly List<string> spriteNames;

	public tk2dSpriteCollectionData (params string[] spriteNames)
	{
		this.spriteNames = new List<string> (spriteNames);
	}

	public int GetSpriteIdByName (string name)
	{
		return spriteNames.IndexOf (name);
	}
}

public class tk2dSprite : Component
{
	public Color color = new Color (1, 1, 1, 1);
	public int SortingOrder;
	public tk2dSpriteCollectionData Collection;
	public int spriteId;

	public string CurrentSprite { get { return Collection.spriteNames [spriteId]; } }

	public void SetSprite (int newSpriteId)
	{
		spriteId = newSpriteId;
	}
}

public class tk2dButton : Behaviour
{
	/// <summary>
	/// The message sent to targetObject when the button is released.
	/// </summary>
	public string TouchUp;
	public GameObject targetObject;

	void OnMouseUp ()
	{
		targetObject.SendMessage (TouchUp);
	}
}
