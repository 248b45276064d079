/*
 * Restores saved item states and the five inventory slots from PlayerPrefs, has each room manager
 * rebuild its view, and then handles navigation, item selection and sound. The position is kept in
 * road as digits: 1–4 are the top-level views picked with L/R, and entering a room appends a
 * digit, so road 21 lies below view 2. itemDic holds each item's state, and updateValue treats 1
 * as adding the item to a slot and 2 as removing it. itemNumDic maps item keys to itemImageList
 * indices, and havingArray holds a key or an empty string per slot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameMgr : MonoBehaviour {

	public GameObject mainRoot;

	/// <summary>
	/// Filled from this object's AudioSource components in Start, so a playSE index is a position
	/// in component order.
	/// </summary>
	private AudioSource []audioSources;

	public Image fadeImage;

	// カーソルで移動されるキャラクター
	public C00Mgr c00Mgr;
	public C02Mgr c02Mgr;
	public C10Mgr c10Mgr;
	public C12Mgr c12Mgr;
	public C21Mgr c21Mgr;
	public C23Mgr c23Mgr;
	public C30Mgr c30Mgr;
	public C000Mgr c000Mgr;
	public C002Mgr c002Mgr;
	public C122Mgr c122Mgr;
	public C221Mgr c221Mgr;
	public C04Mgr c04Mgr;

	public Sprite[] imageL3;
	public Button buttonL;
	public Button buttonR;
	public Button buttonB;

	public Image[] havingImageList;

	public Sprite[] soapImageList;
	/// <summary>
	/// Stage of the soap item, used to pick its sprite from soapImageList for both the slot and the
	/// detail view.
	/// </summary>
	private int soapCount;

	// 第一フォルダ選択(L,R)
	public int rootIndex;
	// 現在地
	public int road;
	
	// 選択鍵
	public int selectedItem;
	public Image selectedSp;
	public Image itemDetailWindow;
	public Image itemDetailSp;	

	public Image settingWindow;

	// サウンドボタン
	public Button sSoundOnBtn;
	public Button sSoundOffBtn;

	// 背景Cnavas
	public GameObject rootCanvas;

	// 部屋Canvas
	public GameObject[] canvasList;
	public GameObject[] rootList;
	public GameObject[] c0List;
	public GameObject[] c1List;
	public GameObject[] c2List;
	public GameObject[] c3List;
	public GameObject[] c00List;
	public GameObject[] c000List;

	// 鍵情報
	public Dictionary<string,int> itemDic;
	public const string ITEM_KEY1 = "key1";
	public const string ITEM_KEY2 = "key2";
	public const string ITEM_JYAGUTI = "jyaguti";
	public const string ITEM_BIN = "bin";
	public const string ITEM_DRIVER1 = "driver1";
	public const string ITEM_DRIVER2 = "driver2";
	public const string ITEM_SOAP = "soap";
	public const string ITEM_RULER = "ruler";

	// 鍵
	public string[] havingArray;

	// 所持鍵
	public Dictionary<string,int> itemNumDic ;

	public Sprite[] itemImageList ;

	// サウンド
	private int soundKbn ;

	public Image room2KeyImg;

	// Use this for initialization
	void Start () {

		// 画面長さ
		int width = Screen.width;
		// The layout is authored at 640x1136 and scaled by width. On a 720x1280 screen the ratio
		// is 1.125 and heightDiff is 1278 − 1280 = −2, so mainRoot is placed at y −1 to center it.
		int height = Screen.height;
		Debug.Log(width + "   " + height); 
		
		// 拡大比率
		float ratio = width / 640.0f;
		
		// 画面幅
		float heightDiff = 1136 * ratio - height;
		
		// 上端
		mainRoot.transform.localPosition = new Vector3 (0, heightDiff/2, 0);
		Debug.Log("sabun " + heightDiff/2 + "scale " + ratio);

		// itemNumDic must be filled before the slot sprites below and before updateValue looks
		// keys up in it.
		itemNumDic = new Dictionary<string, int>();
		itemNumDic.Add(ITEM_KEY1,0);
		itemNumDic.Add(ITEM_KEY2,1);
		itemNumDic.Add(ITEM_JYAGUTI,2);
		itemNumDic.Add(ITEM_BIN,3);
		itemNumDic.Add(ITEM_DRIVER1,4);
		itemNumDic.Add(ITEM_DRIVER2,5);
		itemNumDic.Add(ITEM_SOAP,6);
		itemNumDic.Add(ITEM_RULER,7);

		// 初期状態設定
		initSetUp();

		// 画面範囲
		Vector2 offset = new Vector2(0f,60f);


		// Every room canvas gets the same 60-unit vertical offset, and only the first one stays
		// active at startup.
		for(int i = 0 ; i < canvasList.Length ; ++i)
		{
			RectTransform crt = canvasList[i].GetComponent<RectTransform>();

			crt.anchoredPosition = offset;

			// 初期部屋のみアクティブ
			GameObject go = canvasList[i]; 
			if( i == 0)
			{
				go.SetActive(true);
			}else{ 
				go.SetActive(false);
			}
		}

		// 初期アイテム
		for(int i = 0 ; i < havingArray.Length ; ++i)
		{
			// An empty saved slot hides its image; any other entry is looked up in itemNumDic to
			// pick its sprite.
			if(havingArray[i] == string.Empty)
			{
				havingImageList[i].gameObject.SetActive(false);
			}else{
				havingImageList[i].sprite = itemImageList[itemNumDic[havingArray[i]]];

			}
		}

		// 選択アイテム
		selectedSp.gameObject.SetActive(false);


		// 位置情報念のため初期化
		this.rootIndex = 0;
		// road for a top-level view is always rootIndex + 1, so 1 matches index 0.
		this.road = 1;
		
		// 初期アイテム選択
		this.selectedItem = -1;		

		soapCount = 0;

		audioSources= GetComponents<AudioSource>();

		// Fades fadeImage from opaque to transparent over 1.5 s; iTween calls SetValue with each
		// alpha and Complete at the end, which hides the image.
		iTween.ValueTo(this.gameObject,iTween.Hash("from",1.0f,"to",0.0f,"time",1.5f,"onupdate","SetValue","oncomplete","Complete"));

	}

	private void SetValue(float alpha){ fadeImage.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, alpha); }
	private void Complete(){ fadeImage.gameObject.SetActive(false) ;}

	private void initSetUp()
	{
		// Item states are saved as eight comma-separated integers in the order of the ITEM_
		// constants, and the default yields eight zero states.
		string itemInfo = PlayerPrefs.GetString("ITEM","0,0,0,0,0,0,0,0");
		string[] itemStates = itemInfo.Split(',');

		// The default of four commas splits into five empty strings, one per inventory slot.
		string havingInfo = PlayerPrefs.GetString("HAVING",",,,,");
		string[] havingKeys = havingInfo.Split(',');

		Debug.Log("ITEM " + itemInfo);
		Debug.Log("HAVE " + havingInfo);
		
		itemDic = new Dictionary<string, int>();
		itemDic.Add(ITEM_KEY1,int.Parse(itemStates[0]));
		itemDic.Add(ITEM_KEY2,int.Parse(itemStates[1]));
		itemDic.Add(ITEM_JYAGUTI,int.Parse(itemStates[2]));
		itemDic.Add(ITEM_BIN,int.Parse(itemStates[3]));
		itemDic.Add(ITEM_DRIVER1,int.Parse(itemStates[4]));
		itemDic.Add(ITEM_DRIVER2,int.Parse(itemStates[5]));
		itemDic.Add(ITEM_SOAP,int.Parse(itemStates[6]));
		itemDic.Add(ITEM_RULER,int.Parse(itemStates[7]));

		havingArray = new string[5];
		for( int i = 0 ; i < havingKeys.Length ; ++i)
		{
			havingArray[i] = havingKeys[i];
		}

		// C000Mgr.setRoomInfo reads itemDic, so these calls must come after itemDic is built.
		c02Mgr.setRoomInfo();
		c10Mgr.setRoomInfo();
		c12Mgr.setRoomInfo();
		c21Mgr.setRoomInfo();
		c23Mgr.setRoomInfo();
		c30Mgr.setRoomInfo();
		c000Mgr.setRoomInfo();
		c002Mgr.setRoomInfo();
		c122Mgr.setRoomInfo();
		c221Mgr.setRoomInfo();
		c04Mgr.setRoomInfo();

		// A SOUND value of 0 means sound is on, because playSE plays only when soundKbn is 0, and
		// the button shown reflects the current state.
		soundKbn = PlayerPrefs.GetInt("SOUND", 0);
		if(soundKbn == 0){
			sSoundOffBtn.gameObject.SetActive(false);
			sSoundOnBtn.gameObject.SetActive(true);
		}else{
			sSoundOffBtn.gameObject.SetActive(true);
			sSoundOnBtn.gameObject.SetActive(false);		
		}

	}

	// 左右
	public void PushRootBtn(int index)
	{
		// 部屋を移動
		if( index == 1 || index == 3)
		{		
			// 左右
			if( index == 1)
			{
				// Index 1 steps forward and 3 steps back, wrapping within 0–3: forward from 3
				// gives 0, and back from 0 gives 3.
				rootIndex++;
				if( rootIndex == 4)
				{
					rootIndex = 0;
				}
			}else if( index == 3){
				rootIndex--;
				if( rootIndex == -1)
				{
					rootIndex = 3;
				}
			}
			
			// 背景画像表示
			for(int i = 0 ; i < rootList.Length ; ++i)
			{
				GameObject go = rootList[i]; 
				if( i == rootIndex)
				{
					go.gameObject.SetActive(true);
				}else{
					go.gameObject.SetActive(false);
				}
			}

			road = rootIndex + 1;

		}else if(index == 2){

			// Back hides the list one level below the parent and shows the parent. For road 21 the
			// layer is 2, c1List is hidden, rootList[1] is shown and road becomes 2.
			Debug.Log(road);
			// Back button: layer is the parent road.
			int layer = road / 10;
			
			GameObject[] backList = getBackList(layer);
			foreach(GameObject go in backList)
			{
				go.gameObject.SetActive(false);
			}
			
			if( road < 100 ){
				rootList[layer-1].gameObject.SetActive(true);
				// ボタン表示
				buttonL.gameObject.SetActive(true);
				buttonR.gameObject.SetActive(true);
				buttonB.gameObject.SetActive(false);
				
				road = road / 10;
				
			}else{
				
				// For road 211 the layer is 21, so c00List is hidden; x is 2, so c1List entry (211
				// − 200) / 10 = 1 is shown and road becomes 21 + 1 = 22.
				int x = road / 100;
				
				GameObject[] temp = new GameObject[0];
				if(x == 1)
				{
					temp = c0List;
				}else if( x == 2){
					temp = c1List;
				}else if( x == 3){
					temp = c2List;
				}else if( x == 4){
					temp = c3List;
				}else{
					temp = c00List;
				}
				
				temp[(road -(x*100))/10].gameObject.SetActive(true);
				
				road = road / 10+1;
			}
			
		}else if(index == 4){
			// Index 4 opens the settings window, 5 closes the item detail window and 6 closes
			// settings.
			settingWindow.gameObject.SetActive(true);
		}else if(index == 5){
			itemDetailWindow.gameObject.SetActive(false);
		}else if(index == 6){
			settingWindow.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Index 0 turns sound off, and 1 turns it on and then clicks, because playSE runs after
	/// soundKbn is 0. Both save SOUND. Index 2 clicks and loads TitleScene.
	/// </summary>
	public void PushSettingBtn(int index)
	{
		Debug.Log(index);
		if( index == 0)
		{
			soundKbn = 1;
			PlayerPrefs.SetInt("SOUND",soundKbn);
			sSoundOffBtn.gameObject.SetActive(true);
			sSoundOnBtn.gameObject.SetActive(false);
		}else if(index == 1){
			soundKbn = 0;
			playSE(0);
			PlayerPrefs.SetInt("SOUND",soundKbn);
			sSoundOffBtn.gameObject.SetActive(false);
			sSoundOnBtn.gameObject.SetActive(true);
		}else if(index == 2){
			playSE(0);
			Application.LoadLevel("TitleScene");
		}
	}

	// ボタンイベント
	public void PushRoomBtn(int index)
	{
		// Entering a room hides L/R and shows Back. index/10 picks the room list and index%10 − 1
		// the entry, so index 32 shows c2List[1] and sets road to 32.
		buttonL.gameObject.SetActive(false);
		buttonR.gameObject.SetActive(false);
		buttonB.gameObject.SetActive(true);

		GameObject[] tempNext = getNextList(index/10);

		int tempList = (index%10)-1;
		road = index;

		// tempBack is the list being left: the top-level views when road is under 100, otherwise
		// the list for parents 10, 21, 22 or 32. Any other parent leaves it empty, so nothing
		// extra is hidden.
		GameObject[] tempBack = new GameObject[0];
		if( road < 100){
			tempBack = rootList;
		}else{
			if( index/10 == 10 ){
				tempBack = c0List;
			}else if( index/10 == 22 || index/10 == 21 ){
				tempBack = c1List;
			}else if( index/10 == 32 ){
				tempBack = c2List;
			}
		}

		// 移動前画像非表示
		foreach(GameObject go in tempBack)
		{
			go.gameObject.SetActive(false);		
		}

		// 移動前非表示 
		foreach(GameObject go in tempNext)
		{
			go.gameObject.SetActive(false);		
		}

		// 移動先の部屋だせよ
		tempNext[tempList].gameObject.SetActive(true);

	}

	// 鍵押下
	public void PushItemBtn(int index)
	{
		// なければ非表示
		if(havingArray[index] == string.Empty)
		{
			// Tapping an empty slot clears the selection and its highlight.
			selectedItem = -1 ;
			selectedSp.gameObject.SetActive(false);
		}
		else{

			// 押下時に選択していたら詳細
			if(selectedItem == index)
			{
				// A second tap on the selected slot opens the detail window, and soap shows its
				// current stage sprite there.
				if(havingArray[selectedItem] == ITEM_SOAP)
				{
					itemDetailSp.sprite = soapImageList[soapCount];
				}else{
					itemDetailSp.sprite = havingImageList[selectedItem].sprite;
				}
				itemDetailWindow.gameObject.SetActive(true);
			}else{
				
				// 選択中の鍵更新
				selectedItem = index;
				
				// 鍵表示
				selectedSp.gameObject.SetActive(true);
				// Slots are 128 units apart starting at x −256, so slot 0 sits at −256 and slot 4
				// at 256.
				Vector3 position = new Vector3(-256+128*index,-318f,0);
				RectTransform rt = this.selectedSp.GetComponent<RectTransform>();
				rt.localPosition = position;
			}
		}
	}


	/// <summary>
	/// Maps a parent road to its child rooms: 1–4 go to c0List–c3List, other values under 100 to
	/// c00List, and exactly 100 to c000List. Anything above 100 returns an empty array.
	/// </summary>
	private GameObject[] getBackList(int index)
	{
		GameObject[] temp = new GameObject[0];
		if( index == 1)
		{
			temp = c0List;
		}else if( index == 2) {
			temp = c1List;
		}else if( index == 3) {
			temp = c2List;
		}else if( index == 4) {
			temp = c3List;
		}else if( index < 100 )	{
			temp = c00List;
		}else if ( index == 100)	{
			temp = c000List;
		}
		return temp;
	}

	/// <summary>
	/// Uses the same mapping as getBackList, except every value of 100 or more goes to c000List.
	/// </summary>
	private GameObject[] getNextList(int index)
	{
		GameObject[] temp = new GameObject[0];
		if( index == 1)
		{
			temp = c0List;
		}else if( index == 2) {
			temp = c1List;
		}else if( index == 3) {
			temp = c2List;
		}else if( index == 4) {
			temp = c3List;
		}else if( index < 100 )	{
			temp = c00List;
		}else{
			temp = c000List;
		}

		return temp;
	}

	/// <summary>
	/// Sets an item's state and saves all eight states under ITEM, in the order initSetUp parses
	/// them. Value 1 also puts the key in the first empty slot and shows it in the detail window.
	/// Value 2 empties every slot holding the key. Both values save the five slots under HAVING and
	/// clear the selection, and with no free slot, value 1 still saves and plays its sound.
	/// </summary>
	public void updateValue(string key,int value)
	{
		itemDic[key] = value;

		// オブジェクト状態の保存
		string keyList = string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
		                               itemDic[ITEM_KEY1],
		                               itemDic[ITEM_KEY2],
		                               itemDic[ITEM_JYAGUTI],
		                               itemDic[ITEM_BIN],
		                               itemDic[ITEM_DRIVER1],
		                               itemDic[ITEM_DRIVER2],
		                               itemDic[ITEM_SOAP],
		                               itemDic[ITEM_RULER]);
		PlayerPrefs.SetString("ITEM",keyList);
		Debug.Log("SAVE ITEM " + keyList);

		// 鍵所得
		if( value == 1 )
		{
			playSE(1);
			// 空き枠入れる
			for(int i = 0 ; i < havingArray.Length ; ++i)
			{
				if(havingArray[i] == string.Empty)
				{
					havingArray[i] = key;
					itemDetailSp.sprite = itemImageList[itemNumDic[key]];
					itemDetailWindow.gameObject.SetActive(true);
					havingImageList[i].sprite = itemImageList[itemNumDic[key]];
					havingImageList[i].gameObject.SetActive(true);
					break;
				}
			}
			
			// 所持情報保存
			string havingInfo = string.Format("{0},{1},{2},{3},{4}",
			                                  havingArray[0],
			                                  havingArray[1],
			                                  havingArray[2],
			                                  havingArray[3],
			                                  havingArray[4]);
			PlayerPrefs.SetString("HAVING",havingInfo);
			Debug.Log("SAVE HAVE " + havingInfo);

			selectedItem = -1;
			selectedSp.gameObject.SetActive(false);
			
			
		}else if(value == 2){

			// あるか検索
			for(int i = 0 ; i < havingArray.Length ; ++i)
			{
				if( havingArray[i] == key)
				{
					havingArray[i] = string.Empty;
					havingImageList[i].gameObject.SetActive(false);
				}
			}
			// 所持情報保存
			string havingInfo = string.Format("{0},{1},{2},{3},{4}",
			                                  havingArray[0],
			                                  havingArray[1],
			                                  havingArray[2],
			                                  havingArray[3],
			                                  havingArray[4]);
			PlayerPrefs.SetString("HAVING",havingInfo);
			Debug.Log("SAVE HAVE " + havingInfo);

			selectedItem = -1;
			selectedSp.gameObject.SetActive(false);
		}
		

	}

	// 選択中の鍵判定
	public bool isSelected(string need)
	{
		// With no selection nothing matches; otherwise the key in the selected slot is compared
		// with need.
		if( selectedItem == -1 ){
		
			return false;
			
		}else{
			string target = havingArray[selectedItem];
			if( target == need )
			{
				return true;
			}else{
				return false;
			
			}
			
		}
	}

	public int updateSoapImage()
	{
		// Increments the stage and updates the slot holding soap, except when the count reaches 3,
		// where the sprite is left unchanged but the count is still returned.
		soapCount++;
		if(soapCount != 3)
		{
			for( int i = 0 ; i < havingArray.Length ; ++i)
			{
				if(havingArray[i] == ITEM_SOAP)
				{
					havingImageList[i].sprite = soapImageList[soapCount];
					break;
				}
			}
		}
		return  soapCount;

	}

	public void playSE(int index)
	{
		// Any soundKbn other than 0 mutes every effect.
		if(soundKbn != 0)
		{
			return;
		}
		AudioSource audioSource = audioSources[index];
		audioSource.PlayOneShot(audioSource.clip);
	}
}
