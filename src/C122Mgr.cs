/*
 * Runs a three-dial number lock. Each button in btnList cycles its own value in selectArray and
 * its sprite, and every press checks whether the values read "635". Success stores "NUMBER" as 1
 * in PlayerPrefs and reveals the bin. setRoomInfo reads that flag and "bin" in mgr.itemDic so a
 * solved lock stays open, and roomKbn stops PushEventBtn from giving the bin twice.
 */
using UnityEngine;
using UnityEngine.UI;

public class C122Mgr : MonoBehaviour {

	public GameMgr mgr;
	public Sprite[] btnImageList;
	public Button[] btnList;
	public Sprite[] roomImageList;
	public Image roomImage;
	public Image binImage;
	public Button binBtn;

	private int roomKbn; //1:is bin image exist  2:not exist
	
	private int[] selectArray;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void setRoomInfo(){

		roomKbn = 0;

		if(PlayerPrefs.GetInt("NUMBER",0) == 1){
			btnList[0].gameObject.SetActive(false);
			btnList[1].gameObject.SetActive(false);
			btnList[2].gameObject.SetActive(false);

			if(mgr.itemDic["bin"]!=0){
				binBtn.gameObject.SetActive(false);
				binImage.gameObject.SetActive(false);

				roomImage.sprite = roomImageList[1];

				roomKbn = 2;

			} else {

				roomKbn = 1;
				binBtn.gameObject.SetActive(true);
				binImage.gameObject.SetActive(true);
				roomImage.sprite = roomImageList[1];
			}
		} else {

			// Dials start at 0 and show sprite 0, which no later press returns to.
			selectArray = new int[3];
			foreach(Button selectedBtn in btnList) selectedBtn.image.sprite = btnImageList[0];
			binBtn.gameObject.SetActive(false);
			binImage.gameObject.SetActive(false);

		}


	}
	
	public void PushRoomBtn(int index){
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}
	
	public void PushBtn(int index){
		
		int selectKbn = selectArray[index];
		selectKbn++;
		// Values run from 1 to btnImageList.Length-1, then wrap back to 1. With seven sprites, a
		// dial goes 0,1,2,...,6,1.
		if(selectKbn == btnImageList.Length) selectKbn = 1;
		selectArray[index] = selectKbn;

		btnList[index].image.sprite = btnImageList[selectKbn];

		if(checkAnswer()){
			PlayerPrefs.SetInt("NUMBER",1);
			mgr.playSE(7);
			roomImage.sprite = roomImageList[1];
			btnList[0].gameObject.SetActive(false);
			btnList[1].gameObject.SetActive(false);
			btnList[2].gameObject.SetActive(false);
			binBtn.gameObject.SetActive(true);
			binImage.gameObject.SetActive(true);

			roomKbn = 1;

		} else {
			mgr.playSE(3);
		}
	}
	
	private bool checkAnswer(){
		string answer = string.Format("{0}{1}{2}", selectArray[0],selectArray[1],selectArray[2]);
		Debug.Log(answer);
		if(answer == "635") return true;
		return false;
	}
	
	public void PushEventBtn(int kbn){
		
		// roomKbn 2 means the bin has already been taken here.
		if(roomKbn == 2) return;

		mgr.updateValue("bin", 1);
		roomKbn = 2;
		roomImage.sprite = roomImageList[1];
		binImage.gameObject.SetActive(false);
	}
}
