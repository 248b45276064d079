/*
 * Manages a room whose curtain works only after the hanger event. pushEvent index 0 stores
 * "HANGER" as 1 in PlayerPrefs. Indexes 1 and 2 then swap between sprites 2 and 1, with
 * curtainBtn1 and curtainBtn2 taking turns being shown. setRoomInfo reads the same key, so the
 * hanger state survives a reload and the room then reopens on sprite 1. changeImage toggles
 * bedImage on its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class C30Mgr : MonoBehaviour {

	public GameMgr mgr;
	public Image bedImage;
	public Image roomImage;

	private bool hangerFlg;

	private bool imageFlg;

	private int roomIndex;

	public Button curtainBtn1;
	public Button curtainBtn2;

	public Sprite[] roomImageList;
	
	// Use this for initialization
	void Start () {
		hangerFlg = true;
		roomIndex = 1;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setRoomInfo () {

		if(PlayerPrefs.GetInt("HANGER",0) == 0){
			hangerFlg = true;
			roomImage.sprite = roomImageList[0];
			curtainBtn1.gameObject.SetActive(false);
			curtainBtn2.gameObject.SetActive(false);
		} else {
			hangerFlg = false;
			roomImage.sprite = roomImageList[1];
			roomIndex = 1;
			curtainBtn1.gameObject.SetActive(true);
			curtainBtn2.gameObject.SetActive(false);
		}

	}

	public void PushRoomBtn(int index){
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}
	
	public void changeImage(){
		bedImage.gameObject.SetActive(!bedImage.gameObject.activeInHierarchy);
	}

	public void pushEvent(int index){

		if(index == 0){

			if(!hangerFlg){
				return;
			}

			PlayerPrefs.SetInt("HANGER",1);
			hangerFlg = false;

			roomImage.sprite = roomImageList[1];
			curtainBtn1.gameObject.SetActive(true);
			curtainBtn2.gameObject.SetActive(false);

		} else if(index == 1){
			// Both curtain presses are ignored until hangerFlg has been cleared.
			if(hangerFlg){
				return;
			}

			mgr.playSE(11);
			roomImage.sprite = roomImageList[2];
			curtainBtn1.gameObject.SetActive(false);
			curtainBtn2.gameObject.SetActive(true);

		} else if(index == 2){
			if(hangerFlg){
				return;
			}

			mgr.playSE(11);
			roomImage.sprite = roomImageList[1];
			curtainBtn1.gameObject.SetActive(true);
			curtainBtn2.gameObject.SetActive(false);
		}
	}
}
