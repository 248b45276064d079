/*
 * Offers two pickups, "ruler" and "driver1", and sets each to 1 in mgr.itemDic once taken.
 * rulerFlg and driverFlg mirror whether each entry is still 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class C23Mgr : MonoBehaviour {

	public GameMgr mgr;
	public Image roomImage;
	public Image rulerImage;

	public bool rulerFlg;
	public bool driverFlg;

	public Sprite[] roomImageList;

	public Button driverBtn;

	private int imageIndex;

	// Use this for initialization
	void Start () {
		imageIndex = 0;
		rulerFlg = true;
		driverFlg = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setRoomInfo(){

		if(mgr.itemDic["ruler"]!=0){
			rulerImage.gameObject.SetActive(false);
			rulerFlg = false;

		} else {
			rulerImage.gameObject.SetActive(true);
			rulerFlg = true;
		}

		if(mgr.itemDic["driver1"]!=0){
			driverFlg = false;
		} else {
			driverFlg = true;
		}
	}

	public void PushRoomBtn(int index){
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}

	public void pushEvent(int index){
		if(index == 0){
			if(!rulerFlg){
				return;
			}

			mgr.updateValue("ruler", 1);
			rulerFlg = false;
			rulerImage.gameObject.SetActive(false);
			
		} else if(index == 1){
			// Index 1 toggles imageIndex 0,1,0,... View 1 shows the driver sprite and its button
			// only while driverFlg holds, and sprite 2 without the button otherwise.
			imageIndex++;
			if(imageIndex==2)imageIndex = 0;

			if(imageIndex == 0){
				roomImage.sprite = roomImageList[0];
				driverBtn.gameObject.SetActive(false);
			} else if(imageIndex == 1){
				if(driverFlg){
					roomImage.sprite = roomImageList[1];
					driverBtn.gameObject.SetActive(true);
				} else {
					roomImage.sprite = roomImageList[2];
				}
			}

		} else if(index == 2){

			// Taking the driver is possible only from view 1, where driverBtn is shown.
			if(!driverFlg){
				return;
			}
			mgr.updateValue("driver1", 1);
			driverFlg = false;
			roomImage.sprite = roomImageList[2];

			driverBtn.gameObject.SetActive(false);

		}
	}
}
