/*
 * Lets a selected "bin" be used here once. pushEvent records it as 2 and fades roomImage from
 * opaque to clear over two seconds. setRoomInfo hides roomImage outright when "bin" is already 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class C21Mgr : MonoBehaviour {

	public GameMgr mgr;
	public Image roomImage;
	public bool itemFlg;

	// Use this for initialization
	void Start () {
		itemFlg = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setRoomInfo(){
		if(mgr.itemDic["bin"]==2){
			itemFlg = false;
			roomImage.gameObject.SetActive(false);
		}else {
			itemFlg = true;
		}
	}

	public void PushRoomBtn(int index){
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}

	public void pushEvent(int index){
		// itemFlg blocks a second use during or after the fade.
		if(!itemFlg || !mgr.isSelected("bin")){
			return;
		}
		
		mgr.playSE(2);
		mgr.updateValue("bin", 2);
		itemFlg = false;

		iTween.ValueTo (gameObject, iTween.Hash ("from", 1.0f, "to", 0.0f, "time", 2.0f,"onupdate","SetValue"));
	}
	
	private void SetValue(float alpha){
		
		roomImage.GetComponent<Image> ().color = new Color (1, 1, 1, alpha);
	}
}
