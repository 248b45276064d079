/*
 * Runs a two-button switch puzzle. leftKbn and rightKbn are 1 once that side's driver is placed.
 * Until then, a press with the matching driver selected places it. Once both are 1, each press
 * adds 1 (left) or 2 (right) to a six-slot history, swings the arrow, and after one second
 * moveFinish checks the history. A solved puzzle is stored as "C02" in PlayerPrefs, and
 * setRoomInfo reads it, so the solved view comes back after a reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class C02Mgr : MonoBehaviour {

	public GameMgr mgr;
	public Sprite[] roomImageList;
	public Image roomImage;

	public Button leftBtn;
	public Button rightBtn;
	public Button jyagutiBtn;

	public Image arrow;
	public Image jyaguti;
	private int leftKbn;
	private int rightKbn;

	/// <summary>
	/// Holds the last six moves, oldest first. Zeros fill the slots until six moves have been made.
	/// </summary>
	private int[] selectedArray;

	// Use this for initialization
	void Start () {
		leftKbn = 0;
		rightKbn = 0;
		selectedArray = new int[6];
		jyagutiBtn.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Picks the view from itemDic. Both drivers at 2 give the solved or puzzle view, one driver
	/// gives sprite 1 or 2, and none gives sprite 0. leftKbn and rightKbn are reset to match, so
	/// PushBtn takes the right branch.
	/// </summary>
	public void setRoomInfo(){
		Debug.Log("1");
		if(mgr.itemDic["driver1"]==2 && mgr.itemDic["driver2"] == 2){
			if(mgr.itemDic["jyaguti"]!=0){
				
				leftBtn.gameObject.SetActive(false);
				rightBtn.gameObject.SetActive(false);
				jyagutiBtn.gameObject.SetActive(false);
				jyaguti.gameObject.SetActive(false);
				roomImage.sprite = roomImageList[0];
				
			} else {
				if(PlayerPrefs.GetInt("C02",0) == 1){

					leftBtn.gameObject.SetActive(false);
					rightBtn.gameObject.SetActive(false);
					jyagutiBtn.gameObject.SetActive(true);
					jyaguti.gameObject.SetActive(false);
					roomImage.sprite = roomImageList[4];

				} else {

					leftKbn = 1;
					rightKbn = 1;
					leftBtn.gameObject.SetActive(true);
					rightBtn.gameObject.SetActive(true);
					jyagutiBtn.gameObject.SetActive(false);
					jyaguti.gameObject.SetActive(true);
					roomImage.sprite = roomImageList[3];
				}
			}
		} else if(mgr.itemDic["driver1"]==2){

			leftKbn = 1;
			rightKbn = 0;
			leftBtn.gameObject.SetActive(true);
			rightBtn.gameObject.SetActive(true);
			jyagutiBtn.gameObject.SetActive(false);
			jyaguti.gameObject.SetActive(true);
			roomImage.sprite = roomImageList[1];
		} else if(mgr.itemDic["driver2"]==2){

			leftKbn = 0;
			rightKbn = 1;
			leftBtn.gameObject.SetActive(true);
			rightBtn.gameObject.SetActive(true);
			jyagutiBtn.gameObject.SetActive(false);
			jyaguti.gameObject.SetActive(true);
			roomImage.sprite = roomImageList[2];
		} else {
			leftKbn = 0;
			rightKbn = 0;
			leftBtn.gameObject.SetActive(true);
			rightBtn.gameObject.SetActive(true);
			jyagutiBtn.gameObject.SetActive(false);
			jyaguti.gameObject.SetActive(true);
			roomImage.sprite = roomImageList[0];
		}

	}

	public void PushRoomBtn(int index){
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}

	public void PushBtn(int index){

		if(index == 0){

			if(leftKbn == 0 && mgr.isSelected("driver1")){
				mgr.playSE(4);
				mgr.updateValue("driver1", 2);
				leftKbn = 1;
				setDriver();

			} else if(leftKbn == 1 && rightKbn == 1){


				setArray(1);
				// Both buttons stay hidden until moveFinish shows them again, so no new move can
				// start before the one-second check.
				leftBtn.gameObject.SetActive(false);
				rightBtn.gameObject.SetActive(false);
				Invoke("move", 0.3f);
				Invoke ("moveFinish", 1.0f);
				iTween.RotateTo (arrow.gameObject, iTween.Hash("z",40,"time",0.3f));

			}
		} else if(index == 1){
			
			if(rightKbn == 0 && mgr.isSelected("driver2")){
				mgr.playSE(4);
				mgr.updateValue("driver2", 2);
				rightKbn = 1;
				setDriver();
				
			} else if(rightKbn == 1 && leftKbn == 1){


				setArray(2);
				leftBtn.gameObject.SetActive(false);
				rightBtn.gameObject.SetActive(false);
				Invoke("move", 0.3f);
				Invoke ("moveFinish", 1.0f);
				iTween.RotateTo (arrow.gameObject, iTween.Hash("z",-40,"time",0.3f));
			}
		}
	}

	/// <summary>
	/// Moves every entry one slot left and writes the newest move into the last slot. Example:
	/// 0,0,1,2,2,1 plus a right press (2) becomes 0,1,2,2,1,2.
	/// </summary>
	private void setArray(int index){

		for(int a=0;a<selectedArray.Length-1;a++){
			selectedArray[a] = selectedArray[a+1];
		}

		selectedArray[selectedArray.Length-1] = index;

	}

	private void move(){
		iTween.RotateTo (arrow.gameObject, iTween.Hash("z",0,"time",0.7f));
	}

	private void moveFinish(){

		string answer = string.Format("{0}{1}{2}{3}{4}{5}", selectedArray[0], selectedArray[1],selectedArray[2],selectedArray[3],selectedArray[4],selectedArray[5]);
		Debug.Log(answer);

		// Matches only when the last six moves were left, right, right, left, left, right. Any
		// longer sequence ending that way also passes, because older moves have been shifted out.
		if(answer == "122112"){

			PlayerPrefs.SetInt("C02",1);
			mgr.playSE(5);
			leftBtn.gameObject.SetActive(false);
			rightBtn.gameObject.SetActive(false);
			jyagutiBtn.gameObject.SetActive(true);
			jyaguti.gameObject.SetActive(false);
			roomImage.sprite = roomImageList[4];

		} else {
			leftBtn.gameObject.SetActive(true);
			rightBtn.gameObject.SetActive(true);
		}
		
	}

	private void setDriver(){
		
		if(leftKbn == 1 && rightKbn == 0){
			roomImage.sprite = roomImageList[1];
		} else if(leftKbn == 0 && rightKbn == 1) {
			roomImage.sprite = roomImageList[2];
		} else if(leftKbn == 1 && rightKbn == 1){
			roomImage.sprite = roomImageList[3];
		}

	}

	private bool checkAnswer(){

		return true;
	}

	/// <summary>
	/// Records 1 for "jyaguti" and hides its button. The sprite goes back to the both-drivers view.
	/// </summary>
	public void PushEventBtn(int kbn){
		mgr.updateValue("jyaguti", 1);
		jyagutiBtn.gameObject.SetActive(false);
		roomImage.sprite = roomImageList[3];
	}
}
