using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Room view with an overlay image that can be toggled.
/// </summary>
public class C31Mgr : MonoBehaviour {

	public GameMgr mgr;
	public Image image;
	private int index;
	// Use this for initialization
	void Start () {
		index = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PushRoomBtn(int index){
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}

	/// <summary>
	/// If a parent is inactive, this always activates the image.
	/// </summary>
	public void changeImage(){
		image.gameObject.SetActive(!image.gameObject.activeInHierarchy);
	}
}
