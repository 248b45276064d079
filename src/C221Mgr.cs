/*
 * Trades a selected "ruler" for "key2". pushEvent records ruler as 2 and key2 as 1 and hides both
 * this view's image and mgr.room2KeyImg. setRoomInfo hides them again whenever key2 is non-zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class C221Mgr : MonoBehaviour {

	public GameMgr mgr;
	public Image image;

	public bool itemFlg;

	// Use this for initialization
	void Start () {
		itemFlg = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setRoomInfo(){
		if(mgr.itemDic["key2"]!=0){
			itemFlg = false;
			image.gameObject.SetActive(false);
			mgr.room2KeyImg.gameObject.SetActive(false);		
		}
	}
	
	public void PushRoomBtn(int index){
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}
	
	public void pushEvent(int index){
		if(!itemFlg || !mgr.isSelected("ruler")){
			return;
		}
		
		mgr.updateValue("ruler", 2);
		mgr.updateValue("key2",1);
		itemFlg = false;
		image.gameObject.SetActive(false);
		mgr.room2KeyImg.gameObject.SetActive(false);
		
		
	}
}
