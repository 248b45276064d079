/*
 * Flips one image between two sprites. changeImage1 shows sprite 1 and changeImage2 shows sprite
 * 0. Each hides its own button and shows the other, so exactly one button of the pair is visible
 * after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class C20Mgr : MonoBehaviour {

	public GameMgr mgr;
	public Image image;
	public Sprite[] spriteList;
	public Button change1Btn;
	public Button change2Btn;
	// Use this for initialization
	void Start () {
		change1Btn.gameObject.SetActive(true);
		change2Btn.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PushRoomBtn(int index){
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}

	public void changeImage1(){
		image.sprite = spriteList[1];
		change1Btn.gameObject.SetActive(false);
		change2Btn.gameObject.SetActive(true);
	}

	public void changeImage2(){
		image.sprite = spriteList[0];
		change1Btn.gameObject.SetActive(true);
		change2Btn.gameObject.SetActive(false);
	}
}
