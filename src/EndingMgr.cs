/*
 * Runs the ending screen: six texts fade in one after another through iTween, then the final text
 * appears and, half a second later, the button. A Google Mobile Ads interstitial is loaded at
 * start, reloaded after it is closed, and released on destroy. pushBtn routes button presses by
 * index.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class EndingMgr : MonoBehaviour {
	/// <summary>
	/// Set from the first and second AudioSource components in Start, so the object needs at least
	/// two.
	/// </summary>
	AudioSource seClick;
	AudioSource seKey;

	public Image loadImage;
	public Text loadText;
	/// <summary>
	/// The tweens fade in entries 0 to 5 and Complete shows the last one, so seven entries keep
	/// these roles apart.
	/// </summary>
	public Text[] endText;
	public GameObject endBtn;
	private int status;

	public InterstitialAd interstitial;

	void Start () {
		//Componentから追加されたオーディオソースを全て取得
		AudioSource[] audioSources = GetComponents<AudioSource>();
		seClick = audioSources[0];
		seKey = audioSources[1];
		status = 0;

		this.endBtn.gameObject.SetActive(false);

		this.RequestInterstitial();
		//コールバックの登録
		this.interstitial.AdClosed += (sender, args) =>
		{
			this.interstitial.Destroy();
			this.RequestInterstitial();
		};

		// Each entry except the last is made active but fully transparent, so the tweens can fade
		// it in.
		for(int i = 0; i < this.endText.Length-1; i++){
			this.endText[i].gameObject.SetActive(true);
			this.endText[i].gameObject.GetComponent<Text>().color = new Color(1.0f,1.0f,1.0f,0.0f);
		}
		this.endText[this.endText.Length-1].gameObject.SetActive(false);

		// Each tween sends a value rising from 0 to 1 over 2 s to the named method. Starts are 2.5
		// s apart, so the sixth runs from 12.5 s to 14.5 s and then calls Complete.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 2.0f, "onupdate", "textAlpha1"));
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 2.0f, "delay", 2.5f, "onupdate", "textAlpha2"));
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 2.0f, "delay", 5.0f, "onupdate", "textAlpha3"));
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 2.0f, "delay", 7.5f, "onupdate", "textAlpha4"));
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 2.0f, "delay", 10.0f, "onupdate", "textAlpha5"));
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 2.0f, "delay", 12.5f, "onupdate", "textAlpha6", "oncomplete", "Complete"));
	}

	public void displayInterstitial(){
		// Works only on Android: builds the SDK controller through the Java bridge and passes it
		// Unity's current activity.
		AndroidJavaObject gameFeatApp = new AndroidJavaObject("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
		gameFeatApp.Call("show", activity);
	}

	public void RequestInterstitial()
	{
		//本番(TestID:ca-app-pub-3940256099942544/1033173712)
		interstitial = new InterstitialAd("YOUR_AD_UNIT_ID");
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	// The interstitial left loaded when the scene unloads is released with it.
	void OnDestroy(){
		this.interstitial.Destroy();
	}

	public void Complete(){
		Debug.Log("a");
		this.seKey.PlayOneShot (this.seKey.clip);
		this.endText[this.endText.Length-1].gameObject.SetActive(true);
		// last is called by name after 0.5 s, so the button appears after the final text.
		this.Invoke ("last", 0.5f);
	}

	void last(){
		this.endBtn.gameObject.SetActive(true);
	}

	public void pushBtn(int index){	//ボタンを押したときの処理
		this.seClick.PlayOneShot (this.seClick.clip);
		// Indices 0 and 1 open external pages, 2 loads TitleScene and 3 shows the Android-side ad.
		// Other values only play the click.
		if (index == 0) {
			Application.OpenURL("market://details?id=com.example.apps.escape");
		} else if (index == 1) {
			Application.OpenURL("http://games.example/EscapeRoom/EscapeSeries.html");
		} else if (index == 2) {
			Application.LoadLevel("TitleScene");
		} else if (index == 3) {
			this.displayInterstitial ();


		}
	}

	/// <summary>
	/// Keeps the text white and sets only its alpha from the tween value.
	/// </summary>
	private void textAlpha1(float alpha){
		this.endText [0].gameObject.GetComponent<Text>().color = new Color (1.0f, 1.0f, 1.0f, alpha);
	}

	private void textAlpha2(float alpha){
		this.endText [1].gameObject.GetComponent<Text>().color = new Color (1.0f, 1.0f, 1.0f, alpha);
	}

	private void textAlpha3(float alpha){
		this.endText [2].gameObject.GetComponent<Text>().color = new Color (1.0f, 1.0f, 1.0f, alpha);
	}

	private void textAlpha4(float alpha){
		this.endText [3].gameObject.GetComponent<Text>().color = new Color (1.0f, 1.0f, 1.0f, alpha);
	}

	private void textAlpha5(float alpha){
		this.endText [4].gameObject.GetComponent<Text>().color = new Color (1.0f, 1.0f, 1.0f, alpha);
	}

	private void textAlpha6(float alpha){
		this.endText [5].gameObject.GetComponent<Text>().color = new Color (1.0f, 1.0f, 1.0f, alpha);
	}
}
