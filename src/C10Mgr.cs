/*
 * Drives a tap view. jyagutiFlg means the tap is not yet fitted, so a press at index 0 with
 * "jyaguti" selected fits it and records 2. After that, index 0 toggles waterFlg, switching
 * between jyaguti1 and jyaguti2 along with the water button. Index 1 accepts "soap" only while
 * jyaguti2 is showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class C10Mgr : MonoBehaviour {

	public GameMgr mgr;
	public bool jyagutiFlg;
	public bool waterFlg;
	public Image jyaguti1;
	public Image jyaguti2;

	public Button waterBtn;

	// Use this for initialization
	void Start () {
		Debug.Log("aaaaaaaaaaaa");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void setRoomInfo(){
		Debug.Log("c1");
		if(mgr.itemDic["jyaguti"]==2){
			Debug.Log("c2");
			jyagutiFlg = false;
			waterFlg = false;
			jyaguti1.gameObject.SetActive(true);
			jyaguti2.gameObject.SetActive(false);

			// The water button is offered only while "key1" is still 0.
			if(mgr.itemDic["key1"]!=0){
				Debug.Log("c3");
				waterBtn.gameObject.SetActive(false);
			}else {
				Debug.Log("c4");
				waterBtn.gameObject.SetActive(true);
			}

		} else {
			Debug.Log("c5");
			jyagutiFlg = true;
			waterFlg = false;
			jyaguti1.gameObject.SetActive(false);
			jyaguti2.gameObject.SetActive(false);
			waterBtn.gameObject.SetActive(false);

		}
	}
	
	public void PushRoomBtn(int index){
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}
	
	public void pushEvent(int index){
		Debug.Log("in");
		if(index == 0){
			if(jyagutiFlg){
				Debug.Log("a1");
				if(mgr.isSelected("jyaguti")){
					Debug.Log("a2");
					mgr.playSE(5);
					mgr.updateValue("jyaguti", 2);
					jyagutiFlg = false;
					jyaguti1.gameObject.SetActive(true);
					jyaguti2.gameObject.SetActive(false);
				} else {
					Debug.Log("a3");
					return;
				}

			} else if(waterFlg){
				Debug.Log("a4");
				waterFlg = !waterFlg;
				jyaguti1.gameObject.SetActive(true);
				jyaguti2.gameObject.SetActive(false);

				waterBtn.gameObject.SetActive(false);
			} else {
				Debug.Log("a5");
				waterFlg = !waterFlg;
				jyaguti1.gameObject.SetActive(false);
				jyaguti2.gameObject.SetActive(true);

				waterBtn.gameObject.SetActive(true);
			}

		} else if(index == 1){
			if(mgr.isSelected("soap")){
				// Soap has an effect only while jyaguti2 is active, that is, while waterFlg is on.
				if(jyaguti2.gameObject.activeInHierarchy){
					int count = mgr.updateSoapImage();
					// Only a count of 3 from mgr.updateSoapImage finishes this step. It records
					// soap as 2 and key1 as 1 and turns the water off. Other counts play sound 8.
					if(count == 3){
						mgr.updateValue("soap", 2);

						mgr.updateValue("key1", 1);

						waterFlg = false;
						jyaguti1.gameObject.SetActive(true);
						jyaguti2.gameObject.SetActive(false);
						waterBtn.gameObject.SetActive(false);
						
					} else {
						mgr.playSE(8);
					}
				}
			}

		}
	}
}
