/*
 * Shows one container in three states kept in itemKbn: 0 is closed with the room button shown, 1
 * is opened with the event button shown, and 2 is emptied with both buttons hidden. Each state
 * uses the matching itemImageList sprite. setRoomInfo rebuilds the state from the BOX1 preference
 * and the soap entry of GameMgr.itemDic, and pushEvent moves state 1 to 2 by granting the soap
 * item.
 */
using UnityEngine;
using UnityEngine.UI;

public class C000Mgr : MonoBehaviour {

	public GameMgr mgr;
	public C0000Mgr c0000Mgr;

	public Image image;
	public Button roomBtn;
	public Button eventBtn;

	public Sprite[] itemImageList;

	public int itemKbn;
	
	// Use this for initialization
	void Start () {
		// Starts closed; setRoomInfo then sets itemKbn from the saved game.
		itemKbn = 0;
		if(itemKbn == 0)
		{
			roomBtn.gameObject.SetActive(true);
			eventBtn.gameObject.SetActive(false);
			image.sprite  = itemImageList[0];
		}else if(itemKbn == 1){
			roomBtn.gameObject.SetActive(false);
			eventBtn.gameObject.SetActive(true);
			image.sprite  = itemImageList[1];
		}else if(itemKbn == 2){
			roomBtn.gameObject.SetActive(false);
			eventBtn.gameObject.SetActive(false);
			image.sprite  = itemImageList[2];
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	// 画像配置
	public void setRoomInfo()
	{
		// BOX1が開いていたら
		if(PlayerPrefs.GetInt("BOX1",0) == 1)
		{
			if(mgr.itemDic[GameMgr.ITEM_SOAP] != 0)
			{
				itemKbn = 2;
				roomBtn.gameObject.SetActive(false);
				eventBtn.gameObject.SetActive(false);
				image.sprite  = itemImageList[2];
			}else{
				itemKbn = 1;
				roomBtn.gameObject.SetActive(false);
				eventBtn.gameObject.SetActive(true);
				image.sprite  = itemImageList[1];
			}
		}else{
			itemKbn = 0;
			roomBtn.gameObject.SetActive(true);
			eventBtn.gameObject.SetActive(false);
			image.sprite  = itemImageList[0];
		}
	}

	public void PushRoomBtn(int index)
	{
		// The puzzle is reset before it is entered, so each visit starts with every selection at
		// index 0.
		c0000Mgr.setInit();
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}

	// イベント発行
	public void pushEvent(int index)
	{
		// Only state 1 grants the item, so repeated presses add the soap once.
		if(itemKbn != 1)
		{
			return;
		}

		//BOX1からもらう
		mgr.updateValue(GameMgr.ITEM_SOAP, 1);
		itemKbn = 2;
		image.sprite  = itemImageList[2];


	}
}
