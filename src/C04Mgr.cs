/*
 * Handles a door that opens with "key1". pushEvent uses up the selected key and switches to the
 * ending door, and setRoomInfo restores that view when "key1" is already 2. pushFinish fades
 * mgr.fadeImage in over one second and then loads "EndingScene".
 */
using UnityEngine;
using UnityEngine.UI;

public class C04Mgr : MonoBehaviour {

	public GameMgr mgr;
	public Image doorImage;
	public Sprite endingDoor ;
	public Button keyBtn;
	public Button finishBtn;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void setRoomInfo(){
		
		Debug.Log("1");
		if(mgr.itemDic["key1"]==2){
			
			keyBtn.gameObject.SetActive(false);
			finishBtn.gameObject.SetActive(true);
			doorImage.sprite = endingDoor;
			
		} 
		
	}
	
	
	public void pushEvent(int index){
		
		// Without "key1" selected, the press only plays sound 10.
		if(!mgr.isSelected("key1")){
			mgr.playSE(10);
			return;
		}

		mgr.playSE(9);
		mgr.updateValue("key1", 2);
		
		keyBtn.gameObject.SetActive(false);
		finishBtn.gameObject.SetActive(true);

		doorImage.sprite = endingDoor;


		
	}

	public void pushFinish(){
		finishBtn.gameObject.SetActive(false);
		mgr.fadeImage.gameObject.SetActive(true);
		// iTween passes each alpha from 0 to 1 to SetValue on this object, then calls Complete
		// when the fade ends.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0.0f, "to", 1.0f, "time", 1.0f,"onupdate","SetValue","oncomplete","Complete"));
	}

	private void SetValue(float alpha){
		Debug.Log(alpha);
		mgr.fadeImage.GetComponent<Image> ().color = new Color (1, 1, 1, alpha);
	}

	private void Complete(){
		Application.LoadLevelAsync("EndingScene");
	}
	
}
