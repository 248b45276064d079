// The scene builders: what Unity would read from the scene files. Each creates the objects that
// the scene's scripts use and fills their public fields. Art, sounds and texts are blank
// placeholders named after their use.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Builds the title screen: a TitleMgr on a root object with one click clip, then a canvas with
	/// the title picture, the loading cover, six intro lines, and a hidden skip button and loading
	/// text. Because each GameObject adds itself to Engine.objects when it is made, this creation
	/// order is also the order in which Show prints them.
	/// </summary>
	public static void TitleScene()
	{
		TitleMgr title = Node("TitleMgr", null).AddComponent<TitleMgr>();
		// The clip is only a name, so when it is played the output is the line "Sound: SE click".
		title.gameObject.AddComponent<AudioSource>().clip = new AudioClip("SE click");
		GameObject canvas = Node("canvas", null);
		Picture("title", canvas);
		title.loadImage = Picture("loading cover", canvas);
		title.initText = Enumerable.Range(1, 6).Select(line => Label("intro line " + line, canvas)).ToArray();
		title.skipBtn = Btn("skip", canvas, false);
		title.loadText = Label("loading text", canvas, false);
	}

	/// <summary>
	/// Builds the ending screen: an EndingMgr with two clips (click first, then key, in that order
	/// in its component list), the ending picture, seven lines, the button group, and a hidden
	/// loading cover and text.
	/// </summary>
	public static void EndingScene()
	{
		EndingMgr ending = Node("EndingMgr", null).AddComponent<EndingMgr>();
		ending.gameObject.AddComponent<AudioSource>().clip = new AudioClip("SE click");
		ending.gameObject.AddComponent<AudioSource>().clip = new AudioClip("SE key");
		GameObject canvas = Node("canvas", null);
		Picture("ending", canvas);
		ending.endText = Enumerable.Range(1, 7).Select(line => Label("ending line " + line, canvas)).ToArray();
		// The buttons are children of this plain node, so one SetActive on endBtn shows or hides
		// all four, because activeInHierarchy follows the parents. EndingTests taps pushBtn 0 to 3
		// in the same order as these names: store page, series page, title, ad.
		ending.endBtn = Node("ending buttons", canvas);
		foreach (string button in new[] { "store", "series", "title", "more games" }) Btn(button, ending.endBtn);
		ending.loadImage = Picture("loading cover", canvas, false);
		ending.loadText = Label("loading text", canvas, false);
	}

	// The room managers sit on objects of their own, made before GameMgr's, so that they start
	// before GameMgr.Start restores the saved game into them.
	public static void PlayScene()
	{
		// Manager names each object after its type, which is the name that the host's "<Type>
		// <method>" command matches through Engine.Find. Find returns the first behaviour of that
		// type, so each manager type is made once.
		C00Mgr c00 = Manager<C00Mgr>();
		C02Mgr c02 = Manager<C02Mgr>();
		C04Mgr c04 = Manager<C04Mgr>();
		C10Mgr c10 = Manager<C10Mgr>();
		C12Mgr c12 = Manager<C12Mgr>();
		C20Mgr c20 = Manager<C20Mgr>();
		C21Mgr c21 = Manager<C21Mgr>();
		C23Mgr c23 = Manager<C23Mgr>();
		C30Mgr c30 = Manager<C30Mgr>();
		C31Mgr c31 = Manager<C31Mgr>();
		C000Mgr c000 = Manager<C000Mgr>();
		C002Mgr c002 = Manager<C002Mgr>();
		C122Mgr c122 = Manager<C122Mgr>();
		C221Mgr c221 = Manager<C221Mgr>();
		C0000Mgr c0000 = Manager<C0000Mgr>();

		GameMgr mgr = Manager<GameMgr>();
		// Each sound gets its own AudioSource, in this order. Playing one prints "Sound: SE " plus
		// its name, and the tests look for exactly that text.
		string[] sounds = { "click", "get item", "use bin", "dial", "driver", "gimmick", "box open", "lock open", "soap", "door open", "door locked", "curtain" };
		foreach (string sound in sounds) mgr.gameObject.AddComponent<AudioSource>().clip = new AudioClip("SE " + sound);
		mgr.c00Mgr = c00;
		mgr.c02Mgr = c02;
		mgr.c04Mgr = c04;
		mgr.c10Mgr = c10;
		mgr.c12Mgr = c12;
		mgr.c21Mgr = c21;
		mgr.c23Mgr = c23;
		mgr.c30Mgr = c30;
		mgr.c000Mgr = c000;
		mgr.c002Mgr = c002;
		mgr.c122Mgr = c122;
		mgr.c221Mgr = c221;

		// The canvas sits under mainRoot, so moving mainRoot moves the whole layout. PlayTests
		// expects its localPosition.y to be 68 on a 640x1000 screen.
		mgr.mainRoot = Node("main root", null);
		GameObject canvas = Node("canvas", mgr.mainRoot);
		mgr.canvasList = new[] { canvas };
		// Only "wall 1" starts active (wall == 1), so play opens on road 1. rootList[road - 1] is
		// that road's wall; for example, road 4 shows rootList[3].
		mgr.rootList = new[] { 1, 2, 3, 4 }.Select(wall => Picture("wall " + wall, canvas, wall == 1).gameObject).ToArray();
		// Each list holds the hidden views of one wall, named after their roads; for example,
		// c0List[2] is "view 13" and c00List[2] is "view 223". The index in a list is not the road
		// number.
		mgr.c0List = Views(canvas, 11, 12, 13, 14, 15);
		mgr.c1List = Views(canvas, 21, 22, 23);
		mgr.c2List = Views(canvas, 31, 32, 33, 34);
		mgr.c3List = Views(canvas, 41, 42);
		mgr.c00List = Views(canvas, 101, 102, 223, 324);
		mgr.c000List = Views(canvas, 1001);
		// This key picture belongs to view 33, and c221.image is a separate "key2" picture in view
		// 324.
		mgr.room2KeyImg = Picture("key2 seen from afar", mgr.c2List[2]);
		// Ten sprites, "digit 0" to "digit 9", so each sprite's index equals the digit it shows.
		// Both dial locks share this one array.
		Sprite[] digits = Sprites("digit", 10);

		c00.mgr = mgr;
		c00.c000Mgr = c000;

		// Each block points view at the list entry its room is drawn on and builds its pictures
		// and buttons under it. They show only while that view and its parents are active.
		GameObject view = mgr.c0List[2];
		c02.mgr = mgr;
		c02.roomImageList = Sprites("C02 room", 5);
		// The first sprite of the list is passed in, so the picture starts as "C02 room 0". It is
		// the same Sprite object as roomImageList[0], which is why the tests can compare sprites
		// by name ("C02 room 1" to "C02 room 4").
		c02.roomImage = Picture("C02 room", view, true, c02.roomImageList[0]);
		c02.arrow = Picture("arrow", view);
		c02.jyaguti = Picture("jyaguti", view);
		c02.leftBtn = Btn("left lever", view);
		c02.rightBtn = Btn("right lever", view);
		c02.jyagutiBtn = Btn("jyaguti button", view);

		view = mgr.c0List[4];
		c04.mgr = mgr;
		c04.doorImage = Picture("C04 door", view);
		// This sprite is on no object; the tests expect the door picture to carry this name once
		// key1 has opened the door.
		c04.endingDoor = new Sprite("C04 door open");
		c04.keyBtn = Btn("keyhole", view);
		c04.finishBtn = Btn("exit", view, false);

		view = mgr.c1List[0];
		c10.mgr = mgr;
		c10.jyaguti1 = Picture("faucet", view);
		c10.jyaguti2 = Picture("faucet running", view);
		c10.waterBtn = Btn("water", view);

		view = mgr.c1List[2];
		c12.mgr = mgr;
		// The overlays for C12, C30's bed and C31 start hidden; RoomTests expects changeImage to
		// show them on one tap and hide them on the next.
		c12.image = Picture("C12 overlay", view, false);
		c12.c122Mgr = c122;

		view = mgr.c2List[0];
		c20.mgr = mgr;
		c20.spriteList = Sprites("C20", 2);
		c20.image = Picture("C20", view, true, c20.spriteList[0]);
		c20.change1Btn = Btn("C20 change 1", view);
		c20.change2Btn = Btn("C20 change 2", view, false);

		c21.mgr = mgr;
		c21.roomImage = Picture("bin spot", mgr.c2List[1]);

		view = mgr.c2List[3];
		c23.mgr = mgr;
		c23.roomImageList = Sprites("C23 room", 3);
		c23.roomImage = Picture("C23 room", view, true, c23.roomImageList[0]);
		c23.rulerImage = Picture("ruler", view);
		c23.driverBtn = Btn("driver1 button", view, false);

		view = mgr.c3List[0];
		c30.mgr = mgr;
		c30.roomImageList = Sprites("C30 room", 3);
		c30.roomImage = Picture("C30 room", view, true, c30.roomImageList[0]);
		c30.bedImage = Picture("C30 overlay", view, false);
		c30.curtainBtn1 = Btn("curtain open", view);
		c30.curtainBtn2 = Btn("curtain close", view, false);

		c31.mgr = mgr;
		c31.image = Picture("C31 overlay", mgr.c3List[1], false);

		view = mgr.c00List[0];
		c000.mgr = mgr;
		c000.c0000Mgr = c0000;
		c000.itemImageList = Sprites("C000 box", 3);
		c000.image = Picture("C000 box", view, true, c000.itemImageList[0]);
		// Both fields receive the same array object, so the box's three sprites are the same for
		// C000Mgr and for the roomImage on its picture.
		c000.image.gameObject.AddComponent<roomImage>().spriteList = c000.itemImageList;
		c000.roomBtn = Btn("box lock", view);
		c000.eventBtn = Btn("soap button", view, false);

		view = mgr.c00List[1];
		c002.mgr = mgr;
		c002.roomImageList = Sprites("C002 drawer", 2);
		c002.roomImage = Picture("C002 drawer", view, true, c002.roomImageList[0]);
		c002.itemImage = Picture("driver2", view, false);
		c002.driverBtn = Btn("driver2 button", view, false);

		view = mgr.c00List[2];
		c122.mgr = mgr;
		c122.btnImageList = digits;
		c122.roomImageList = Sprites("C122 room", 2);
		c122.roomImage = Picture("C122 room", view, true, c122.roomImageList[0]);
		// Three dials, "dial 1" to "dial 3", stored in btnList[0] to btnList[2]. RoomTests presses
		// them with PushBtn and the zero-based index.
		c122.btnList = Enumerable.Range(1, 3).Select(dial => Btn("dial " + dial, view)).ToArray();
		c122.binImage = Picture("bin", view, false);
		c122.binBtn = Btn("bin button", view, false);

		c221.mgr = mgr;
		c221.image = Picture("key2", mgr.c00List[3]);

		view = mgr.c000List[0];
		c0000.mgr = mgr;
		c0000.c000Mgr = c000;
		c0000.btnImageList = digits;
		// The box lock has six dials and shares the same digit sprites; RoomTests opens it with
		// "534120".
		c0000.btnList = Enumerable.Range(1, 6).Select(dial => Btn("dial " + dial, view)).ToArray();

		// Left and right start shown and back starts hidden. PlayTests expects left to be hidden
		// inside a view, and back to be hidden again once play returns to a wall.
		mgr.buttonL = Btn("button L", canvas);
		mgr.buttonR = Btn("button R", canvas);
		mgr.buttonB = Btn("button B", canvas, false);
		// There are five slots, matching the five comma-separated entries of the saved HAVING
		// string, such as "soap,ruler,,,".
		mgr.havingImageList = Enumerable.Range(1, 5).Select(slot => Picture("slot " + slot, canvas)).ToArray();
		mgr.selectedSp = Picture("cursor", canvas);
		// There are eight items in this order. In the tests' saved ITEM strings, position i
		// belongs to the i-th item here: "0,0,0,0,1,0,0,1" sets driver1 (index 4) and ruler (index
		// 7).
		mgr.itemImageList = new[] { "key1", "key2", "jyaguti", "bin", "driver1", "driver2", "soap", "ruler" }.Select(item => new Sprite("item " + item)).ToArray();
		// There are four wear stages, "soap wear 0" to "soap wear 3"; RoomTests expects stage 1
		// after the first wash.
		mgr.soapImageList = Sprites("soap wear", 4);
		mgr.itemDetailWindow = Picture("item detail window", canvas, false);
		// The detail picture is a child of the hidden window, so it appears only while the window
		// is shown.
		mgr.itemDetailSp = Picture("item detail", mgr.itemDetailWindow.gameObject);
		mgr.settingWindow = Picture("setting window", canvas, false);
		mgr.sSoundOnBtn = Btn("sound on", mgr.settingWindow.gameObject);
		mgr.sSoundOffBtn = Btn("sound off", mgr.settingWindow.gameObject);
		// Made last, so Show lists the fade image last. It starts active and at full alpha, and
		// PlayTests expects it to be partly faded after the first second and hidden one second
		// later.
		mgr.fadeImage = Picture("fade", canvas);
	}

	private static T Manager<T>() where T : MonoBehaviour, new()
	{
		// T needs new() because AddComponent creates the component itself; the object has no
		// parent, so it is a root.
		return Node(typeof(T).Name, null).AddComponent<T>();
	}

	private static GameObject Node(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		// For a root, parent?.transform gives null. SetActive below sets only this object's own
		// flag, and whether it is shown still depends on its parents.
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go;
	}

	private static Image Picture(string name, GameObject parent, bool active = true, Sprite sprite = null)
	{
		Image image = Node(name, parent, active).AddComponent<Image>();
		// With no sprite given, the picture gets a sprite named after the object, so Show prints
		// lines such as "cursor [cursor]".
		image.sprite = sprite ?? new Sprite(name);
		return image;
	}

	private static Button Btn(string name, GameObject parent, bool active = true)
	{
		// The Button sits on the same object as its Image, which is how Button.image finds the
		// picture.
		return Picture(name, parent, active).gameObject.AddComponent<Button>();
	}

	private static Text Label(string name, GameObject parent, bool active = true)
	{
		Text text = Node(name, parent, active).AddComponent<Text>();
		text.text = name;
		return text;
	}

	private static Sprite[] Sprites(string name, int count)
	{
		// Numbering starts at zero: Sprites("C20", 2) gives "C20 0" and "C20 1", and a count of 0
		// gives an empty array.
		return Enumerable.Range(0, count).Select(index => new Sprite(name + " " + index)).ToArray();
	}

	// The views of one list, each hidden at load, named after its road.
	private static GameObject[] Views(GameObject canvas, params int[] roads)
	{
		// Each view is a hidden Picture under the canvas, so every view also carries a sprite
		// named "view <road>".
		return roads.Select(road => Picture("view " + road, canvas, false).gameObject).ToArray();
	}
}
