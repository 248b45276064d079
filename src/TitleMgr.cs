/*
 * Drives the title screen. Awake lays out a row of five icon ads through an Android plugin when
 * the screen has spare height, and Start requests a bottom banner and hides the loading overlay
 * and intro texts. pushBtn either starts a new game, clearing saved data except SOUND and setting
 * INIT, continues a saved one, or skips the intro. A new game fades in six intro texts, while
 * continue and skip reach changeScene, which animates a loading text and loads PlayScene
 * asynchronously.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

using GoogleMobileAds.Api;

public class TitleMgr : MonoBehaviour {

	private AudioSource seClick;

	public Image loadImage;
	public Text loadText;

	public Text[] initText;
	public Button skipBtn;

	/// <summary>
	/// Starts at 0 and becomes 1 on the first changeScene call, so the scene load starts only once.
	/// </summary>
	private int status;


	private const string IMOBILE_BANNER_PID = "YOUR_IMOBILE_PUBLISHER_ID";
	private const string IMOBILE_BANNER_MID = "YOUR_IMOBILE_MEDIA_ID";
	private const string IMOBILE_BANNER_SID = "YOUR_IMOBILE_SPOT_ID";
	
	private AndroidJavaClass plugin;
	private AndroidJavaClass unityPlayer;
	private AndroidJavaClass gfAppController;
	private AndroidJavaObject activity;


	void Awake()
	{
		// 画面長さ
		int width = Screen.width;
		// The title layout is 960 units tall at a width of 640, and icons are placed only when
		// more than 90 pixels remain. On a 720x1280 screen the ratio is 1.125, the layout height
		// 1080 and the spare height 200.
		int height = Screen.height;
		
		// 拡大比率
		float ratio = width / 640.0f;
		
		// 画面幅
		float layoutHeight = 960 * ratio;
		
		// アイコン広告
		if( height - layoutHeight > 90)
		{
			Debug.Log("aaaaaaaaaaaaaaaaaaaaaaa in");
			Debug.Log("unity aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa1");
			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			
			Debug.Log("unity aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa2");
			plugin = new AndroidJavaClass("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");
			plugin.CallStatic("activateGF", activity, false, true, true);
			
			// icon_ad configuration
			plugin.CallStatic("initIconAd", activity);
			int count = 5;
			
			// Icon size is 1.1 times the spare height, capped at a fifth of the width so five fit:
			// for 720x1280, 220 is capped to 144.
			int icon = (int)((height - layoutHeight) * 1.1);
			if( icon > width / count){
				icon = width / count ;
			}
			Debug.Log("aaaaa icon" + icon);
			// Each icon is centered in one of five equal columns, so with a width of 720 and an
			// icon of 144 the left edges are 0, 144, 288, 432 and 576.
			plugin.CallStatic("setIconAd", activity, icon, icon, (int)((float)width / count * 0.5f-icon/2f), 0);
			plugin.CallStatic("setIconAd", activity, icon, icon, (int)((float)width / count * 1.5f-icon/2f), 0);
			plugin.CallStatic("setIconAd", activity, icon, icon, (int)((float)width / count * 2.5f-icon/2f), 0);
			plugin.CallStatic("setIconAd", activity, icon, icon, (int)((float)width / count * 3.5f-icon/2f), 0);
			plugin.CallStatic("setIconAd", activity, icon, icon, (int)((float)width / count * 4.5f-icon/2f), 0);
			Debug.Log("aaaaa" + width/4.0f*3.0f);
			Debug.Log("unity aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa3");
			// Loading happens only after all five positions are registered.
			plugin.CallStatic("loadIconAd", activity);
			
			Debug.Log("unity aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa4");
		}
	}

	// Use this for initialization
	void Start () {
		BannerView bannerView = new BannerView("YOUR_ADMOB_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);

		AudioSource[]	audioSources = GetComponents<AudioSource>();
		// The click sound is the first AudioSource on this object.
		seClick = audioSources[0];

		status = 0;

		// The overlay and texts start hidden at zero alpha, so the later fades begin fully
		// transparent.
		loadImage.gameObject.SetActive(false);
		loadImage.gameObject.GetComponent<Image>().color =  new Color(1.0f, 1.0f, 1.0f, 0.0f);
		for(int i = 0 ; i < initText.Length ; ++i)
		{
			Text text = initText[i];
			text.gameObject.SetActive(false);
			text.gameObject.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		}
	
	}

	void OnApplicationPause(bool pauseStatus)
	{
		// On resume the plugin is looked up and activated again before icons restart; on pause
		// they are stopped only if plugin was set.
		if( pauseStatus == false)
		{
			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			
			plugin = new AndroidJavaClass("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");
			plugin.CallStatic("activateGF", activity, false, true, true);
			
			plugin.CallStatic("startIconAd", activity);
		}else if(plugin != null){
			plugin.CallStatic("stopIconAd",activity);
		}
	}
		
	// タイトル画面のタップイベント
	public void pushBtn(int index)
	{
		// ロード画面
		loadImage.gameObject.SetActive(true);

		seClick.PlayOneShot(seClick.clip);

		// はじめから
		if( index == 0)
		{
			// データ削除
			int sound = PlayerPrefs.GetInt("SOUND",0);
			
			// DeleteAll wipes every preference, so SOUND is read beforehand and written back. INIT
			// records that a game was started, which continue checks.
			PlayerPrefs.DeleteAll();

			PlayerPrefs.SetInt("SOUND",sound);
			PlayerPrefs.SetInt("INIT",1);

			iTween.ValueTo(this.gameObject,iTween.Hash("from",0.0f,"to",1.0f,"time",1.0f,"onupdate","SetValue","oncomplete","CompleteNew"));
		}else if(index == 1)// つづきから
		{
			// 初期確認
			int isInit = PlayerPrefs.GetInt("INIT",0);
			// Without INIT, continue falls back to a new game.
			if(isInit == 0)
			{
				// 初期処理に飛ばす
				pushBtn(0);	
			}else{
				iTween.ValueTo(this.gameObject,iTween.Hash("from",0.0f,"to",1.0f,"time",1.0f,"onupdate","SetValue","oncomplete","changeScene"));
			}
		}else if(index == 2){
			skipBtn.gameObject.SetActive(false);
			changeScene();
		}
	}

	private void SetValue(float alpha){ loadImage.gameObject.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, alpha); }

	// フェード
	private void CompleteNew()
	{
		skipBtn.gameObject.SetActive(true);
		for(int i = 0 ; i < initText.Length ; ++i)
		{
			initText[i].gameObject.SetActive(true);
		}

		// The six intro texts each fade in over 2 s, started 2.5 s apart, which needs at least six
		// initText entries.
		iTween.ValueTo(this.gameObject,iTween.Hash("from",0.0f,"to",1.0f,"time",2.0f,"onupdate","textAlpha1"));
		iTween.ValueTo(this.gameObject,iTween.Hash("from",0.0f,"to",1.0f,"time",2.0f,"delay",2.5f,"onupdate","textAlpha2"));
		iTween.ValueTo(this.gameObject,iTween.Hash("from",0.0f,"to",1.0f,"time",2.0f,"delay",5.0f,"onupdate","textAlpha3"));
		iTween.ValueTo(this.gameObject,iTween.Hash("from",0.0f,"to",1.0f,"time",2.0f,"delay",7.5f,"onupdate","textAlpha4"));
		iTween.ValueTo(this.gameObject,iTween.Hash("from",0.0f,"to",1.0f,"time",2.0f,"delay",10.0f,"onupdate","textAlpha5"));
		iTween.ValueTo(this.gameObject,iTween.Hash("from",0.0f,"to",1.0f,"time",2.0f,"delay",12.5f,"onupdate","textAlpha6"));
	}

	// Update is called once per frame
	void Update () {
		
	}
	
	private void changeScene()
	{
		if(status != 0)
		{
			return;
		}
		status = 1;
		loadText.gameObject.SetActive(true);
		
		// Loops a tween from 0 to 4 every 3 s, and setText turns the value into zero to three
		// dots.
		iTween.ValueTo(this.gameObject,iTween.Hash("from",0,"to",4,"time",3,"looptype",iTween.LoopType.loop,"onupdate","setText"));
		StartCoroutine("loadPlayScene");
	}

	private IEnumerator loadPlayScene()
	{
		// Polls the load at each frame end until it reports done.
		AsyncOperation async = Application.LoadLevelAsync("PlayScene");

		do
		{
			Debug.Log ("progress: " + async.progress + "isDone: " + async.isDone);
			
			yield return new WaitForEndOfFrame ();
		} while (!async.isDone);
		
		Debug.Log ("Loading complete");		
	}
	
	// ロード文言
	private void setText(int value)
	{
		Debug.Log("value" + value);
		if (value == 0) {
			loadText.text = "Loading";				
		} else if (value == 1) {
			loadText.text = "Loading.";
		} else if (value == 2) {
			loadText.text = "Loading..";
		} else if (value == 3) {
			loadText.text = "Loading...";
		}
	}

	/// <summary>
	/// Each of these sets the alpha of one intro text, keeping it white.
	/// </summary>
	private void textAlpha1(float alpha){ initText[0].gameObject.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, alpha); }
	private void textAlpha2(float alpha){ initText[1].gameObject.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, alpha); }
	private void textAlpha3(float alpha){ initText[2].gameObject.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, alpha); }
	private void textAlpha4(float alpha){ initText[3].gameObject.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, alpha); }
	private void textAlpha5(float alpha){ initText[4].gameObject.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, alpha); }
	private void textAlpha6(float alpha){ initText[5].gameObject.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, alpha); }
}
