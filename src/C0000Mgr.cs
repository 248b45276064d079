/*
 * Runs a six-button combination puzzle in which each button cycles through the btnImageList
 * sprites and its current index is stored in selectArray. setInit must run before PushBtn, because
 * it allocates selectArray and resets every button to sprite 0. A matching combination saves BOX1,
 * updates the linked C000Mgr view to its opened state and calls GameMgr.PushRootBtn(2).
 */
using UnityEngine;
using UnityEngine.UI;

public class C0000Mgr : MonoBehaviour {

	public GameMgr mgr;
	public C000Mgr c000Mgr;

	public Sprite[] btnImageList;
	public Button[] btnList;
	private int[] selectArray;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// NEXT画面
	public void PushRoomBtn(int index)
	{
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}

	// 初期状態設定
	public void setInit()
	{
		selectArray = new int[6];
		for(int i = 0 ; i < btnList.Length ; ++i)
		{
			btnList[i].image.sprite = btnImageList[0];
		}
	}

	// ボタン押下でボタン状態を更新
	public void PushBtn(int index)
	{
		int selectKbn = selectArray[index];
		selectKbn++;
		// The index wraps at the sprite count: with four sprites, index 3 advances back to 0.
		if( selectKbn == btnImageList.Length)
		{
			selectKbn = 0;
		}
		selectArray[index] = selectKbn;
		btnList[index].image.sprite = btnImageList[selectKbn];

		if(checkAnswer())
		{
			Debug.Log("correct");
			PlayerPrefs.SetInt("BOX1",1);
			mgr.playSE(6);
			Sprite[] imgSprite = c000Mgr.image.GetComponent<roomImage>().spriteList;
			
			c000Mgr.roomBtn.gameObject.SetActive(false);
			c000Mgr.eventBtn.gameObject.SetActive(true);
			c000Mgr.image.sprite = imgSprite[1];
			c000Mgr.itemKbn = 1;
			mgr.PushRootBtn(2);
		}else{
			mgr.playSE(3);
		}
	}

	// 答え判定
	private bool checkAnswer()
	{
		// 正解
		string answer = string.Format("{0}{1}{2}{3}{4}{5}",
		             selectArray[0],
		             selectArray[1],
		             selectArray[2],
		             selectArray[3],
		             selectArray[4],
		             selectArray[5]);
		Debug.Log(answer);
		// Each digit is one button's sprite index in button order, so reaching a 5 needs at least
		// six sprites in btnImageList.
		if( answer == "534120")
		{
			return true;
		}else{
			return false;
		}
	}
}
