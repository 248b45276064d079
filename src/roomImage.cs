using UnityEngine;

/// <summary>
/// Holds the sprites of the image it sits on; for the box: closed, open with the soap, and empty.
/// </summary>
public class roomImage : MonoBehaviour {

	public Sprite[] spriteList;
}
