using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Room view with an overlay image that can be toggled.
/// </summary>
public class C12Mgr : MonoBehaviour {

	public GameMgr mgr;
	public Image image;
	public C122Mgr c122Mgr;
	private int index;

	// Use this for initialization
	void Start () {
		Debug.Log("bbbbbb");
		index = 0;

	}

	// Update is called once per frame
	void Update () {
		
	}

	public void setRoomInfo(){

	}

	public void PushRoomBtn(int index){
		mgr.PushRoomBtn(index);
	}

	/// <summary>
	/// Uses activeInHierarchy, so if a parent is inactive, the call always activates the image.
	/// </summary>
	public void changeImage(){
		image.gameObject.SetActive(!image.gameObject.activeInHierarchy);
	}
}
