/*
 * Builds and runs a scrolling main menu of eleven stacked, full-width buttons, plus a
 * colour-editing panel placed one screen to the right of it, all made from prefabs at start-up.
 * Init creates every object and routes clicks and slider moves back to this component by method
 * name. The handlers then update shared state in ThemeManager, SoundManager and SaveManager, or
 * pass control to GameSceneManager to start a mode. UIInPosition is the shared lock: each animated
 * transition clears it, and an iTween or coroutine completion callback sets it again. Colour edits
 * from either panel go through ThemeChange, which recolours every block and label in a fixed
 * alternating pattern.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Click and scroll handlers are reached by message name from tk2d components, so every public
/// method named in a SendMessage...MethodName string below must keep its exact name.
/// GetScreenAndShare also expects a ShareController component on this same GameObject.
/// </summary>
public class UIManager : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, which Unity runs before any Start, so other scripts can read it from
	/// their own Start.
	/// </summary>
	public static UIManager Instance;
	/// <summary>
	/// True from the moment the slide toward the colour panel starts until OnClick_Back begins the
	/// slide back. Update reads it, so Escape only does something while the colour panel is the
	/// current view.
	/// </summary>
	private bool ShowTheme;
	/// <summary>
	/// Init instantiates this prefab and expects it to carry tk2dUILayout and tk2dUIScrollableArea
	/// components and a direct child named "Content" that holds the buttons.
	/// </summary>
	public GameObject ScrollPrefab;

	//主菜单
	[HideInInspector]
	public GameObject Button_Theme;				//调色板
	[HideInInspector]
	public GameObject Button_Jingdian;			//经典
	[HideInInspector]
	public GameObject Button_Jieji;				//街机
	[HideInInspector]
	public GameObject Button_Chan;				//禅
	[HideInInspector]
	public GameObject Button_Jisu;				//极速
	[HideInInspector]
	public GameObject Button_Jieli;				//接力
	[HideInInspector]
	public GameObject Button_Xianjin;			//陷阱
	[HideInInspector]
	public GameObject Button_Shuangji;			//双击
	[HideInInspector]
	public GameObject Button_Sound;				//音效
	[HideInInspector]
	public GameObject Button_Share;				//分享
	[HideInInspector]
	public GameObject Button_Hint;				//提示

	/// <summary>
	/// Init overwrites this with a fresh instance of ScrollPrefab, so any value set in the
	/// inspector is replaced at start-up.
	/// </summary>
	public GameObject ScrollView_MainMenu;		//滚动列表
	private Transform ScrollContent_MainMenu;	//滚动列表Content
	/// <summary>
	/// Cleared when a guarded transition starts and set again only by MoveInPosition or
	/// OnShowMainMenu. While it is false, the mode, colour-panel and back handlers do nothing, so
	/// taps during an animation cannot start a second one.
	/// </summary>
	public bool UIInPosition = true;			//按钮在位置上？判断能否进行操作

	[HideInInspector]
	public tk2dTextMesh Text_Theme;				//调色板
	[HideInInspector]
	public tk2dTextMesh Text_Jingdian;			//经典
	[HideInInspector]
	public tk2dTextMesh Text_Jieji;				//街机
	[HideInInspector]
	public tk2dTextMesh Text_Chan;				//禅
	[HideInInspector]
	public tk2dTextMesh Text_Jisu;				//极速
	[HideInInspector]
	public tk2dTextMesh Text_Jieli;				//接力
	[HideInInspector]
	public tk2dTextMesh Text_Xianjin;			//陷阱
	[HideInInspector]
	public tk2dTextMesh Text_Shuangji;			//双击
	[HideInInspector]
	public tk2dTextMesh Text_Sound;				//音效
	[HideInInspector]
	public tk2dTextMesh Text_Share;				//分享
	[HideInInspector]
	public tk2dTextMesh Text_Hint;				//提示

	/// <summary>
	/// Each instance must have both a tk2dUIScrollbar, whose Value in the 0 to 1 range is read as
	/// one colour channel, and a SliderColorControl for tinting.
	/// </summary>
	public GameObject SliderPrefab;
	//调色
	public GameObject ScrollView_Theme;			//滚动列表
	private Transform ScrollContent_Theme;		//滚动列表Content
	/// <summary>
	/// Replaced in Init by a new empty GameObject that parents the back button and both colour
	/// panels.
	/// </summary>
	public GameObject ThemePanel;				//调色板面板

	private GameObject Button_Back;				//返回
	private GameObject Text_Back;

	private GameObject GoodColorPanel;			//好色颜色面板
	private GameObject Slider_Good_R;			//滑动R
	private GameObject Slider_Good_G;			//滑动G
	private GameObject Slider_Good_B;			//滑动B
	private GameObject Text_Good_Random;		//随机

	private GameObject BadColorPanel;			//坏色颜色面板
	private GameObject Slider_Bad_R;			//滑动R
	private GameObject Slider_Bad_G;			//滑动G
	private GameObject Slider_Bad_B;			//滑动B
	private GameObject Text_Bad_Random;			//随机


	/// <summary>
	/// Every menu button and colour panel is cloned from this prefab. If a clone lacks a
	/// tk2dSlicedSprite, Init logs an error and returns at that point, so everything after it is
	/// never built and its fields stay null.
	/// </summary>
	public GameObject BaseBlockPrefab;
	/// <summary>
	/// Every label is cloned from this prefab and must carry a tk2dTextMesh. Its existing scale is
	/// multiplied, not replaced, so the prefab's own scale acts as the base.
	/// </summary>
	public GameObject TextPrefab;

	/// <summary>
	/// Scratch reference that Init reuses for each block it builds. It holds no state between
	/// calls.
	/// </summary>
	private tk2dSlicedSprite SlicedSpriteScript;

	/// <summary>
	/// Set once in Init: the width is the camera's target width, and the height is a third of it.
	/// </summary>
	private float Button_Width;					//按钮宽度
	private float Button_Height;				//按钮高度

	/// <summary>
	/// Holds the eleven menu buttons in top-to-bottom order. That order sets the stagger of the
	/// slide animations, and the last entry carries the completion callback. The back button and
	/// colour panels are not in it.
	/// </summary>
	private List<GameObject> ButtonList;		//组件列表



	void Awake(){
		Instance = this;
	}


	// Use this for initialization
	void Start () {
		// Init must run before anything else touches the button or slider fields. Every handler
		// and ThemeChange dereference them.
		Init ();
		// Sign-in is asynchronous. ProcessAuthentication is called later with the outcome, and the
		// menu works whether or not it succeeds.
		Social.localUser.Authenticate (ProcessAuthentication);
	}

	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held. That is harmless, because OnClick_Back
		// acts only when UIInPosition is true, and it clears both that lock and ShowTheme on its
		// first run.
		if (ShowTheme == true && Input.GetKey(KeyCode.Escape))
		{
			OnClick_Back();
		}
	}
		
	/// <summary>
	/// On success, requests the scores of the leaderboard with this id. HandleScoreLoaded receives
	/// them later. On failure, it only logs.
	/// </summary>
	void ProcessAuthentication (bool success) {
		if (success) {
			Social.LoadScores("Leaderboard_High_Score", HandleScoreLoaded);
			Debug.Log ("Authenticated, checking achievements");
		}
		else {
			Debug.Log ("Failed to Authenticate");
		}
	}	
	/// <summary>
	/// Only logs each returned score between start and end markers. Nothing is stored or shown in
	/// the menu.
	/// </summary>
	void HandleScoreLoaded (UnityEngine.SocialPlatforms.IScore[] score){
		Debug.Log ("Score Load Start.");
		for (int i = 0; i < score.Length; i++) {
			Debug.Log ("Score:" + score[i].ToString());
		}
		Debug.Log ("Score Load End.");
	}


	/// <summary>
	/// Builds the whole interface in one pass. It creates the scroll view, then the eleven menu
	/// buttons stacked downward one button-height apart, then sizes the scroll area. After that it
	/// builds the colour panel one screen width to the right, with a back button and two panels of
	/// three RGB sliders and a random label each. Each block is positioned in world space before it
	/// is parented, because assigning transform.parent keeps the world position. An early return on
	/// a missing sprite leaves the remaining objects unbuilt.
	/// </summary>
	void Init(){
		//ScrollView
		ScrollView_MainMenu = Instantiate (ScrollPrefab) as GameObject;
		ScrollView_MainMenu.name = "ScrollView_MainMenu";
		// Sets the layout bounds to a full screen of the camera's target resolution, from the
		// origin to (width, height).
		ScrollView_MainMenu.GetComponent<tk2dUILayout> ().SetBounds (Vector3.zero, new Vector3 (tk2dCamera.Instance.TargetResolution.x, tk2dCamera.Instance.TargetResolution.y, 0f));
		// Shifts the scroll view left by two block widths and up by two block heights, as defined
		// by GameSceneManager. It sits at z = -5.
		ScrollView_MainMenu.transform.position = new Vector3 (-2 * GameSceneManager.Instance.BlockWidth, 2 * GameSceneManager.Instance.BlockHeight, -5);

		// Looks for the direct child named "Content". If several children share that name, the
		// last one wins. If none does, ScrollContent_MainMenu stays null, and the buttons end up
		// at the scene root instead of inside the scroll area.
		for (int i=0; i<ScrollView_MainMenu.transform.childCount; i++) {
			if (ScrollView_MainMenu.transform.GetChild (i).name == "Content") {
				ScrollContent_MainMenu = ScrollView_MainMenu.transform.GetChild (i);
			}
		}

		//button
		Button_Width = tk2dCamera.Instance.TargetResolution.x;
		// For a target width of 720 this gives 720 by 240 buttons, so three fit in a screen height
		// of 720 and about five and a third in 1280.
		Button_Height = Button_Width / 3;

		//组件列表
		ButtonList = new List<GameObject> ();

		Button_Theme = Instantiate (BaseBlockPrefab) as GameObject;
		Button_Theme.name = "Button_Theme";
		SlicedSpriteScript = Button_Theme.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		// Menu blocks alternate between the good and bad theme colours, starting with good at the
		// top. Each label takes the opposite colour of its block. ThemeChange must repeat exactly
		// this pattern.
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentGoodColor;
		SlicedSpriteScript.dimensions = new Vector2(Button_Width, Button_Height);
		// Places the first button flush with the top edge. For a 1280-high target and 240-high
		// buttons, y = 640 - 120 = 520. Each later button is then placed one Button_Height below
		// the one before it: 280, 40, -200, and so on.
		Button_Theme.transform.position = new Vector3(0, tk2dCamera.Instance.TargetResolution.y/2 - Button_Height/2);
		// The collider gives the block a hit area, and the tk2dUIItem turns hits on it into the
		// click message configured below.
		Button_Theme.AddComponent<BoxCollider>();
		Button_Theme.AddComponent<tk2dUIItem>();
		Button_Theme.GetComponent<tk2dUIItem>().InternalSetIsChildOfAnotherUIItem(true);
		Button_Theme.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
		// This string must match a public method on this component. A misspelling causes no
		// compile error; the click simply does nothing.
		Button_Theme.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Theme";
		// Reparenting keeps the world position just set, so the button keeps its place on screen
		// and scrolls with the content from now on.
		Button_Theme.transform.parent = ScrollContent_MainMenu;
		// The world position above was built with z = 0. After reparenting, the local z would be
		// offset by the parents' z, so it is reset to put each button flat on the content plane.
		Button_Theme.transform.localPosition = new Vector3(Button_Theme.transform.localPosition.x, Button_Theme.transform.localPosition.y, 0);
		// Adding in creation order keeps ButtonList in top-to-bottom order, which the slide
		// coroutines rely on.
		ButtonList.Add (Button_Theme);
		//text
		Text_Theme = (Instantiate (TextPrefab) as GameObject).GetComponent<tk2dTextMesh>();
		Text_Theme.transform.parent = Button_Theme.transform;
		Text_Theme.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
		// Text height is half the button height relative to the font size of 180. For a 240-tall
		// button this is 120 / 180, about 0.667 times the prefab scale.
		Text_Theme.GetComponent<tk2dTextMesh> ().scale *= (Button_Height / 2) / AllInfo.FontSize;
		Text_Theme.GetComponent<tk2dTextMesh> ().text = "自定义颜色";
		Text_Theme.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentBadColor;


		Button_Jingdian = Instantiate (BaseBlockPrefab) as GameObject;
		Button_Jingdian.name = "Button_Jingdian";
		SlicedSpriteScript = Button_Jingdian.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentBadColor;
		SlicedSpriteScript.dimensions = new Vector2(Button_Width, Button_Height);
		// Each button is placed relative to the world y of the one created just before it.
		// Inserting or reordering buttons means updating the reference in the next block as well.
		Button_Jingdian.transform.position = new Vector3(0, Button_Theme.transform.position.y - Button_Height);
		Button_Jingdian.AddComponent<BoxCollider>();
		Button_Jingdian.AddComponent<tk2dUIItem>();
		Button_Jingdian.GetComponent<tk2dUIItem>().InternalSetIsChildOfAnotherUIItem(true);
		Button_Jingdian.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
		Button_Jingdian.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Jingdian";
		Button_Jingdian.transform.parent = ScrollContent_MainMenu;
		Button_Jingdian.transform.localPosition = new Vector3(Button_Jingdian.transform.localPosition.x, Button_Jingdian.transform.localPosition.y, 0);
		ButtonList.Add (Button_Jingdian);
		//text
		Text_Jingdian = (Instantiate (TextPrefab) as GameObject).GetComponent<tk2dTextMesh>();
		Text_Jingdian.transform.parent = Button_Jingdian.transform;
		Text_Jingdian.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
		Text_Jingdian.GetComponent<tk2dTextMesh> ().scale *= (Button_Height / 2) / AllInfo.FontSize;
		Text_Jingdian.GetComponent<tk2dTextMesh> ().text = "经典";
		Text_Jingdian.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentGoodColor;


		Button_Jieji = Instantiate (BaseBlockPrefab) as GameObject;
		Button_Jieji.name = "Button_Jieji";
		SlicedSpriteScript = Button_Jieji.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentGoodColor;
		SlicedSpriteScript.dimensions = new Vector2(Button_Width, Button_Height);
		Button_Jieji.transform.position = new Vector3(0, Button_Jingdian.transform.position.y - Button_Height);
		Button_Jieji.AddComponent<BoxCollider>();
		Button_Jieji.AddComponent<tk2dUIItem>();
		Button_Jieji.GetComponent<tk2dUIItem>().InternalSetIsChildOfAnotherUIItem(true);
		Button_Jieji.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
		Button_Jieji.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Jieji";
		Button_Jieji.transform.parent = ScrollContent_MainMenu;
		Button_Jieji.transform.localPosition = new Vector3(Button_Jieji.transform.localPosition.x, Button_Jieji.transform.localPosition.y, 0);
		ButtonList.Add (Button_Jieji);
		//text
		Text_Jieji = (Instantiate (TextPrefab) as GameObject).GetComponent<tk2dTextMesh>();
		Text_Jieji.transform.parent = Button_Jieji.transform;
		Text_Jieji.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
		Text_Jieji.GetComponent<tk2dTextMesh> ().scale *= (Button_Height / 2) / AllInfo.FontSize;
		Text_Jieji.GetComponent<tk2dTextMesh> ().text = "街机";
		Text_Jieji.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentBadColor;



		Button_Chan = Instantiate (BaseBlockPrefab) as GameObject;
		Button_Chan.name = "Button_Chan";
		SlicedSpriteScript = Button_Chan.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentBadColor;
		SlicedSpriteScript.dimensions = new Vector2(Button_Width, Button_Height);
		Button_Chan.transform.position = new Vector3(0, Button_Jieji.transform.position.y - Button_Height);
		Button_Chan.AddComponent<BoxCollider>();
		Button_Chan.AddComponent<tk2dUIItem>();
		Button_Chan.GetComponent<tk2dUIItem>().InternalSetIsChildOfAnotherUIItem(true);
		Button_Chan.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
		Button_Chan.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Chan";
		Button_Chan.transform.parent = ScrollContent_MainMenu;
		Button_Chan.transform.localPosition = new Vector3(Button_Chan.transform.localPosition.x, Button_Chan.transform.localPosition.y, 0);
		ButtonList.Add (Button_Chan);
		//text
		Text_Chan = (Instantiate (TextPrefab) as GameObject).GetComponent<tk2dTextMesh>();
		Text_Chan.transform.parent = Button_Chan.transform;
		Text_Chan.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
		Text_Chan.GetComponent<tk2dTextMesh> ().scale *= (Button_Height / 2) / AllInfo.FontSize;
		Text_Chan.GetComponent<tk2dTextMesh> ().text = "禅";
		Text_Chan.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentGoodColor;


		Button_Jisu = Instantiate (BaseBlockPrefab) as GameObject;
		Button_Jisu.name = "Button_Jisu";
		SlicedSpriteScript = Button_Jisu.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentGoodColor;
		SlicedSpriteScript.dimensions = new Vector2(Button_Width, Button_Height);
		Button_Jisu.transform.position = new Vector3(0, Button_Chan.transform.position.y - Button_Height);
		Button_Jisu.AddComponent<BoxCollider>();
		Button_Jisu.AddComponent<tk2dUIItem>();
		Button_Jisu.GetComponent<tk2dUIItem>().InternalSetIsChildOfAnotherUIItem(true);
		Button_Jisu.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
		Button_Jisu.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Jisu";
		Button_Jisu.transform.parent = ScrollContent_MainMenu;
		Button_Jisu.transform.localPosition = new Vector3(Button_Jisu.transform.localPosition.x, Button_Jisu.transform.localPosition.y, 0);
		ButtonList.Add (Button_Jisu);
		//text
		Text_Jisu = (Instantiate (TextPrefab) as GameObject).GetComponent<tk2dTextMesh>();
		Text_Jisu.transform.parent = Button_Jisu.transform;
		Text_Jisu.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
		Text_Jisu.GetComponent<tk2dTextMesh> ().scale *= (Button_Height / 2) / AllInfo.FontSize;
		Text_Jisu.GetComponent<tk2dTextMesh> ().text = "极速";
		Text_Jisu.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentBadColor;


		Button_Jieli = Instantiate (BaseBlockPrefab) as GameObject;
		Button_Jieli.name = "Button_Jieli";
		SlicedSpriteScript = Button_Jieli.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentBadColor;
		SlicedSpriteScript.dimensions = new Vector2(Button_Width, Button_Height);
		Button_Jieli.transform.position = new Vector3(0, Button_Jisu.transform.position.y - Button_Height);
		Button_Jieli.AddComponent<BoxCollider>();
		Button_Jieli.AddComponent<tk2dUIItem>();
		Button_Jieli.GetComponent<tk2dUIItem>().InternalSetIsChildOfAnotherUIItem(true);
		Button_Jieli.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
		Button_Jieli.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Jieli";
		Button_Jieli.transform.parent = ScrollContent_MainMenu;
		Button_Jieli.transform.localPosition = new Vector3(Button_Jieli.transform.localPosition.x, Button_Jieli.transform.localPosition.y, 0);
		ButtonList.Add (Button_Jieli);
		//text
		Text_Jieli = (Instantiate (TextPrefab) as GameObject).GetComponent<tk2dTextMesh>();
		Text_Jieli.transform.parent = Button_Jieli.transform;
		Text_Jieli.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
		Text_Jieli.GetComponent<tk2dTextMesh> ().scale *= (Button_Height / 2) / AllInfo.FontSize;
		Text_Jieli.GetComponent<tk2dTextMesh> ().text = "接力";
		Text_Jieli.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentGoodColor;


		Button_Xianjin = Instantiate (BaseBlockPrefab) as GameObject;
		Button_Xianjin.name = "Button_Xianjin";
		SlicedSpriteScript = Button_Xianjin.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentGoodColor;
		SlicedSpriteScript.dimensions = new Vector2(Button_Width, Button_Height);
		// Text_Jieli sits at local (0, 0) inside Button_Jieli, so its world y equals that button's
		// y. The spacing stays one button height.
		Button_Xianjin.transform.position = new Vector3(0, Text_Jieli.transform.position.y - Button_Height);
		Button_Xianjin.AddComponent<BoxCollider>();
		Button_Xianjin.AddComponent<tk2dUIItem>();
		Button_Xianjin.GetComponent<tk2dUIItem>().InternalSetIsChildOfAnotherUIItem(true);
		Button_Xianjin.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
		Button_Xianjin.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Xianjin";
		Button_Xianjin.transform.parent = ScrollContent_MainMenu;
		Button_Xianjin.transform.localPosition = new Vector3(Button_Xianjin.transform.localPosition.x, Button_Xianjin.transform.localPosition.y, 0);
		ButtonList.Add (Button_Xianjin);
		//text
		Text_Xianjin = (Instantiate (TextPrefab) as GameObject).GetComponent<tk2dTextMesh>();
		Text_Xianjin.transform.parent = Button_Xianjin.transform;
		Text_Xianjin.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
		Text_Xianjin.GetComponent<tk2dTextMesh> ().scale *= (Button_Height / 2) / AllInfo.FontSize;
		Text_Xianjin.GetComponent<tk2dTextMesh> ().text = "陷阱";
		Text_Xianjin.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentBadColor;


		Button_Shuangji = Instantiate (BaseBlockPrefab) as GameObject;
		Button_Shuangji.name = "Button_Shuangji";
		SlicedSpriteScript = Button_Shuangji.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentBadColor;
		SlicedSpriteScript.dimensions = new Vector2(Button_Width, Button_Height);
		Button_Shuangji.transform.position = new Vector3(0, Button_Xianjin.transform.position.y - Button_Height);
		Button_Shuangji.AddComponent<BoxCollider>();
		Button_Shuangji.AddComponent<tk2dUIItem>();
		Button_Shuangji.GetComponent<tk2dUIItem>().InternalSetIsChildOfAnotherUIItem(true);
		Button_Shuangji.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
		Button_Shuangji.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Shuangji";
		Button_Shuangji.transform.parent = ScrollContent_MainMenu;
		Button_Shuangji.transform.localPosition = new Vector3(Button_Shuangji.transform.localPosition.x, Button_Shuangji.transform.localPosition.y, 0);
		ButtonList.Add (Button_Shuangji);
		//text
		Text_Shuangji = (Instantiate (TextPrefab) as GameObject).GetComponent<tk2dTextMesh>();
		Text_Shuangji.transform.parent = Button_Shuangji.transform;
		Text_Shuangji.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
		Text_Shuangji.GetComponent<tk2dTextMesh> ().scale *= (Button_Height / 2) / AllInfo.FontSize;
		Text_Shuangji.GetComponent<tk2dTextMesh> ().text = "双击";
		Text_Shuangji.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentGoodColor;


		Button_Sound = Instantiate (BaseBlockPrefab) as GameObject;
		Button_Sound.name = "Button_Sound";
		SlicedSpriteScript = Button_Sound.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentGoodColor;
		SlicedSpriteScript.dimensions = new Vector2(Button_Width, Button_Height);
		Button_Sound.transform.position = new Vector3(0, Button_Shuangji.transform.position.y - Button_Height);
		Button_Sound.AddComponent<BoxCollider>();
		Button_Sound.AddComponent<tk2dUIItem>();
		Button_Sound.GetComponent<tk2dUIItem>().InternalSetIsChildOfAnotherUIItem(true);
		Button_Sound.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
		Button_Sound.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Sound";
		Button_Sound.transform.parent = ScrollContent_MainMenu;
		Button_Sound.transform.localPosition = new Vector3(Button_Sound.transform.localPosition.x, Button_Sound.transform.localPosition.y, 0);
		ButtonList.Add (Button_Sound);
		//text
		Text_Sound = (Instantiate (TextPrefab) as GameObject).GetComponent<tk2dTextMesh>();
		Text_Sound.transform.parent = Button_Sound.transform;
		Text_Sound.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
		Text_Sound.GetComponent<tk2dTextMesh> ().scale *= (Button_Height / 2) / AllInfo.FontSize;
		Text_Sound.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentBadColor;
		// Label reflects the current sound mode. Normal and None have their own labels, and any
		// other mode falls to the default label. OnClick_Sound repeats this same mapping.
		switch (SoundManager.Instance.CurrentSoundMode) {
		default:
			Text_Sound.GetComponent<tk2dTextMesh> ().text = "音效：钢琴";
			break;
		case SoundMode.Normal:
			Text_Sound.GetComponent<tk2dTextMesh> ().text = "音效：默认";
			break;
		case SoundMode.None:
			Text_Sound.GetComponent<tk2dTextMesh> ().text = "音效：关";
			break;
		}


		Button_Share = Instantiate (BaseBlockPrefab) as GameObject;
		Button_Share.name = "Button_Share";
		SlicedSpriteScript = Button_Share.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentBadColor;
		SlicedSpriteScript.dimensions = new Vector2(Button_Width, Button_Height);
		Button_Share.transform.position = new Vector3(0, Button_Sound.transform.position.y - Button_Height);
		Button_Share.AddComponent<BoxCollider>();
		Button_Share.AddComponent<tk2dUIItem>();
		Button_Share.GetComponent<tk2dUIItem>().InternalSetIsChildOfAnotherUIItem(true);
		Button_Share.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
		Button_Share.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Share";
		Button_Share.transform.parent = ScrollContent_MainMenu;
		Button_Share.transform.localPosition = new Vector3(Button_Share.transform.localPosition.x, Button_Share.transform.localPosition.y, 0);
		ButtonList.Add (Button_Share);
		//text
		Text_Share = (Instantiate (TextPrefab) as GameObject).GetComponent<tk2dTextMesh>();
		Text_Share.transform.parent = Button_Share.transform;
		Text_Share.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
		Text_Share.GetComponent<tk2dTextMesh> ().scale *= (Button_Height / 2) / AllInfo.FontSize;
		Text_Share.GetComponent<tk2dTextMesh> ().text = "分享";
		Text_Share.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentGoodColor;


		Button_Hint = Instantiate (BaseBlockPrefab) as GameObject;
		Button_Hint.name = "Button_Hint";
		SlicedSpriteScript = Button_Hint.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentGoodColor;
		SlicedSpriteScript.dimensions = new Vector2(Button_Width, Button_Height);
		Button_Hint.transform.position = new Vector3(0, Button_Share.transform.position.y - Button_Height);
		Button_Hint.AddComponent<BoxCollider>();
		Button_Hint.AddComponent<tk2dUIItem>();
		Button_Hint.GetComponent<tk2dUIItem>().InternalSetIsChildOfAnotherUIItem(true);
		Button_Hint.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
		Button_Hint.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Hint";
		Button_Hint.transform.parent = ScrollContent_MainMenu;
		Button_Hint.transform.localPosition = new Vector3(Button_Hint.transform.localPosition.x, Button_Hint.transform.localPosition.y, 0);
		ButtonList.Add (Button_Hint);
		//text
		Text_Hint = (Instantiate (TextPrefab) as GameObject).GetComponent<tk2dTextMesh>();
		Text_Hint.transform.parent = Button_Hint.transform;
		Text_Hint.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
		Text_Hint.GetComponent<tk2dTextMesh> ().scale *= (Button_Height / 2) / AllInfo.FontSize;
		// Initial hint label comes from the saved setting read through SaveManager. OnClick_Hint
		// keeps the label and the setting in step afterwards.
		if (SaveManager.GetHintOn ()) {
			Text_Hint.GetComponent<tk2dTextMesh> ().text = "提示：开";
		} else {
			Text_Hint.GetComponent<tk2dTextMesh> ().text = "提示：关";
		}
		Text_Hint.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentBadColor;



		// Measured only after all eleven buttons are parented under the content. Buttons added
		// after this line would not be counted in the scroll length.
		ScrollView_MainMenu.GetComponent<tk2dUIScrollableArea> ().ContentLength = ScrollView_MainMenu.GetComponent<tk2dUIScrollableArea>().MeasureContentLength ();




		//Create the Theme panel.
		ThemePanel = new GameObject ("ThemePanel");
		// Parenting the panel to the scroll view itself, not to its content, keeps it out of the
		// scrolling list. It still moves with the view when OnClick_Theme and OnClick_Back slide
		// it.
		ThemePanel.transform.parent = ScrollView_MainMenu.transform;
		// One full target width to the right, so it sits just off screen until OnClick_Theme
		// slides the view left by that same width.
		ThemePanel.transform.localPosition = new Vector3(tk2dCamera.Instance.TargetResolution.x, 0, 0);
		//返回
		Button_Back = Instantiate (BaseBlockPrefab) as GameObject;
		Button_Back.name = "Button_Back";
		SlicedSpriteScript = Button_Back.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentBadColor;
		// The back bar is full width and a tenth of the screen high. For a 1280 target that is 720
		// by 128.
		SlicedSpriteScript.dimensions = new Vector2 (Button_Width, tk2dCamera.Instance.TargetResolution.y*0.1f);
		Button_Back.transform.parent = ThemePanel.transform;
		// Panel children are centred at x = width / 2, so their content spans 0 to width inside
		// ThemePanel. The back bar's centre is at -0.05 H, so it covers the top band from 0 to
		// -0.1 H. Its z of -1 places it off the plane of the panels.
		Button_Back.transform.localPosition = new Vector3(Button_Width/2, (tk2dCamera.Instance.TargetResolution.y*0.1f)/-2, -1);
		Button_Back.AddComponent<BoxCollider>();
		Button_Back.AddComponent<tk2dUIItem>();
		// Unlike the menu buttons, no InternalSetIsChildOfAnotherUIItem call is made here.
		Button_Back.GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;
		Button_Back.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Back";
		//text
		Text_Back = Instantiate (TextPrefab) as GameObject;
		Text_Back.transform.parent = Button_Back.transform;
		Text_Back.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
		// Label height is 80 percent of the 0.1 H bar, divided by the font size, applied as a
		// multiplier to the prefab scale.
		Text_Back.GetComponent<tk2dTextMesh> ().scale *= (tk2dCamera.Instance.TargetResolution.y * 0.1f) * 0.8f / AllInfo.FontSize;
		Text_Back.GetComponent<tk2dTextMesh> ().text = "返回";
		Text_Back.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentGoodColor;

		//好色颜色调窗口
		GoodColorPanel = Instantiate (BaseBlockPrefab) as GameObject;
		GoodColorPanel.name = "GoodColorPanel";
		SlicedSpriteScript = GoodColorPanel.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentGoodColor;
		// Each colour panel is full width and 0.45 of the screen height. Centred at -0.325 H, this
		// one spans -0.1 H to -0.55 H, directly under the back bar. The bad panel, centred at
		// -0.775 H, fills -0.55 H to -1.0 H.
		SlicedSpriteScript.dimensions = new Vector2 (tk2dCamera.Instance.TargetResolution.x, tk2dCamera.Instance.TargetResolution.y * 0.45f);
		GoodColorPanel.transform.parent = ThemePanel.transform;
		GoodColorPanel.transform.localPosition = new Vector3 (tk2dCamera.Instance.TargetResolution.x / 2, tk2dCamera.Instance.TargetResolution.y * -0.325f, 0);
		Slider_Good_R = Instantiate (SliderPrefab) as GameObject;
		Slider_Good_R.name = "Slider_Good_R";
		// The slider is scaled on x and y by 0.8 of the target width. Its x offset of -0.4 W below
		// is half of that, measured from the panel's centre.
		Slider_Good_R.transform.localScale = new Vector3(tk2dCamera.Instance.TargetResolution.x * 0.8f, tk2dCamera.Instance.TargetResolution.x * 0.8f, 1);
		Slider_Good_R.transform.parent = GoodColorPanel.transform;
		// Rows inside a panel are spaced 0.1125 H apart, a quarter of the panel height, from a
		// base of 0.04 W - 0.05625 H. For 720 by 1280, the base is 28.8 - 72 = -43.2, so R sits at
		// 244.8, G at 100.8, B at -43.2 and the random label at -187.2, all within the panel's
		// ±288.
		Slider_Good_R.transform.localPosition = new Vector3(tk2dCamera.Instance.TargetResolution.x * -0.4f, tk2dCamera.Instance.TargetResolution.x * 0.04f - tk2dCamera.Instance.TargetResolution.y * 0.05625f + tk2dCamera.Instance.TargetResolution.y * 0.225f, -0.1f);
		Slider_Good_R.GetComponent<tk2dUIScrollbar> ().SendMessageTarget = gameObject;
		Slider_Good_R.GetComponent<tk2dUIScrollbar> ().SendMessageOnScrollMethodName = "OnGoodColorChange";
		// The slider starts at the current channel of the good colour, so opening the panel shows
		// the live theme.
		Slider_Good_R.GetComponent<tk2dUIScrollbar> ().Value = ThemeManager.Instance.CurrentGoodColor.r;
		Slider_Good_R.GetComponent<SliderColorControl> ().SetBackGroundColor (new Color (Color.red.r, Color.red.g, Color.red.b, 0.5f));
		Slider_Good_R.GetComponent<SliderColorControl> ().SetHighLightColor (Color.red);
		// The thumb is tinted with the inverted value, as a grey. A value of 0.8 gives a grey of
		// 0.2, so the thumb stays dark on high values and light on low ones. ThemeChange refreshes
		// the tint in the same way after every edit.
		Slider_Good_R.GetComponent<SliderColorControl> ().SetThumbButtonColor(new Color(1f-Slider_Good_R.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Good_R.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Good_R.GetComponent<tk2dUIScrollbar> ().Value));
		Slider_Good_G = Instantiate (SliderPrefab) as GameObject;
		Slider_Good_G.name = "Slider_Good_G";
		Slider_Good_G.transform.localScale = new Vector3(tk2dCamera.Instance.TargetResolution.x * 0.8f, tk2dCamera.Instance.TargetResolution.x * 0.8f, 1);
		Slider_Good_G.transform.parent = GoodColorPanel.transform;
		// G row: the same base plus 0.1125 H, one row below R.
		Slider_Good_G.transform.localPosition = new Vector3(tk2dCamera.Instance.TargetResolution.x * -0.4f, tk2dCamera.Instance.TargetResolution.x * 0.04f - tk2dCamera.Instance.TargetResolution.y * 0.05625f + tk2dCamera.Instance.TargetResolution.y * 0.225f / 2, -0.1f);
		Slider_Good_G.GetComponent<SliderColorControl> ().SetBackGroundColor (new Color (Color.green.r, Color.green.g, Color.green.b, 0.5f));
		Slider_Good_G.GetComponent<SliderColorControl> ().SetHighLightColor (Color.green);
		Slider_Good_G.GetComponent<tk2dUIScrollbar> ().SendMessageTarget = gameObject;
		Slider_Good_G.GetComponent<tk2dUIScrollbar> ().SendMessageOnScrollMethodName = "OnGoodColorChange";
		Slider_Good_G.GetComponent<tk2dUIScrollbar> ().Value = ThemeManager.Instance.CurrentGoodColor.g;
		Slider_Good_G.GetComponent<SliderColorControl> ().SetThumbButtonColor(new Color(1f-Slider_Good_G.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Good_G.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Good_G.GetComponent<tk2dUIScrollbar> ().Value));
		Slider_Good_B = Instantiate (SliderPrefab) as GameObject;
		Slider_Good_B.name = "Slider_Good_B";
		Slider_Good_B.transform.localScale = new Vector3(tk2dCamera.Instance.TargetResolution.x * 0.8f, tk2dCamera.Instance.TargetResolution.x * 0.8f, 1);
		Slider_Good_B.transform.parent = GoodColorPanel.transform;
		// B row: the base itself, with a zero offset.
		Slider_Good_B.transform.localPosition = new Vector3(tk2dCamera.Instance.TargetResolution.x * -0.4f, tk2dCamera.Instance.TargetResolution.x * 0.04f - tk2dCamera.Instance.TargetResolution.y * 0.05625f - tk2dCamera.Instance.TargetResolution.y * (0), -0.1f);
		Slider_Good_B.GetComponent<SliderColorControl> ().SetBackGroundColor (new Color (Color.blue.r, Color.blue.g, Color.blue.b, 0.5f));
		Slider_Good_B.GetComponent<SliderColorControl> ().SetHighLightColor (Color.blue);
		Slider_Good_B.GetComponent<tk2dUIScrollbar> ().SendMessageTarget = gameObject;
		Slider_Good_B.GetComponent<tk2dUIScrollbar> ().SendMessageOnScrollMethodName = "OnGoodColorChange";
		Slider_Good_B.GetComponent<tk2dUIScrollbar> ().Value = ThemeManager.Instance.CurrentGoodColor.b;
		Slider_Good_B.GetComponent<SliderColorControl> ().SetThumbButtonColor(new Color(1f-Slider_Good_B.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Good_B.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Good_B.GetComponent<tk2dUIScrollbar> ().Value));
		Text_Good_Random = Instantiate (TextPrefab) as GameObject;
		Text_Good_Random.name = "Text_Good_Random";
		// The glyph size is 0.7 of a quarter of the panel height (0.45 * H/4 * 0.7). It is divided
		// by the font size of 180. For H = 1280 that is about 100.8, giving a scale factor of 0.56.
		Text_Good_Random.GetComponent<tk2dTextMesh>().scale *= 0.45f * (tk2dCamera.Instance.TargetResolution.y / 4) * 0.7f / AllInfo.FontSize;
		Text_Good_Random.transform.parent = GoodColorPanel.transform;
		// Random label row: the base minus 0.1125 H, below the B slider, centred horizontally in
		// the panel.
		Text_Good_Random.transform.localPosition = new Vector3 (0f, tk2dCamera.Instance.TargetResolution.x * 0.04f - tk2dCamera.Instance.TargetResolution.y * 0.05625f - tk2dCamera.Instance.TargetResolution.y * 0.225f / 2, -0.1f);
		Text_Good_Random.GetComponent<tk2dTextMesh> ().text = "随机";
		Text_Good_Random.AddComponent<BoxCollider>();
		// The text mesh has no sprite bounds to fit, so the hit box is sized by hand: one glyph
		// height per character across, and one glyph height tall. For H = 1280 the glyph is 100.8,
		// so the two-character label gets a box of 201.6 by 100.8.
		Text_Good_Random.GetComponent<BoxCollider> ().size = new Vector3(Text_Good_Random.GetComponent<tk2dTextMesh> ().text.Length * 0.45f * (tk2dCamera.Instance.TargetResolution.y / 4) * 0.7f, 0.45f * (tk2dCamera.Instance.TargetResolution.y / 4) * 0.7f, 1f);
		Text_Good_Random.AddComponent<tk2dUIItem>();
		Text_Good_Random.GetComponent<tk2dUIItem> ().sendMessageTarget = gameObject;
		Text_Good_Random.GetComponent<tk2dUIItem> ().SendMessageOnClickMethodName = "OnClick_GenerateRandomGoodColor";
		// The label is drawn in the other theme colour so it contrasts with the panel it sits on.
		// ThemeChange keeps this pairing.
		Text_Good_Random.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentBadColor;


		//坏色颜色调窗口
		BadColorPanel = Instantiate (BaseBlockPrefab) as GameObject;
		BadColorPanel.name = "BadColorPanel";
		SlicedSpriteScript = BadColorPanel.GetComponent<tk2dSlicedSprite>();
		if(SlicedSpriteScript == null) {
			Debug.LogError("No Sliced Sprite Found!");
			return;
		}
		SlicedSpriteScript.color = ThemeManager.Instance.CurrentBadColor;
		SlicedSpriteScript.dimensions = new Vector2 (tk2dCamera.Instance.TargetResolution.x, tk2dCamera.Instance.TargetResolution.y * 0.45f);
		BadColorPanel.transform.parent = ThemePanel.transform;
		// Bad panel spans -0.55 H to -1.0 H, which fills the rest of the colour screen below the
		// good panel.
		BadColorPanel.transform.localPosition = new Vector3 (tk2dCamera.Instance.TargetResolution.x / 2, tk2dCamera.Instance.TargetResolution.y * -0.775f, 0);
		Slider_Bad_R = Instantiate (SliderPrefab) as GameObject;
		Slider_Bad_R.name = "Slider_Bad_R";
		Slider_Bad_R.transform.localScale = new Vector3(tk2dCamera.Instance.TargetResolution.x * 0.8f, tk2dCamera.Instance.TargetResolution.x * 0.8f, 1);
		Slider_Bad_R.transform.parent = BadColorPanel.transform;
		Slider_Bad_R.transform.localPosition = new Vector3(tk2dCamera.Instance.TargetResolution.x * -0.4f, tk2dCamera.Instance.TargetResolution.x * 0.04f - tk2dCamera.Instance.TargetResolution.y * 0.05625f + tk2dCamera.Instance.TargetResolution.y * 0.225f, -0.1f);
		Slider_Bad_R.GetComponent<SliderColorControl> ().SetBackGroundColor (new Color (Color.red.r, Color.red.g, Color.red.b, 0.5f));
		Slider_Bad_R.GetComponent<SliderColorControl> ().SetHighLightColor (Color.red);
		Slider_Bad_R.GetComponent<tk2dUIScrollbar> ().SendMessageTarget = gameObject;
		Slider_Bad_R.GetComponent<tk2dUIScrollbar> ().SendMessageOnScrollMethodName = "OnBadColorChange";
		Slider_Bad_R.GetComponent<tk2dUIScrollbar> ().Value = ThemeManager.Instance.CurrentBadColor.r;
		Slider_Bad_R.GetComponent<SliderColorControl> ().SetThumbButtonColor(new Color(1f-Slider_Bad_R.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Bad_R.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Bad_R.GetComponent<tk2dUIScrollbar> ().Value));
		Slider_Bad_G = Instantiate (SliderPrefab) as GameObject;
		Slider_Bad_G.name = "Slider_Bad_G";
		Slider_Bad_G.transform.localScale = new Vector3(tk2dCamera.Instance.TargetResolution.x * 0.8f, tk2dCamera.Instance.TargetResolution.x * 0.8f, 1);
		Slider_Bad_G.transform.parent = BadColorPanel.transform;
		Slider_Bad_G.transform.localPosition = new Vector3(tk2dCamera.Instance.TargetResolution.x * -0.4f, tk2dCamera.Instance.TargetResolution.x * 0.04f - tk2dCamera.Instance.TargetResolution.y * 0.05625f + tk2dCamera.Instance.TargetResolution.y * 0.225f / 2, -0.1f);
		Slider_Bad_G.GetComponent<SliderColorControl> ().SetBackGroundColor (new Color (Color.green.r, Color.green.g, Color.green.b, 0.5f));
		Slider_Bad_G.GetComponent<SliderColorControl> ().SetHighLightColor (Color.green);
		Slider_Bad_G.GetComponent<tk2dUIScrollbar> ().SendMessageTarget = gameObject;
		Slider_Bad_G.GetComponent<tk2dUIScrollbar> ().SendMessageOnScrollMethodName = "OnBadColorChange";
		Slider_Bad_G.GetComponent<tk2dUIScrollbar> ().Value = ThemeManager.Instance.CurrentBadColor.g;
		Slider_Bad_G.GetComponent<SliderColorControl> ().SetThumbButtonColor(new Color(1f-Slider_Bad_G.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Bad_G.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Bad_G.GetComponent<tk2dUIScrollbar> ().Value));
		Slider_Bad_B = Instantiate (SliderPrefab) as GameObject;
		Slider_Bad_B.name = "Slider_Bad_B";
		Slider_Bad_B.transform.localScale = new Vector3(tk2dCamera.Instance.TargetResolution.x * 0.8f, tk2dCamera.Instance.TargetResolution.x * 0.8f, 1);
		Slider_Bad_B.transform.parent = BadColorPanel.transform;
		Slider_Bad_B.transform.localPosition = new Vector3(tk2dCamera.Instance.TargetResolution.x * -0.4f, tk2dCamera.Instance.TargetResolution.x * 0.04f - tk2dCamera.Instance.TargetResolution.y * 0.05625f + tk2dCamera.Instance.TargetResolution.y * (0), -0.1f);
		Slider_Bad_B.GetComponent<SliderColorControl> ().SetBackGroundColor (new Color (Color.blue.r, Color.blue.g, Color.blue.b, 0.5f));
		Slider_Bad_B.GetComponent<SliderColorControl> ().SetHighLightColor (Color.blue);
		Slider_Bad_B.GetComponent<tk2dUIScrollbar> ().SendMessageTarget = gameObject;
		Slider_Bad_B.GetComponent<tk2dUIScrollbar> ().SendMessageOnScrollMethodName = "OnBadColorChange";
		Slider_Bad_B.GetComponent<tk2dUIScrollbar> ().Value = ThemeManager.Instance.CurrentBadColor.b;
		Slider_Bad_B.GetComponent<SliderColorControl> ().SetThumbButtonColor(new Color(1f-Slider_Bad_B.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Bad_B.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Bad_B.GetComponent<tk2dUIScrollbar> ().Value));
		Text_Bad_Random = Instantiate (TextPrefab) as GameObject;
		Text_Bad_Random.name = "Text_Bad_Random";
		// Same glyph scale as the good panel's random label: 0.7 of a quarter of the 0.45 H panel
		// height, over the font size.
		Text_Bad_Random.GetComponent<tk2dTextMesh>().scale *= 0.45f * (tk2dCamera.Instance.TargetResolution.y / 4) * 0.7f / AllInfo.FontSize;
		Text_Bad_Random.transform.parent = BadColorPanel.transform;
		Text_Bad_Random.transform.localPosition = new Vector3 (0f, tk2dCamera.Instance.TargetResolution.x * 0.04f - tk2dCamera.Instance.TargetResolution.y * 0.05625f - tk2dCamera.Instance.TargetResolution.y * 0.225f / 2, -0.1f);
		Text_Bad_Random.GetComponent<tk2dTextMesh> ().text = "随机";
		Text_Bad_Random.AddComponent<BoxCollider>();
		Text_Bad_Random.GetComponent<BoxCollider> ().size = new Vector3(Text_Bad_Random.GetComponent<tk2dTextMesh> ().text.Length * 0.45f * (tk2dCamera.Instance.TargetResolution.y / 4) * 0.7f, 0.45f * (tk2dCamera.Instance.TargetResolution.y / 4) * 0.7f, 1f);
		Text_Bad_Random.AddComponent<tk2dUIItem>();
		Text_Bad_Random.GetComponent<tk2dUIItem> ().sendMessageTarget = gameObject;
		Text_Bad_Random.GetComponent<tk2dUIItem> ().SendMessageOnClickMethodName = "OnClick_GenerateRandomBadColor";
		Text_Bad_Random.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentGoodColor;

	}

	/// <summary>
	/// Reapplies the current ThemeManager colours to the back bar, both random labels, all six
	/// slider thumbs and all eleven menu buttons with their labels. It does not touch the two
	/// colour panels; their callers set those directly. Every field it reads must be non-null, so
	/// it only works after a complete Init.
	/// </summary>
	void ThemeChange() {
		Button_Back.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentBadColor;
		Text_Back.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentGoodColor;
		Text_Good_Random.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentBadColor;
		Text_Bad_Random.GetComponent<tk2dTextMesh> ().color = ThemeManager.Instance.CurrentGoodColor;
		// Thumb tints are recomputed from each slider's value, which also covers a slider whose
		// Value was set in code by the random handlers.
		Slider_Good_R.GetComponent<SliderColorControl> ().SetThumbButtonColor(new Color(1f-Slider_Good_R.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Good_R.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Good_R.GetComponent<tk2dUIScrollbar> ().Value));
		Slider_Good_G.GetComponent<SliderColorControl> ().SetThumbButtonColor(new Color(1f-Slider_Good_G.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Good_G.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Good_G.GetComponent<tk2dUIScrollbar> ().Value));
		Slider_Good_B.GetComponent<SliderColorControl> ().SetThumbButtonColor(new Color(1f-Slider_Good_B.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Good_B.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Good_B.GetComponent<tk2dUIScrollbar> ().Value));
		Slider_Bad_R.GetComponent<SliderColorControl> ().SetThumbButtonColor(new Color(1f-Slider_Bad_R.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Bad_R.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Bad_R.GetComponent<tk2dUIScrollbar> ().Value));
		Slider_Bad_G.GetComponent<SliderColorControl> ().SetThumbButtonColor(new Color(1f-Slider_Bad_G.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Bad_G.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Bad_G.GetComponent<tk2dUIScrollbar> ().Value));
		Slider_Bad_B.GetComponent<SliderColorControl> ().SetThumbButtonColor(new Color(1f-Slider_Bad_B.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Bad_B.GetComponent<tk2dUIScrollbar> ().Value, 1f-Slider_Bad_B.GetComponent<tk2dUIScrollbar> ().Value));

		// Same alternation as Init: good blocks with bad text at even positions from the top, and
		// bad blocks with good text at odd positions.
		Button_Theme.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentGoodColor;
		Text_Theme.color = ThemeManager.Instance.CurrentBadColor;
		Button_Jingdian.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentBadColor;
		Text_Jingdian.color = ThemeManager.Instance.CurrentGoodColor;
		Button_Jieji.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentGoodColor;
		Text_Jieji.color = ThemeManager.Instance.CurrentBadColor;
		Button_Chan.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentBadColor;
		Text_Chan.color = ThemeManager.Instance.CurrentGoodColor;
		Button_Jisu.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentGoodColor;
		Text_Jisu.color = ThemeManager.Instance.CurrentBadColor;
		Button_Jieli.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentBadColor;
		Text_Jieli.color = ThemeManager.Instance.CurrentGoodColor;
		Button_Xianjin.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentGoodColor;
		Text_Xianjin.color = ThemeManager.Instance.CurrentBadColor;
		Button_Shuangji.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentBadColor;
		Text_Shuangji.color = ThemeManager.Instance.CurrentGoodColor;
		Button_Sound.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentGoodColor;
		Text_Sound.color = ThemeManager.Instance.CurrentBadColor;
		Button_Share.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentBadColor;
		Text_Share.color = ThemeManager.Instance.CurrentGoodColor;
		Button_Hint.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentGoodColor;
		Text_Hint.color = ThemeManager.Instance.CurrentBadColor;
	}


	/// <summary>
	/// Scroll callback shared by all three good sliders. Whichever one moved, it rebuilds the
	/// colour from all three values, so the order in which channels change does not matter.
	/// </summary>
	public void OnGoodColorChange() {
		float R = Slider_Good_R.GetComponent<tk2dUIScrollbar> ().Value;
		float G = Slider_Good_G.GetComponent<tk2dUIScrollbar> ().Value;
		float B = Slider_Good_B.GetComponent<tk2dUIScrollbar> ().Value;
		// The three-argument Color constructor sets alpha to 1, so theme colours are always
		// opaque.
		Color tempColor = new Color (R, G, B);
		// Stores the colour in ThemeManager before ThemeChange runs, because ThemeChange reads the
		// theme back from there.
		ThemeManager.Instance.CurrentGoodColor = tempColor;
		// Set here because ThemeChange leaves the panel backgrounds alone. Without this line the
		// panel would keep the old colour.
		GoodColorPanel.GetComponent<tk2dSlicedSprite> ().color = tempColor;
		ThemeChange ();
	}
	/// <summary>
	/// Mirror of OnGoodColorChange for the bad colour, its three sliders and its panel.
	/// </summary>
	public void OnBadColorChange() {
		float R = Slider_Bad_R.GetComponent<tk2dUIScrollbar> ().Value;
		float G = Slider_Bad_G.GetComponent<tk2dUIScrollbar> ().Value;
		float B = Slider_Bad_B.GetComponent<tk2dUIScrollbar> ().Value;
		Color tempColor = new Color (R, G, B);
		ThemeManager.Instance.CurrentBadColor = tempColor;
		BadColorPanel.GetComponent<tk2dSlicedSprite> ().color = tempColor;
		ThemeChange ();
	}

	/// <summary>
	/// Picks each channel from 100 evenly spaced steps, moves the matching slider to it, and then
	/// applies the colour the same way a slider drag does.
	/// </summary>
	public void OnClick_GenerateRandomGoodColor() {
		// Random.Range with int arguments excludes the upper bound, so it returns 0 to 99.
		// Dividing by 99 maps that onto 0 to 1 inclusive: 0 gives 0.0, 49 gives about 0.495, and
		// 99 gives exactly 1.0.
		float R = (float)(UnityEngine.Random.Range (0, 100)) / 99;
		Slider_Good_R.GetComponent<tk2dUIScrollbar> ().Value = R;
		float G = (float)(UnityEngine.Random.Range (0, 100)) / 99;
		Slider_Good_G.GetComponent<tk2dUIScrollbar> ().Value = G;
		float B = (float)(UnityEngine.Random.Range (0, 100)) / 99;
		Slider_Good_B.GetComponent<tk2dUIScrollbar> ().Value = B;
		// The colour is built from the local values, not read back from the sliders, so it matches
		// the drawn numbers exactly.
		Color tempColor = new Color (R, G, B);
		ThemeManager.Instance.CurrentGoodColor = tempColor;
		GoodColorPanel.GetComponent<tk2dSlicedSprite> ().color = tempColor;
		ThemeChange ();
		SoundManager.Instance.ButtonOnClick ();
	}

	/// <summary>
	/// Mirror of OnClick_GenerateRandomGoodColor for the bad colour.
	/// </summary>
	public void OnClick_GenerateRandomBadColor() {
		float R = (float)(UnityEngine.Random.Range (0, 100)) / 99;
		Slider_Bad_R.GetComponent<tk2dUIScrollbar> ().Value = R;
		float G = (float)(UnityEngine.Random.Range (0, 100)) / 99;
		Slider_Bad_G.GetComponent<tk2dUIScrollbar> ().Value = G;
		float B = (float)(UnityEngine.Random.Range (0, 100)) / 99;
		Slider_Bad_B.GetComponent<tk2dUIScrollbar> ().Value = B;
		Color tempColor = new Color (R, G, B);
		ThemeManager.Instance.CurrentBadColor = tempColor;
		BadColorPanel.GetComponent<tk2dSlicedSprite> ().color = tempColor;
		ThemeChange ();
		SoundManager.Instance.ButtonOnClick ();
	}


	/// <summary>
	/// Every mode button follows the same pattern. It acts only when the UI is idle, locks it,
	/// starts the staggered slide-out of the menu buttons, starts the chosen mode, and then plays
	/// the click sound. The lock stays cleared until ShowMainMenu brings the menu back.
	/// </summary>
	public void OnClick_Jingdian() {
		if (UIInPosition) {
			UIInPosition = false;
			// The coroutine runs over the next frames, so StartInGameMode is called while the
			// buttons are still moving.
			StartCoroutine (MoveButtonsAway());
			//进入游戏界面 移动镜头
			GameSceneManager.Instance.StartInGameMode (GameMode.jingdian);

			SoundManager.Instance.ButtonOnClick ();
		}
	}

	public void OnClick_Jieji() {
		if (UIInPosition) {
			UIInPosition = false;
			StartCoroutine (MoveButtonsAway());
			//进入游戏界面 移动镜头
			GameSceneManager.Instance.StartInGameMode (GameMode.jieji);

			SoundManager.Instance.ButtonOnClick ();
		}
	}

	public void OnClick_Chan() {
		if (UIInPosition) {
			UIInPosition = false;
			StartCoroutine (MoveButtonsAway());
			//进入游戏界面 移动镜头
			GameSceneManager.Instance.StartInGameMode (GameMode.chan);

			SoundManager.Instance.ButtonOnClick ();
		}
	}

	public void OnClick_Jisu() {
		if (UIInPosition) {
			UIInPosition = false;
			StartCoroutine (MoveButtonsAway());
			//进入游戏界面 移动镜头
			GameSceneManager.Instance.StartInGameMode (GameMode.jisu);

			SoundManager.Instance.ButtonOnClick ();
		}
	}

	public void OnClick_Jieli() {
		if (UIInPosition) {
			UIInPosition = false;
			StartCoroutine (MoveButtonsAway());
			//进入游戏界面 移动镜头
			GameSceneManager.Instance.StartInGameMode (GameMode.jieli);

			SoundManager.Instance.ButtonOnClick ();
		}
	}

	public void OnClick_Xianjin() {
		if (UIInPosition) {
			UIInPosition = false;
			StartCoroutine (MoveButtonsAway());
			//进入游戏界面 移动镜头
			GameSceneManager.Instance.StartInGameMode (GameMode.xianjin);

			SoundManager.Instance.ButtonOnClick ();
		}
	}

	public void OnClick_Shuangji() {
		if (UIInPosition) {
			UIInPosition = false;
			StartCoroutine (MoveButtonsAway());
			//进入游戏界面 移动镜头
			GameSceneManager.Instance.StartInGameMode (GameMode.shuangji);

			SoundManager.Instance.ButtonOnClick ();
		}
	}
		
	/// <summary>
	/// Slides the whole scroll view, with the colour panel attached, left by one screen width over
	/// 0.3 s. MoveInPosition releases the lock when the move ends.
	/// </summary>
	public void OnClick_Theme() {
		if (UIInPosition) {
			// ShowTheme is set only when the slide starts. Update uses this flag to route Escape
			// to OnClick_Back.
			ShowTheme = true;
			UIInPosition = false;
			// The target is computed from the current position. Starting a move before the
			// previous one has finished would shift it by a different amount, and the UIInPosition
			// check prevents that.
			iTween.MoveTo (ScrollView_MainMenu, iTween.Hash (
				"position", ScrollView_MainMenu.transform.position + new Vector3(-1f * tk2dCamera.Instance.TargetResolution.x, 0, 0),
				"time", 0.3f, "easetype", iTween.EaseType.easeOutCubic,
				"oncomplete", "MoveInPosition", "oncompletetarget", gameObject));

			SoundManager.Instance.ButtonOnClick ();
		}
	}

	/// <summary>
	/// Not gated by UIInPosition, so it still works during a slide. It changes the mode first and
	/// then relabels from the new mode, using the same mapping as Init.
	/// </summary>
	public void OnClick_Sound() {
		SoundManager.Instance.ChangeSoundMode ();
		switch (SoundManager.Instance.CurrentSoundMode) {
		default:
			Text_Sound.GetComponent<tk2dTextMesh> ().text = "音效：钢琴";
			break;
		case SoundMode.Normal:
			Text_Sound.GetComponent<tk2dTextMesh> ().text = "音效：默认";
			break;
		case SoundMode.None:
			Text_Sound.GetComponent<tk2dTextMesh> ().text = "音效：关";
			break;
		}
		SoundManager.Instance.ButtonOnClick ();
	}

	/// <summary>
	/// Flips the saved hint setting and sets the label to match the new value. Not gated by
	/// UIInPosition.
	/// </summary>
	public void OnClick_Hint() {
		if (SaveManager.GetHintOn ()) {
			SaveManager.SetHintOn (false);
			Text_Hint.GetComponent<tk2dTextMesh> ().text = "提示：关";
		} else {
			SaveManager.SetHintOn (true);
			Text_Hint.GetComponent<tk2dTextMesh> ().text = "提示：开";
		}
		SoundManager.Instance.ButtonOnClick ();
	}
	/// <summary>
	/// The sharing work waits on a file load, so it runs as a coroutine instead of blocking the
	/// click handler.
	/// </summary>
	public void OnClick_Share() {
		StartCoroutine (GetScreenAndShare ());
	}

	/// <summary>
	/// Loads a bundled PNG from the streaming assets folder and re-encodes it. It writes it under a
	/// fixed name in the persistent data folder, replacing any earlier copy, and then passes that
	/// file path and a message to ShareController.
	/// </summary>
	IEnumerator GetScreenAndShare() {
		string imagePath = Application.persistentDataPath;
		imagePath += "/1.png";
		WWW www = new WWW (Application.streamingAssetsPath + "/1.png");
		// Suspends the coroutine until the WWW request has finished. The texture is only read
		// after that point.
		yield return www;
		byte[] imagebytes = www.texture.EncodeToPNG();
		File.WriteAllBytes(imagePath, imagebytes);
		gameObject.GetComponent<ShareController> ().Share ("#别踩彩块#我在玩别踩彩块！你还在等什么！下载链接: http://itunes.apple.com/app/idYOUR_APP_ID", imagePath, "http://itunes.apple.com/app/idYOUR_APP_ID");
	}

	/// <summary>
	/// Opens the platform leaderboard only when the sign-in started in Start has succeeded.
	/// Otherwise the click does nothing.
	/// </summary>
	public void OnClick_Rank() {
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI();
		}
	}

	public void OnClick_Like() {
		Debug.Log ("Like");
	}

	/// <summary>
	/// Reverse of OnClick_Theme: slides the view right by one screen width to bring the menu back.
	/// It also clears ShowTheme so Escape stops calling it.
	/// </summary>
	public void OnClick_Back() {
		if (UIInPosition) {
			ShowTheme = false;
			UIInPosition = false;
			iTween.MoveTo (ScrollView_MainMenu, iTween.Hash (
				"position", ScrollView_MainMenu.transform.position + new Vector3(tk2dCamera.Instance.TargetResolution.x, 0, 0),
				"time", 0.3f, "easetype", iTween.EaseType.easeOutCubic,
				"oncomplete", "MoveInPosition", "oncompletetarget", gameObject));
		}
	}

	/// <summary>
	/// iTween completion target for both the colour panel slide and the back slide. It releases the
	/// UI lock.
	/// </summary>
	public void MoveInPosition() {
		UIInPosition = true;
	}

	/// <summary>
	/// Entry point for bringing the menu back, typically after MoveButtonsAway. The lock is cleared
	/// here and stays cleared until OnShowMainMenu, once the last button has arrived.
	/// </summary>
	public void ShowMainMenu() {
		UIInPosition = false;
		StartCoroutine (ShowMainMenuAni ());

	}

	/// <summary>
	/// Reactivates the scroll view that OnMoveButtonsAwayFinish hid, then slides each button left
	/// by one button width. It assumes the buttons are still one width to the right from
	/// MoveButtonsAway; otherwise they would end up off screen to the left.
	/// </summary>
	IEnumerator ShowMainMenuAni(){
		ScrollView_MainMenu.SetActive (true);
		UIInPosition = false;
		// Each button starts its 0.2 s move 0.03 s after the previous one. With eleven buttons,
		// the last starts at 0.3 s and finishes at about 0.5 s.
		for (int i = 0; i < ButtonList.Count; i++) {
			if (i != ButtonList.Count - 1) {
				Vector3 pos = ButtonList [i].transform.localPosition - new Vector3 (Button_Width, 0, 0);
				iTween.MoveTo (ButtonList [i], iTween.Hash (
					"position", pos,
					"time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));

				yield return new WaitForSeconds (0.03f);
			} else {
				Vector3 pos = ButtonList [i].transform.localPosition - new Vector3 (Button_Width, 0, 0);
				iTween.MoveTo (ButtonList [i], iTween.Hash (
					"position", pos,
					"time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear,
					"oncomplete", "OnShowMainMenu", "oncompletetarget", gameObject));

				yield return new WaitForSeconds (0.03f);
			}
		}
	}
	/// <summary>
	/// Slides each button right by one button width in local space, with the same 0.03 s stagger
	/// and 0.2 s duration as ShowMainMenuAni, so the two animations are exact reverses.
	/// </summary>
	IEnumerator MoveButtonsAway(){
		for (int i = 0; i < ButtonList.Count; i++) {
			if (i != ButtonList.Count - 1) {
				Vector3 pos = ButtonList [i].transform.localPosition + new Vector3 (Button_Width, 0, 0);
				iTween.MoveTo (ButtonList [i], iTween.Hash (
					"position", pos,
					"time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));

				yield return new WaitForSeconds (0.03f);
			} else {
				// The last button's completion callback hides the whole scroll view once every
				// button is off screen.
				Vector3 pos = ButtonList [i].transform.localPosition + new Vector3 (Button_Width, 0, 0);
				iTween.MoveTo (ButtonList [i], iTween.Hash (
					"position", pos,
					"time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear,
					"oncomplete", "OnMoveButtonsAwayFinish", "oncompletetarget", gameObject));

				yield return new WaitForSeconds (0.03f);
			}
		}
	}
	/// <summary>
	/// Deactivates the menu after the slide-out. ShowMainMenuAni reactivates it before moving the
	/// buttons back.
	/// </summary>
	public void OnMoveButtonsAwayFinish() {
		ScrollView_MainMenu.SetActive (false);
	}
	/// <summary>
	/// Completion callback of the last button's slide-in. It reopens the menu for input.
	/// </summary>
	public void OnShowMainMenu() {
		UIInPosition = true;
	}


	void OnEnable() {
	}
	void OnDisable() {
	}

	void ChangeTheme(string theme){
	}
}
