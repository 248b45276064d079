using UnityEngine;

/// <summary>
/// Room view that only forwards navigation taps to GameMgr.
/// </summary>
public class C00Mgr : MonoBehaviour {

	public GameMgr mgr;
	public C000Mgr c000Mgr;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PushRoomBtn(int index){
		Debug.Log("aaa");
		mgr.PushRoomBtn(index);
	}
}
