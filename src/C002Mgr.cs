/*
 * Keeps one room view in step with the "key2" and "driver2" entries of mgr.itemDic. setRoomInfo
 * rebuilds the sprite and button visibility from those entries, and pushEvent changes them on a
 * press, so the two must agree on what shows in each state.
 */
using UnityEngine;
using UnityEngine.UI;

public class C002Mgr : MonoBehaviour {

	public GameMgr mgr;
	public Image roomImage;
	public bool driverFlg;
	public Sprite[] roomImageList;
	public Image itemImage;
	private int imageIndex;

	public Button driverBtn;


	// Use this for initialization
	void Start () {
		driverFlg = true;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setRoomInfo(){

		// Only a "key2" value of 2 gives the opened view. Any other value just hides the item
		// image and leaves the sprite and the driver button as they were.
		if(mgr.itemDic["key2"]==2){
			if(mgr.itemDic["driver2"]!=0){

				driverFlg = false;
				roomImage.sprite = roomImageList[1];
				itemImage.gameObject.SetActive(false);
				driverBtn.gameObject.SetActive(false);

			} else {

				driverFlg = true;
				roomImage.sprite = roomImageList[1];
				itemImage.gameObject.SetActive(true);
				driverBtn.gameObject.SetActive(true);
			}
		} else {
			itemImage.gameObject.SetActive(false);
		}
	}

	public void PushRoomBtn(int index){
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}


	public void pushEvent(int index){

		if(index == 0){

			// A press with index 0 does nothing unless "key2" is selected in mgr.
			if(mgr.isSelected("key2")){
				mgr.updateValue("key2", 2);
				roomImage.sprite = roomImageList[1];
				driverBtn.gameObject.SetActive(true);
				itemImage.gameObject.SetActive(true);
			} 


		} else if(index == 1){

			if(!driverFlg){
				return;
			}

			mgr.updateValue("driver2", 1);
			driverFlg = false;

			roomImage.sprite = roomImageList[1];
			driverBtn.gameObject.SetActive(false);
			itemImage.gameObject.SetActive(false);

		}
	}
}
