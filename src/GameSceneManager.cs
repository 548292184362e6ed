/*
 * Runs one play session of a falling-grid game in which each row holds one good-colored block in a
 * random column among bad-colored ones. LoadGame resets the per-run state, fills a pool of
 * inactive blocks and lays out the first rows. Update adds a new row on top whenever the newest
 * row scrolls low enough, checks each mode's loss or time limit, and refreshes the on-screen
 * label. OnClickOnPos judges each tap against the front of GoodQueue (and XianjinQueue in xianjin
 * mode). Every ending animates one block into a full-screen panel; iTween's completion message
 * then calls ShowGameOverDetail, which unloads the grid and builds the result texts and buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class GameSceneManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so whichever instance awoke last is the one reached through it;
	/// OnClick_Restart calls back through this reference.
	/// </summary>
	public static GameSceneManager Instance;
	public GameObject BaseBlockPrefab;	//used to instantiate white panel and black panel;
	public GameObject TextPrefab;
	/// <summary>
	/// Filled in Awake from the tk2d target resolution; every block position, hit test and text
	/// scale in this class is derived from these three values.
	/// </summary>
	public float BlockWidth;
	public float BlockHeight;
	public float BlackLineWidth;
	public GameObject DestoryZone;
	public GameObject SpriteIcon;
	/// <summary>
	/// Created on the first LoadGame and reused after that; Update writes a time, count or speed
	/// into it depending on the mode.
	/// </summary>
	private GameObject HintLabel;
	tk2dTextMesh HintLabelText;
	private float TimeUsed;
	public int CurrentLastRow;				//增长最快，用于解除限制计数
	public int CurrentTouchableRow;			//点击解除一次，防止同一个彩块掰断后再次解除
	/// <summary>
	/// Transform of the last-column block of the newest row; its y is the reference for placing the
	/// next row and for Update's decision to recycle.
	/// </summary>
	public Transform CurrentLastRowTransform;
	public Queue<BlockControl>GoodQueue;		//Good个体的回收队列
	/// <summary>
	/// Becomes the results panel: the EndBlock panel in jingdian, otherwise the block picked by a
	/// GameOverWith method; ShowGameOverDetail parents its texts to it.
	/// </summary>
	public GameObject GameOverPanel;
	/// <summary>
	/// Set when a run ends by rule; SaveCheck stores a time record in time modes only when it is
	/// true, and the result text shows the time only when it is true.
	/// </summary>
	public bool GameFinished;
	public GameObject HintPanel;

	public Queue<GameObject> RecycleBlocks;		//整个游戏中响应的资源池
	/// <summary>
	/// Integer Random.Range excludes its max, so with these defaults the interval is drawn from 5
	/// to 9 and the run length from 1 to 2.
	/// </summary>
	public int MaxXianjinInterval = 10;
	public int MinXianjinInterval = 5;
	public int CurrentLeftXianjinInterval;
	public int MaxXianjinLast = 3;
	public int MinXianjinLast = 1;
	public int CurrentLeftXianjinLast;
	/// <summary>
	/// Blocks given the blended xianjin color, in row order; Update drops the front one once it is
	/// below -2 block heights, and OnClickOnPos tests taps against the rest.
	/// </summary>
	public Queue<GameObject> XianjinQueue;
	public int MaxShuangjiInterval = 10;
	public int MinShuangjiInterval = 5;
	public int CurrentLeftShuangjiInterval;
	public int MaxShuangjiLast = 3;
	public int MinShuangjiLast = 1;
	public int CurrentLeftShuangjiLast;
	/// <summary>
	/// Keeps its value from the previous tap when a tap falls outside all four column ranges.
	/// </summary>
	private int ColumnClicked;
	private BlockControl CurrentTouchableBlock;
	private float TouchPositionToBlockCenter;

	/// <summary>
	/// The initializer reads Globe.CurrentGameMode when the component is created; StartInGameMode
	/// overwrites it for each run.
	/// </summary>
	public GameMode CurrentGameMode = Globe.CurrentGameMode;

	/// <summary>
	/// True while the results panel is up, which lets Escape in Update act like the back button.
	/// </summary>
	public bool ShowGameOver;

	/// <summary>
	/// Example: a 640×1136 target with Globe.TotalColumns of 4 gives BlockWidth 160, BlockHeight
	/// 284 and BlackLineWidth 2.84.
	/// </summary>
	void Awake () {
		Instance = this;
		BlockWidth = tk2dCamera.Instance.TargetResolution.x / Globe.TotalColumns;
		BlockHeight = tk2dCamera.Instance.TargetResolution.y / Globe.TotalColumns;
		// 0.25% of target height; it is subtracted from each block sprite's size so a dark gap
		// shows between neighbours.
		BlackLineWidth = tk2dCamera.Instance.TargetResolution.y * 0.0025f;
	}
	void Start () {
		Application.targetFrameRate = 60;
	}

	/// <summary>
	/// The mode must be set before LoadGame, since LoadGame reads CurrentGameMode for the hint text
	/// and the recycle move mode.
	/// </summary>
	public void StartInGameMode(GameMode _GameMode){
		CurrentGameMode = _GameMode;
		LoadGame();
	}
	/// <summary>
	/// Returns an empty string for any mode without a case.
	/// </summary>
	private string GeyModeHint(){
		string modeHint = string.Empty;
		switch (CurrentGameMode){
		case GameMode.jingdian:
			modeHint = "点击最下面不同于其他3块的颜色的方块，越快到终点越棒哦～";
			break;
		case GameMode.jieji:
			modeHint = "点击最下面不同于其他3块的颜色的方块，漏掉一块就输咯～";
			break;
		case GameMode.chan:
			modeHint = "点击最下面不同于其他3块的颜色的方块，30秒比拼极限手速。";
			break;
		case GameMode.jisu:
			modeHint = "点击最下面不同于其他3块的颜色的方块，漏掉一块就输咯～";
			break;
		case GameMode.jieli:
			modeHint = "10秒内点击50块就能完成进入下一个10秒，完不成就输咯～";
			break;
		case GameMode.xianjin:
			modeHint = "点击最下面不同于其他3块的颜色的方块，小心第三种颜色，陷阱可不能点!";
			break;
		case GameMode.shuangji:
			modeHint = "对付陷阱，我们有了新招，双击点掉它！";
			break;
		default:
			break;
		}
		return modeHint;
	}

	/// <summary>
	/// Resets all per-run state and builds the starting grid; it is called again on restart, so
	/// objects built only once (DestoryZone, HintLabel) are reused rather than recreated.
	/// </summary>
	private void LoadGame(){
		// With hints on, a half-transparent full-screen panel with a collider sits in front at z
		// -1 and catches the first tap; the game's tap handler is subscribed only when
		// OnClick_TurnOffHint closes it.
		if (SaveManager.GetHintOn()){		//新手提示是否开启
			HintPanel = Instantiate(BaseBlockPrefab) as GameObject;
			HintPanel.name = "HintPanel";
			tk2dSlicedSprite HintPanelSprite = HintPanel.GetComponent<tk2dSlicedSprite>();
			HintPanelSprite.color = new Color(0, 0, 0, 0.5f);
			HintPanelSprite.dimensions = new Vector2(tk2dCamera.Instance.TargetResolution.x, tk2dCamera.Instance.TargetResolution.y);
			HintPanelSprite.transform.position = new Vector3(0, 0, -1f);
			HintPanel.AddComponent<BoxCollider>();
			HintPanel.GetComponent<BoxCollider>().size = new Vector3(tk2dCamera.Instance.TargetResolution.x, tk2dCamera.Instance.TargetResolution.y, 1);
			HintPanel.AddComponent<tk2dUIItem>();
			HintPanel.GetComponent<tk2dUIItem>().sendMessageTarget = this.gameObject;
			HintPanel.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_TurnOffHint";
			GameObject HintG = Instantiate(TextPrefab) as GameObject;
			tk2dTextMesh HintT = HintG.GetComponent<tk2dTextMesh>();
			HintT.transform.parent = HintPanel.transform;
			HintT.transform.localPosition = new Vector3(0, 0, -0.1f);
			// Scales the glyphs to 6% of screen height relative to the font's size: 0.12 / 2 of
			// the target height divided by AllInfo.FontSize.
			HintT.GetComponent<tk2dTextMesh>().scale *= tk2dCamera.Instance.TargetResolution.y * 0.12f / 2 / AllInfo.FontSize;
			HintT.GetComponent<tk2dTextMesh>().text = GeyModeHint();
			HintT.GetComponent<tk2dTextMesh>().color = ThemeManager.Instance.CurrentBadColor;

			HintT.maxChars = 999;
			HintT.formatting = true;
			HintT.wordWrapWidth = (int)tk2dCamera.Instance.TargetResolution.x;
			HintT.color = Color.green;
		}
		else{
			InputControl.Instance.OnClickOnPos += OnClickOnPos;		//订阅鼠标点击事件；
		}

		GameCondition.TriggerGameInit();			//游戏初始化

		ShowGameOver = false;
		RecycleMapControl.Instance.Reset();			//回收机恢复初始位置。
		// AllInfo maps each game mode to how the recycle map moves.
		RecycleMapControl.Instance.CurrentMoveMode = AllInfo.GetRecycleMoveModeByGameMode(CurrentGameMode);

		// Built once and kept across runs: a trigger box one unit tall and as wide as the screen,
		// handled by DestoryZoneControl.
		if (DestoryZone == null){										//销毁区域
			DestoryZone = new GameObject("DestoryZone");
			DestoryZone.AddComponent<BoxCollider>();					//销毁区用来触发碰撞。当彩色方块碰撞时，将其销毁
			BoxCollider DestoryZoneBoxCollider = DestoryZone.GetComponent<BoxCollider>();
			DestoryZoneBoxCollider.isTrigger = true;
			DestoryZoneBoxCollider.size = new Vector3(tk2dCamera.Instance.TargetResolution.x, 1, 1);	
			DestoryZone.AddComponent<DestoryZoneControl>();
			// Placed 3 block heights below centre, lower than the first row, which starts at -1.5
			// block heights.
			DestoryZone.transform.position = new Vector3(0, -3 * BlockHeight, 0);
		}

		if (HintLabel == null){
			HintLabel = Instantiate(TextPrefab) as GameObject;
			HintLabel.name = "HintLabel";
			HintLabel.transform.position = new Vector3(0, BlockHeight * 1.8f, -1);
			HintLabelText = HintLabel.GetComponent<tk2dTextMesh>();
			// Glyph size set to a quarter block height relative to AllInfo.FontSize.
			HintLabelText.scale = new Vector3(BlockHeight / 4 / AllInfo.FontSize, BlockHeight / 4 / AllInfo.FontSize, 1);
			HintLabelText.text = string.Empty;
		}
		else{
			HintLabelText.text = string.Empty;
			HintLabel.SetActive(true);
		}
		SoundManager.Instance.ResetPianoClips();
		// Starts at -1 so the first row built gets index 0; CurrentTouchableRow starts at 1 so
		// CurrentTouchableRow - 1 is the number of correct taps.
		CurrentLastRow = -1;
		CurrentTouchableRow = 1;
		TimeUsed = 0;
		GameFinished = false;
		// New interval and run-length counters are drawn for every run, so xianjin and shuangji
		// blocks appear at different rows each time.
		CurrentLeftXianjinInterval = Random.Range(MinXianjinInterval, MaxXianjinInterval);
		CurrentLeftXianjinLast = Random.Range(MinXianjinLast, MaxXianjinLast);
		CurrentLeftShuangjiInterval = Random.Range(MinShuangjiInterval, MaxShuangjiInterval);
		CurrentLeftShuangjiLast = Random.Range(MinShuangjiLast, MaxShuangjiLast);

		// Fresh queues ensure no block from the previous run is judged or tested in this one.
		GoodQueue = null;
		GoodQueue = new Queue<BlockControl>();
		XianjinQueue = null;
		XianjinQueue = new Queue<GameObject>();

		// The pool holds (FrontRows + BehindRows) × TotalColumns inactive blocks; Recycle dequeues
		// TotalColumns of them per row without checking the count, and Queue.Dequeue throws when
		// the queue is empty.
		RecycleBlocks = new Queue<GameObject>();
		for (int i = 0; i < (Globe.FrontRows + Globe.BehindRows); i++){
			for (int j = 0; j < Globe.TotalColumns; j++){	//依次回收方块.RecycleBlocks.Count = 28 （开局初始化时）
				GameObject pooledBlock = Instantiate(BaseBlockPrefab) as GameObject;
				// Each new block is hidden before it is queued, so none shows until it is dequeued.
				pooledBlock.SetActive(false);
				RecycleBlocks.Enqueue(pooledBlock);
			}
		}
		GameObject newBlock;
		tk2dSlicedSprite newBlockSprite;
		int RandGoodCol;
		// Builds FrontRows + 1 rows; CurrentLastRow is bumped per row, so row i gets row number i.
		for (int i = 0; i < (Globe.FrontRows + 1); i++){
			RandGoodCol = Random.Range(0, Globe.TotalColumns);
			CurrentLastRow ++;
			for (int j = 0; j < Globe.TotalColumns; j++){
//		用含坐标的名字来命名方块。{x_y}
				if (i == 0){
					newBlock = RecycleBlocks.Dequeue();
					newBlock.SetActive(true);
					newBlock.name = i.ToString() + "_" + j.ToString();
					newBlockSprite = newBlock.GetComponent<tk2dSlicedSprite>();
					if ((!newBlockSprite)){
						Debug.LogError("No Sliced Sprite Found!");
						return;
					}
					newBlockSprite.color = Color.yellow;
					newBlockSprite.dimensions = new Vector2(BlockWidth - BlackLineWidth, BlockHeight - BlackLineWidth);
					// Rows are centred on the origin: with four columns, j = 0 gives x = -1.5 ×
					// BlockWidth and row 0 sits at y = -1.5 × BlockHeight, each later row one
					// block height higher.
					newBlock.transform.position = Vector3.zero
						+ new Vector3((j - 1.5f) * BlockWidth, 0, 0)
						+ new Vector3(0, (i - 1.5f) * BlockHeight, 0);
					newBlock.AddComponent<BlockControl>();
					newBlock.GetComponent<BlockControl>().InitWith(CurrentLastRow, j, false);
					if (!newBlock.GetComponent<BoxCollider>()){
						newBlock.AddComponent<BoxCollider>();
					}
					if (!(newBlock.GetComponent<Rigidbody>())){
						newBlock.AddComponent<Rigidbody>();
					}
					newBlock.GetComponent<Rigidbody>().isKinematic = true;			//如此设置将不会响应碰撞运动
					RecycleMapControl.Instance.AddToRecycleMap(newBlock);
				}
				else{
					newBlock = RecycleBlocks.Dequeue();
					newBlock.SetActive(true);
					newBlock.name = i.ToString() + "_" + j.ToString();
					newBlockSprite = newBlock.GetComponent<tk2dSlicedSprite>();
					if ((!newBlockSprite)){
						Debug.LogError("No Sliced Sprite Found!");
						return;
					}
					newBlockSprite.dimensions = new Vector2(BlockWidth - BlackLineWidth, BlockHeight - BlackLineWidth);
					newBlock.transform.position = Vector3.zero
						+ new Vector3((j - 1.5f) * BlockWidth, 0, 0)
						+ new Vector3(0, (i - 1.5f) * BlockHeight, 0);
					if (!(newBlock.GetComponent<Rigidbody>())){
						newBlock.AddComponent<Rigidbody>();
					}
					if (!newBlock.GetComponent<BoxCollider>()){
						newBlock.AddComponent<BoxCollider>();
					}
					newBlock.GetComponent<Rigidbody>().isKinematic = true;			//如此设置将不会响应碰撞运动
					newBlock.AddComponent<BlockControl>();
					// The good block is queued before InitWith; the queue order of good blocks is
					// the order they must be tapped.
					if (j == RandGoodCol){
						GoodQueue.Enqueue(newBlock.GetComponent<BlockControl>());
						newBlock.GetComponent<BlockControl>().InitWith(CurrentLastRow, j, true);
						if (i == 1){										//游戏开始彩块标记
							// The first correct tap on this block fires
							// GameCondition.TriggerGameStart in OnClickOnPos.
							newBlock.GetComponent<BlockControl>().StartBlock = true;
						}
						newBlockSprite.color = ThemeManager.Instance.CurrentGoodColor;
					}
					else{
						newBlock.GetComponent<BlockControl>().InitWith(CurrentLastRow, j, false);
						newBlockSprite.color = ThemeManager.Instance.CurrentBadColor;
					}
					RecycleMapControl.Instance.AddToRecycleMap(newBlock);		//放进RecycleMap
					// Only rows 1 and up set this, so after the loop it holds the last-column
					// block of the top row.
					CurrentLastRowTransform = newBlock.transform;
				}
			}
		}
	}

	/// <summary>
	/// Destroys the pooled blocks and everything in the recycle map, then marks the game
	/// uninitialized so Update stops its gaming logic.
	/// </summary>
	private void UnloadGame(){
		while (RecycleBlocks.Count > 0){
			Destroy(RecycleBlocks.Dequeue());
		}
		RecycleMapControl.Instance.DestoryAllBlocks();		//destory & empty Recyclemap
		GameCondition.CurrentGameConditionState = GameConditionState.Uninitialized;
		HintLabel.SetActive(false);
	}

	/// <summary>
	/// While gaming, recycles rows, applies each mode's end rule, advances TimeUsed and refreshes
	/// the label, all once per frame.
	/// </summary>
	void Update () {
		if ((ShowGameOver) && (Input.GetKey(KeyCode.Escape))){
			OnClick_MainMenu();
		}
		if (GameCondition.CurrentGameConditionState == GameConditionState.Gaming){
			if (CurrentLastRowTransform){
				// At most one row is added per frame, each time the newest row has dropped to two
				// block heights or lower.
				if (CurrentLastRowTransform.position.y <= BlockHeight * 2){		//开始循环，回收区可见时;循环条件
					Recycle();
				}
			}
			switch (CurrentGameMode){
			case GameMode.jingdian:
				break;
			case GameMode.jieji:
			case GameMode.jisu:
			case GameMode.shuangji:
				// In these modes the run is lost when the oldest untapped good block passes -1.5
				// block heights.
				if (GoodQueue.Count > 0){
					if (GoodQueue.Peek().transform.position.y < -1.5f * BlockHeight){
						Destroy(SpriteIcon);
						GameCondition.TriggerGameOver();
						GameFinished = true;
						// The handler is attached before OnClickWrong starts, so its WrongAniEnd
						// callback is not missed; GameOverWithGoodBlockMoveOutOfScreen detaches
						// itself.
						GoodQueue.Peek().WrongAniEnd += GameOverWithGoodBlockMoveOutOfScreen;
						GoodQueue.Peek().OnClickWrong();
					}
				}
				break;
			case GameMode.xianjin:
				if (XianjinQueue.Count > 0){
					// Only the front entry is checked, so one passed xianjin block leaves the
					// queue per frame.
					if (XianjinQueue.Peek().transform.position.y < -2 * BlockHeight){
						XianjinQueue.Dequeue();
					}
				}
				if (GoodQueue.Count > 0){
					if (GoodQueue.Peek().transform.position.y < -1.5f * BlockHeight){
						Destroy(SpriteIcon);
						GameCondition.TriggerGameOver();
						GameFinished = true;
						GoodQueue.Peek().WrongAniEnd += GameOverWithGoodBlockMoveOutOfScreen;
						GoodQueue.Peek().OnClickWrong();
					}
				}
				break;
			case GameMode.chan:
				// chan and jieli end when TimeUsed reaches their limit; jieli's limit is extended
				// by OnClickOnPos resetting TimeUsed.
				if (TimeUsed >= AllInfo.ChanModeTime){
					Destroy(SpriteIcon);
					GameCondition.TriggerGameOver();
					GameFinished = true;
					GameOverWithTimeUP();
				}
				break;
			case GameMode.jieli:
				if (TimeUsed >= AllInfo.JieliModeTime){
					Destroy(SpriteIcon);
					GameCondition.TriggerGameOver();
					GameFinished = true;
					GameOverWithTimeUP();
				}
				break;
			default:
				break;
			}
			// TimeUsed advances after the checks, so each check sees the time accumulated through
			// the previous frame.
			TimeUsed += Time.deltaTime;
			switch (CurrentGameMode){
			case GameMode.jingdian:
			default:
				HintLabelText.text = TimeUsed.ToString("0.000") + "''";
				break;
			case GameMode.jieji:
			case GameMode.xianjin:
			case GameMode.shuangji:
				// Shows the correct-tap count: CurrentTouchableRow starts at 1.
				HintLabelText.text = (CurrentTouchableRow - 1).ToString();
				break;
			case GameMode.chan:
				HintLabelText.text = (AllInfo.ChanModeTime - TimeUsed).ToString("0.000") + "''"; 
				break;
			case GameMode.jisu:
				// Speed divided by BlockHeight gives rows per second.
				HintLabelText.text = (RecycleMapControl.Instance.Speed / BlockHeight).ToString("0.00") + "/S";
				break;
			case GameMode.jieli:
				HintLabelText.text = (AllInfo.JieliModeTime - TimeUsed).ToString("0.000") + "''";
				break;
			}
		}
	}

	/// <summary>
	/// Adds one row above CurrentLastRowTransform from the pool, picks the good column, and in
	/// jingdian also spawns the end panel once the row count is reached.
	/// </summary>
	private void Recycle(){					//方块回收函数核心
		GameObject newBlock = null;

		switch (CurrentGameMode){
		case GameMode.jingdian:
			// CurrentLastRow is tested here before this call increments it. For example, with
			// JingdianModeBlocks at 50, row 50 gets the EndBlock flag in an earlier call, and the
			// next call, seeing 50, spawns this panel above row 50.
			if (CurrentLastRow == AllInfo.JingdianModeBlocks){
				newBlock = Instantiate(BaseBlockPrefab) as GameObject;
				GameOverPanel = newBlock;
				newBlock.name = "EndBlock";
				tk2dSlicedSprite newBlockSprite = newBlock.GetComponent<tk2dSlicedSprite>();
				if ((!newBlockSprite)){
					Debug.LogError("No Sliced Sprite Found!");
					return;
				}
				// The panel is TotalColumns blocks on each side, which is a full screen; centred
				// 2.5 block heights above the last row, with four columns its bottom edge sits
				// half a block above that row's centre.
				newBlockSprite.dimensions = new Vector2(BlockWidth * Globe.TotalColumns, BlockHeight * Globe.TotalColumns);
				newBlock.transform.position = new Vector3(0, CurrentLastRowTransform.position.y + 2.5f * BlockHeight, -0.1f);
				if (!(newBlock.GetComponent<Rigidbody>())){
					newBlock.AddComponent<Rigidbody>();
				}
				if (!newBlock.GetComponent<BoxCollider>()){
					newBlock.AddComponent<BoxCollider>();
				}
				newBlock.GetComponent<Rigidbody>().isKinematic = true;		//如此设置将不会响应碰撞运动
				newBlockSprite.color = ThemeManager.Instance.CurrentGoodColor;
				RecycleMapControl.Instance.AddToRecycleMap(newBlock);
			};
			break;
		case GameMode.xianjin:
			break;
		default:
			break;
		};
		// New row: pick the good column, advance the row counter, and take TotalColumns blocks
		// from the pool.
		int RandGoodCol = Random.Range(0, Globe.TotalColumns);
		CurrentLastRow ++;
		for (int j = 0; j < Globe.TotalColumns; j++){
			newBlock = RecycleBlocks.Dequeue();				//出队并添加脚本，为方块附属为Wrong和Good类型
			newBlock.SetActive(true);
			newBlock.name = (CurrentLastRow + 1).ToString() + "_" + j.ToString();												//用含坐标的名字来命名方块
			tk2dSlicedSprite newBlockSprite = newBlock.GetComponent<tk2dSlicedSprite>();
			if ((!newBlockSprite)){
				Debug.Log(newBlock.name);
				Debug.LogError("No Sliced Sprite Found!");
				return;
			}
			newBlockSprite.dimensions = new Vector2(BlockWidth - BlackLineWidth, BlockHeight - BlackLineWidth);
			// Each new row sits exactly one block height above the previous top row, with the same
			// column x positions as LoadGame.
			newBlock.transform.position = new Vector3(0, CurrentLastRowTransform.position.y + BlockHeight, 0)
				+ new Vector3((j - 1.5f) * BlockWidth, 0, 0);
			if (!(newBlock.GetComponent<Rigidbody>())){
				newBlock.AddComponent<Rigidbody>();
			}
			if (!newBlock.GetComponent<BoxCollider>()){
				newBlock.AddComponent<BoxCollider>();
			}
			newBlock.GetComponent<Rigidbody>().isKinematic = true;			//如此设置将不会响应碰撞运动
			newBlock.AddComponent<BlockControl>();
			// The good column's handling depends on the mode; every non-good column gets the bad
			// color and is not queued.
			if (j == RandGoodCol){
				switch (CurrentGameMode){
				default:
					GoodQueue.Enqueue(newBlock.GetComponent<BlockControl>());
					newBlock.GetComponent<BlockControl>().InitWith(CurrentLastRow, j, true);
					newBlockSprite.color = ThemeManager.Instance.CurrentGoodColor;
					break;
				case GameMode.jingdian:
					GoodQueue.Enqueue(newBlock.GetComponent<BlockControl>());
					newBlock.GetComponent<BlockControl>().InitWith(CurrentLastRow, j, true);
					newBlockSprite.color = ThemeManager.Instance.CurrentGoodColor;
					if ((CurrentLastRow == AllInfo.JingdianModeBlocks) && CurrentGameMode == GameMode.jingdian){				//经典模式最后一行设置为终点方块
						newBlock.GetComponent<BlockControl>().EndBlock = true;
					}
					break;
				// Example with interval 3 and run length 2: two rows get normal good blocks
				// (counter 2, 1), the next two get the blended color (length 2→1→0), and the fifth
				// row draws new counters and gets a normal good block again.
				case GameMode.xianjin:
					CurrentLeftXianjinInterval --;
					if (CurrentLeftXianjinInterval <= 0){
						if (CurrentLeftXianjinLast > 0){
							CurrentLeftXianjinLast --;
							// The blended color is the channel-wise average of the good and bad
							// colors, so red (1,0,0) and blue (0,0,1) give (0.5,0,0.5).
							float r = (ThemeManager.Instance.CurrentGoodColor.r + ThemeManager.Instance.CurrentBadColor.r) / 2;
							float g = (ThemeManager.Instance.CurrentGoodColor.g + ThemeManager.Instance.CurrentBadColor.g) / 2;
							float b = (ThemeManager.Instance.CurrentGoodColor.b + ThemeManager.Instance.CurrentBadColor.b) / 2;
							Color XianjinColor = new Color(r, g, b);
							newBlockSprite.color = XianjinColor;
							// This block goes into XianjinQueue only: it is not in GoodQueue and
							// InitWith is not called for it, so no good block is queued for this
							// row.
							XianjinQueue.Enqueue(newBlock);
						}
						else{
							CurrentLeftXianjinInterval = Random.Range(MinXianjinInterval, MaxXianjinInterval);
							CurrentLeftXianjinLast = Random.Range(MinXianjinLast, MaxXianjinLast);
							GoodQueue.Enqueue(newBlock.GetComponent<BlockControl>());
							newBlock.GetComponent<BlockControl>().InitWith(CurrentLastRow, j, true);
							newBlockSprite.color = ThemeManager.Instance.CurrentGoodColor;
						}
					}
					else{
						GoodQueue.Enqueue(newBlock.GetComponent<BlockControl>());
						newBlock.GetComponent<BlockControl>().InitWith(CurrentLastRow, j, true);
						newBlockSprite.color = ThemeManager.Instance.CurrentGoodColor;
					}
					break;
				// Counts down the same way as xianjin, but the blended block stays in GoodQueue as
				// this row's good block.
				case GameMode.shuangji:
					CurrentLeftShuangjiInterval --;
					if (CurrentLeftShuangjiInterval <= 0){
						if (CurrentLeftShuangjiLast > 0){
							CurrentLeftShuangjiLast --;
							Debug.Log(CurrentLeftShuangjiLast);
							float r = (ThemeManager.Instance.CurrentGoodColor.r + ThemeManager.Instance.CurrentBadColor.r) / 2;
							float g = (ThemeManager.Instance.CurrentGoodColor.g + ThemeManager.Instance.CurrentBadColor.g) / 2;
							float b = (ThemeManager.Instance.CurrentGoodColor.b + ThemeManager.Instance.CurrentBadColor.b) / 2;
							Color ShuangjiColor = new Color(r, g, b);
							newBlockSprite.color = ShuangjiColor;
							GoodQueue.Enqueue(newBlock.GetComponent<BlockControl>());
							newBlock.GetComponent<BlockControl>().InitWith(CurrentLastRow, j, true);		//这里放的函数是为了取该方块的行号和列号。
							// OnClickOnPos uses this flag to require two correct taps: the first
							// recolors the block and clears the flag, and the second counts.
							newBlock.GetComponent<BlockControl>().ShuangjiBlock = true;
						}
						else{
							CurrentLeftShuangjiInterval = Random.Range(MinShuangjiInterval, MaxShuangjiInterval);
							CurrentLeftShuangjiLast = Random.Range(MinShuangjiLast, MaxShuangjiLast);
							GoodQueue.Enqueue(newBlock.GetComponent<BlockControl>());
							newBlock.GetComponent<BlockControl>().InitWith(CurrentLastRow, j, true);
							newBlockSprite.color = ThemeManager.Instance.CurrentGoodColor;
						}
					}
					else{
						GoodQueue.Enqueue(newBlock.GetComponent<BlockControl>());
						newBlock.GetComponent<BlockControl>().InitWith(CurrentLastRow, j, true);
						newBlockSprite.color = ThemeManager.Instance.CurrentGoodColor;
					}
					break;
				}
			}
			else{
				newBlock.GetComponent<BlockControl>().InitWith(CurrentLastRow, j, false);
				newBlockSprite.color = ThemeManager.Instance.CurrentBadColor;
			}
			RecycleMapControl.Instance.AddToRecycleMap(newBlock);	//新出队的方块，需要放进RecycleMap
		}
		// Each row's last-column block becomes the reference for the next row and for Update's
		// recycle test.
		CurrentLastRowTransform = newBlock.transform;
	}

	/// <summary>
	/// Judges one tap: maps x to a column, tests xianjin blocks first, then compares the tap to the
	/// front of GoodQueue to decide right, wrong or ignored.
	/// </summary>
	private void OnClickOnPos(Vector2 pos){
		// Moves the origin from the lower-left corner to the grid centre, where block positions
		// are measured.
		pos -= new Vector2(Globe.TotalColumns * 0.5f * BlockWidth, Globe.TotalColumns * 0.5f * BlockHeight);
		// With four columns of width W, the ranges are [-2W,-W) for column 0, [-W,0) for 1, [0,W)
		// for 2 and [W,2W) for 3.
		if (pos.x >= -Globe.TotalColumns * 0.5f * BlockWidth && pos.x < (-Globe.TotalColumns * 0.5f + 1) * BlockWidth){
			ColumnClicked = 0;
		}
		else if (pos.x >= (-Globe.TotalColumns * 0.5f + 1) * BlockWidth && pos.x < 0){
			ColumnClicked = 1;
		}
		else if (pos.x >= 0 && pos.x < 1 * BlockWidth){
			ColumnClicked = 2;
		}
		else if (pos.x >= 1 * BlockWidth && pos.x < Globe.TotalColumns * 0.5f * BlockWidth){
			ColumnClicked = 3;
		}
		if (GoodQueue == null || GoodQueue.Count < 0){
			Debug.LogError("wrong!");
			return;
		}
		// The block to hit is always the oldest untapped good block.
		CurrentTouchableBlock = GoodQueue.Peek();
		if (CurrentGameMode == GameMode.xianjin){
			// A tap within half a block height of any queued xianjin block's centre ends the run,
			// whatever column it was in.
			foreach (GameObject item in XianjinQueue){
				TouchPositionToBlockCenter = Mathf.Abs(pos.y - item.transform.position.y);
				if (TouchPositionToBlockCenter < BlockHeight / 2){
					// Converts back to screen pixels for the raycast: with a 640 target width on a
					// 1280-pixel screen, scale is 0.5, so coordinates are doubled.
					float scale = tk2dCamera.Instance.TargetResolution.x / Screen.width;
					pos += new Vector2(Globe.TotalColumns * 0.5f * BlockWidth, Globe.TotalColumns * 0.5f * BlockHeight);	//修正Ray检测到的位置
					pos = new Vector2(pos.x / scale, pos.y / scale);
					Ray RayToCheck = Camera.main.ScreenPointToRay(pos);
					RaycastHit RayHit;
					if (Physics.Raycast(RayToCheck, out RayHit)){
						if (RayHit.collider.gameObject.GetComponent<BlockControl>()){
							RayHit.collider.gameObject.GetComponent<BlockControl>().WrongAniEnd += GameOverWithWrongBlock;
							RayHit.collider.gameObject.GetComponent<BlockControl>().OnClickWrong();		//回调BlockControl的函数
							SoundManager.Instance.BlockOnClickWrong();
							GameCondition.TriggerGameOver();
							return;
						}
					}
					else{
						Debug.Log("ray nothing");
					}
					// Even when the ray hits no block, the tap still ends the run, only without
					// the wrong-block animation.
					SoundManager.Instance.BlockOnClickWrong();
					GameCondition.TriggerGameOver();
					return;
				}
			}
		}
		// A tap counts for the good block when it is within one block height of its centre, which
		// also covers the row above or below.
		TouchPositionToBlockCenter = Mathf.Abs(pos.y - CurrentTouchableBlock.transform.position.y);
		if (TouchPositionToBlockCenter < BlockHeight ){
			if (CurrentTouchableBlock.Column == ColumnClicked){
				if (CurrentTouchableBlock.StartBlock){			//游戏开始标记
					GameCondition.TriggerGameStart();
				}
				if (CurrentTouchableBlock.EndBlock){				//最后一个方块的碰撞
					SoundManager.Instance.BlockOnClickRight();
					GameCondition.TriggerGameOver();
					GameFinished = true;
					GameOverWithArriveEnd();
					return;
				}
				// The check runs before CurrentTouchableRow increments, so the 50th, 100th and
				// later correct taps reset the timer to give another full period.
				if ((CurrentGameMode == GameMode.jieli) && (CurrentTouchableRow % 50 == 0)){			//到第50行，再续10秒
					TimeUsed = 0;
				}

				// First tap on a shuangji block only restores the good color and clears the flag,
				// leaving it at the front of GoodQueue.
				if ((CurrentGameMode == GameMode.shuangji) && (CurrentTouchableBlock.ShuangjiBlock)){
					CurrentTouchableBlock.gameObject.GetComponent<tk2dSlicedSprite>().color = ThemeManager.Instance.CurrentGoodColor;
					CurrentTouchableBlock.ShuangjiBlock = false;
					return;
				}
				// Dequeue and increment happen before the block's right-tap callback, so the next
				// tap is judged against the next row.
				GoodQueue.Dequeue();
				CurrentTouchableRow ++;
				CurrentTouchableBlock.OnClickRight();				//回调BlockControl的函数
				SoundManager.Instance.BlockOnClickRight();

				if ((CurrentGameMode == GameMode.jingdian) || (CurrentGameMode == GameMode.chan) || (CurrentGameMode == GameMode.jieli)){					//模式为经典,视角跟随最后彩块移动
					// Target y is the tapped row's position: with the last row at 400, BlockHeight
					// 100, CurrentLastRow 5 and CurrentTouchableRow 3, it gives 400 - 200 + 50 =
					// 250.
					Vector3 BlockPosition = new Vector3(0, CurrentLastRowTransform.position.y - BlockHeight * (CurrentLastRow - CurrentTouchableRow) + 0.5f * BlockHeight, 0);
					RecycleMapControl.Instance.MoveByClick(BlockPosition);
				}
			}
			else if (TouchPositionToBlockCenter < BlockHeight * 0.5f){
				float scale = tk2dCamera.Instance.TargetResolution.x / Screen.width;
				pos += new Vector2(Globe.TotalColumns * 0.5f * BlockWidth, Globe.TotalColumns * 0.5f * BlockHeight);	//修正Ray检测到的位置
				pos = new Vector2(pos.x / scale, pos.y / scale);
				Ray RayToCheck = Camera.main.ScreenPointToRay(pos);
				RaycastHit RayHit;
				if (Physics.Raycast(RayToCheck, out RayHit)){
					if (RayHit.collider.gameObject.GetComponent<BlockControl>()){
						RayHit.collider.gameObject.GetComponent<BlockControl>().WrongAniEnd += GameOverWithWrongBlock;
						RayHit.collider.gameObject.GetComponent<BlockControl>().OnClickWrong();		//回调BlockControl的函数
						SoundManager.Instance.BlockOnClickWrong();
						GameCondition.TriggerGameOver();
						return;
					}
				}
				else{
					Debug.Log("ray nothing");
				}
			}
		}
		else{
			Debug.Log("Invalid Area");
		}
	}

	/// <summary>
	/// Runs when a wrongly tapped block's animation ends: saves records, then grows that block into
	/// the results panel.
	/// </summary>
	private void GameOverWithWrongBlock(GameObject BlockWrong){
		SaveCheck();
		GameOverPanel = BlockWrong;
		GameOverPanel.transform.parent = null;
		GameOverPanel.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(BlockWidth, BlockHeight);
		// With sprite dimensions of one block, scaling by TotalColumns makes the block exactly
		// BlockWidth × TotalColumns wide, which is the full target width.
		iTween.ScaleTo(GameOverPanel, iTween.Hash(	"scale", new Vector3(Globe.TotalColumns, Globe.TotalColumns, 1), 
		                                           "time", 0.3f, 
		                                           "easetype", iTween.EaseType.linear));
		// iTween sends ShowGameOverDetail to this object when the 0.3-second move to the centre,
		// in front at z -1, finishes.
		iTween.MoveTo(GameOverPanel, iTween.Hash(	"position", Vector3.zero + new Vector3(0, 0, -1), 
		                                         "time", 0.3f, 
		                                         "easetype", iTween.EaseType.linear,
		                                         "oncomplete", "ShowGameOverDetail",
		                                         "oncompletetarget", this.gameObject));
		BlockWrong.GetComponent<BlockControl>().WrongAniEnd -= GameOverWithWrongBlock;		//取消订阅
	}
	
	/// <summary>
	/// Same panel animation as a wrong tap, but colored red, for a good block that passed the
	/// bottom edge.
	/// </summary>
	private void GameOverWithGoodBlockMoveOutOfScreen(GameObject BlockWrong){
		SaveCheck();
		GameOverPanel = BlockWrong;
		GameOverPanel.transform.parent = null;
		GameOverPanel.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(BlockWidth, BlockHeight);
		GameOverPanel.GetComponent<tk2dSlicedSprite>().color = Color.red;
		iTween.ScaleTo(GameOverPanel, iTween.Hash(	"scale", new Vector3(Globe.TotalColumns, Globe.TotalColumns, 1), 
		                                           "time", 0.3f, 
		                                           "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameOverPanel, iTween.Hash(	"position", Vector3.zero + new Vector3(0, 0, -1), 
		                                         "time", 0.3f, 
		                                         "easetype", iTween.EaseType.linear,
		                                         "oncomplete", "ShowGameOverDetail",
		                                         "oncompletetarget", this.gameObject));
		BlockWrong.GetComponent<BlockControl>().WrongAniEnd -= GameOverWithGoodBlockMoveOutOfScreen;		//取消订阅
	}

	/// <summary>
	/// The EndBlock panel from Recycle is already full-screen, so it is only detached and moved to
	/// the centre.
	/// </summary>
	private void GameOverWithArriveEnd(){
		SaveCheck();
		GameOverPanel.transform.parent = null;
		iTween.MoveTo(GameOverPanel, iTween.Hash(	"position", Vector3.zero + new Vector3(0, 0, -1), 
		                                         "time", 0.3f, 
		                                         "easetype", iTween.EaseType.linear,
		                                         "oncomplete", "ShowGameOverDetail",
		                                         "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// Uses the front good block as the panel, so GoodQueue must hold at least one block when time
	/// runs out.
	/// </summary>
	private void GameOverWithTimeUP(){
		SaveCheck();
		GameOverPanel = GoodQueue.Peek().gameObject;
		GameOverPanel.transform.parent = null;
		GameOverPanel.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(BlockWidth, BlockHeight);
		GameOverPanel.GetComponent<tk2dSlicedSprite>().color = ThemeManager.Instance.CurrentBadColor;
		iTween.ScaleTo(GameOverPanel, iTween.Hash(	"scale", new Vector3(Globe.TotalColumns, Globe.TotalColumns, 1), 
		                                           "time", 0.3f, 
		                                           "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameOverPanel, iTween.Hash(	"position", Vector3.zero + new Vector3(0, 0, -1), 
		                                         "time", 0.3f, 
		                                         "easetype", iTween.EaseType.linear,
		                                         "oncomplete", "ShowGameOverDetail",
		                                         "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// Stores a new best when it beats the saved one; a negative saved value means no record yet,
	/// so any result is stored.
	/// </summary>
	private void SaveCheck(){
		switch (CurrentGameMode){
		case GameMode.jingdian:
		default:
			// Time modes store only finished runs, and a lower time is better.
			if (GameFinished){
				if (SaveManager.GetTimeRecordForMode(CurrentGameMode) < 0){
					SoundManager.Instance.Cheer();
					SaveManager.SetRecord(CurrentGameMode, TimeUsed);
				}
				else if (SaveManager.GetTimeRecordForMode(CurrentGameMode) > TimeUsed){
					SoundManager.Instance.Cheer();
					SaveManager.SetRecord(CurrentGameMode, TimeUsed);
				}
			}
			break;
		case GameMode.jieji:
		case GameMode.xianjin:
		case GameMode.shuangji:
			// Count modes store correct taps, CurrentTouchableRow - 1, and a higher count is
			// better.
			if (SaveManager.GetBlockRecordForMode(CurrentGameMode) < 0){
				SoundManager.Instance.Cheer();
				SaveManager.SetRecord(CurrentGameMode, CurrentTouchableRow - 1);
			}
			else if (SaveManager.GetBlockRecordForMode(CurrentGameMode) < CurrentTouchableRow - 1){
				SoundManager.Instance.Cheer();
				SaveManager.SetRecord(CurrentGameMode, CurrentTouchableRow - 1);
			}
			break;
		case GameMode.chan:
			if (SaveManager.GetBlockRecordForMode(CurrentGameMode) < 0){
				SoundManager.Instance.Cheer();
				SaveManager.SetRecord(CurrentGameMode, CurrentTouchableRow - 1);
			}
			else if (SaveManager.GetBlockRecordForMode(CurrentGameMode) < CurrentTouchableRow - 1){
				SoundManager.Instance.Cheer();
				SaveManager.SetRecord(CurrentGameMode, CurrentTouchableRow - 1);
			}
			break;
		case GameMode.jisu:
			// jisu keeps rows per second in the time-record slot, but a higher value is better.
			if (SaveManager.GetTimeRecordForMode(CurrentGameMode) < 0){
				SoundManager.Instance.Cheer();
				SaveManager.SetRecord(CurrentGameMode, RecycleMapControl.Instance.Speed / BlockHeight);
			}
			else if (SaveManager.GetTimeRecordForMode(CurrentGameMode) < RecycleMapControl.Instance.Speed / BlockHeight){
				SoundManager.Instance.Cheer();
				SaveManager.SetRecord(CurrentGameMode, RecycleMapControl.Instance.Speed / BlockHeight);
			};
			break;
		case GameMode.jieli:
			if (SaveManager.GetBlockRecordForMode(CurrentGameMode) < 0){
				SoundManager.Instance.Cheer();
				SaveManager.SetRecord(CurrentGameMode, CurrentTouchableRow - 1);
			}
			else if (SaveManager.GetBlockRecordForMode(CurrentGameMode) < CurrentTouchableRow - 1){
				SoundManager.Instance.Cheer();
				SaveManager.SetRecord(CurrentGameMode, CurrentTouchableRow - 1);
			}
			break;
		}
	}

	private void ReportScore(){
	}
	
	/// <summary>
	/// Public because iTween calls it by name when a panel animation completes; it unloads the grid
	/// and builds the result screen on GameOverPanel.
	/// </summary>
	public void ShowGameOverDetail(){
		ShowGameOver = true;
		ReportScore();
		// The panel was detached from its parent earlier, so it no longer follows that parent
		// while the grid is torn down here.
		UnloadGame();		//方块的销毁

		GameObject TextObj0 = Instantiate(TextPrefab) as GameObject;	//MainMenu Button
		tk2dTextMesh TextOnScreen0 = TextObj0.GetComponent<tk2dTextMesh>();
		TextOnScreen0.text = "返回";
		// Texts sit 0.1 in front of the panel so they draw over it.
		TextOnScreen0.transform.position = new Vector3(0, -1 * BlockHeight, GameOverPanel.transform.position.z - 0.1f);
		TextOnScreen0.gameObject.AddComponent<BoxCollider>();
		// Click area is 0.25 block height per character, so a two-character label is half a block
		// wide and a quarter block tall.
		TextOnScreen0.gameObject.GetComponent<BoxCollider>().size = new Vector3(TextOnScreen0.text.Length * 0.25f * BlockHeight, 0.25f * BlockHeight, 1);
		TextOnScreen0.gameObject.AddComponent<tk2dUIItem>();
		TextOnScreen0.GetComponent<tk2dUIItem>().sendMessageTarget = this.gameObject;
		// tk2dUIItem sends this method name to this object on click, so the method names must
		// match the public methods below.
		TextOnScreen0.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_MainMenu";
		TextOnScreen0.transform.parent = GameOverPanel.transform;
		// Multiplying the prefab's scale makes glyphs about a quarter block tall relative to
		// AllInfo.FontSize.
		TextOnScreen0.GetComponent<tk2dTextMesh>().scale *= (0.25f * BlockHeight / AllInfo.FontSize);

		GameObject TextObj1 = Instantiate(TextPrefab) as GameObject;	//Restart Button
		tk2dTextMesh TextOnScreen1 = TextObj1.GetComponent<tk2dTextMesh>();
		TextOnScreen1.text = "重来";
		TextOnScreen1.transform.position = new Vector3(0.26666668f * tk2dCamera.Instance.TargetResolution.x, -1 * BlockHeight, GameOverPanel.transform.position.z - 0.1f);
		TextOnScreen1.gameObject.AddComponent<BoxCollider>();
		TextOnScreen1.gameObject.GetComponent<BoxCollider>().size = new Vector3(TextOnScreen1.text.Length * 0.25f * BlockHeight, 0.25f * BlockHeight, 1);
		TextOnScreen1.gameObject.AddComponent<tk2dUIItem>();
		TextOnScreen1.GetComponent<tk2dUIItem>().sendMessageTarget = this.gameObject;
		TextOnScreen1.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Restart";
		TextOnScreen1.transform.parent = GameOverPanel.transform;
		TextOnScreen1.GetComponent<tk2dTextMesh>().scale *= (0.25f * BlockHeight / AllInfo.FontSize);

		GameObject TextObj2 = Instantiate(TextPrefab) as GameObject;	//Share Button
		tk2dTextMesh TextOnScreen2 = TextObj2.GetComponent<tk2dTextMesh>();
		TextOnScreen2.text = "炫耀";
		TextOnScreen2.transform.position = new Vector3(-0.26666668f * tk2dCamera.Instance.TargetResolution.x, -1 * BlockHeight, GameOverPanel.transform.position.z - 0.1f);
		TextOnScreen2.gameObject.AddComponent<BoxCollider>();
		TextOnScreen2.gameObject.GetComponent<BoxCollider>().size = new Vector3(TextOnScreen2.text.Length * 0.25f * BlockHeight, 0.25f * BlockHeight, 1);
		TextOnScreen2.gameObject.AddComponent<tk2dUIItem>();
		TextOnScreen2.GetComponent<tk2dUIItem>().sendMessageTarget = this.gameObject;
		TextOnScreen2.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "OnClick_Share";
		TextOnScreen2.transform.parent = GameOverPanel.transform;
		TextOnScreen2.GetComponent<tk2dTextMesh>().scale *= (0.25f * BlockHeight / AllInfo.FontSize);

		GameObject TextObj3 = Instantiate(TextPrefab) as GameObject;	//GameMode Text
		tk2dTextMesh TextOnScreen3 = TextObj3.GetComponent<tk2dTextMesh>();
		TextOnScreen3.text = AllInfo.GetModeNameByMode(CurrentGameMode);
		TextOnScreen3.transform.position = new Vector3(0, BlockHeight * 1.4f, GameOverPanel.transform.position.z - 0.1f);
		TextOnScreen3.transform.parent = GameOverPanel.transform;
		TextOnScreen3.GetComponent<tk2dTextMesh>().scale *= (0.3f * BlockHeight / AllInfo.FontSize);

		GameObject TextObj4 = Instantiate(TextPrefab) as GameObject;	//Time Used Or Block Used
		tk2dTextMesh TextOnScreen4 = TextObj4.GetComponent<tk2dTextMesh>();
		switch(CurrentGameMode){
		case GameMode.jingdian:
		default:
			// In time modes a run that did not finish shows a loss text instead of a time.
			if (GameFinished){
				TextOnScreen4.text = TimeUsed.ToString("0.000") + "''";		//TimeUsed
			}
			else{
				TextOnScreen4.text = "败了";
			}
			break;
		case GameMode.jieji:
		case GameMode.chan:
		case GameMode.jieli:
		case GameMode.xianjin:
		case GameMode.shuangji:
			TextOnScreen4.text = (CurrentTouchableRow - 1).ToString();
			break;
		case GameMode.jisu:
			TextOnScreen4.text = (RecycleMapControl.Instance.Speed / BlockHeight).ToString("0.00") + "/S";
			break;
		}
		TextOnScreen4.transform.position = new Vector3(0, 0.5f * BlockHeight, GameOverPanel.transform.position.z - 0.1f);
		TextOnScreen4.transform.parent = GameOverPanel.transform;
		TextOnScreen4.GetComponent<tk2dTextMesh>().scale *= (0.65f * BlockHeight / AllInfo.FontSize);

		GameObject TextObj5 = Instantiate(TextPrefab) as GameObject;	//Best Time Or Best Block
		tk2dTextMesh TextOnScreen5 = TextObj5.GetComponent<tk2dTextMesh>();
		switch(CurrentGameMode){
		case GameMode.jingdian:
		default:
			// A negative saved time means no record, so a placeholder is shown.
			if (SaveManager.GetTimeRecordForMode(CurrentGameMode) < 0){
				TextOnScreen5.text = "最佳: -.---''";
			}
			else{
				TextOnScreen5.text = "最佳: " + SaveManager.GetTimeRecordForMode(CurrentGameMode).ToString("0.000") + "''";
			}
			break;
		case GameMode.jieji:
		case GameMode.chan:
		case GameMode.jieli:
		case GameMode.xianjin:
		case GameMode.shuangji:
			TextOnScreen5.text = "最佳: " + SaveManager.GetBlockRecordForMode(CurrentGameMode).ToString();
			break;
		case GameMode.jisu:
			TextOnScreen5.text = "最佳: " + SaveManager.GetTimeRecordForMode(CurrentGameMode).ToString("0.00") + "/S";
			break;
		}
		TextOnScreen5.transform.position = new Vector3(0, 0, GameOverPanel.transform.position.z - 0.1f);
		TextOnScreen5.transform.parent = GameOverPanel.transform;
		TextOnScreen5.GetComponent<tk2dTextMesh>().scale *= (0.25f * BlockHeight / AllInfo.FontSize);
	}
	/// <summary>
	/// Shows the main menu, then slides the panel left by one screen width over 0.2 seconds;
	/// GameOverPanelAniEnd destroys it when the slide ends.
	/// </summary>
	public void OnClick_MainMenu(){
		ShowGameOver = false;
		UIManager.Instance.ShowMainMenu();
		iTween.MoveTo(GameOverPanel, iTween.Hash(	"position", GameOverPanel.transform.position - new Vector3(tk2dCamera.Instance.TargetResolution.x, 0,0), 
		                                         "time", 0.2f, 
		                                         "easetype", iTween.EaseType.linear,
		                                         "oncomplete", "GameOverPanelAniEnd",
		                                         "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// A new run is loaded first, then the old panel is destroyed and cleared.
	/// </summary>
	public void OnClick_Restart(){
		GameSceneManager.Instance.StartInGameMode(CurrentGameMode);
		Destroy(GameOverPanel);
		GameOverPanel = null;
	}

	public void OnClick_Share(){
		Debug.Log("1");
		StartCoroutine(GetScreenAndShare());
	}
	/// <summary>
	/// Captures the screen after rendering, saves it as a PNG and hands the file path to
	/// ShareController.
	/// </summary>
	private IEnumerator GetScreenAndShare() {
		Debug.Log("2");
		// ReadPixels must run after the frame is drawn, so the coroutine waits for the end of the
		// frame.
		yield return new WaitForEndOfFrame ();
		var width = Screen.width;
		var height = Screen.height;
		var tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		byte[] imagebytes = tex.EncodeToPNG ();
		Destroy (tex);
		// The screenshot is overwritten at the same path on each share.
		System.IO.File.WriteAllBytes (Application.persistentDataPath + "/home.png", imagebytes);
		UIManager.Instance.gameObject.GetComponent<ShareController>().Share("#别踩彩块#" + AllInfo.GetModeNameByMode(CurrentGameMode) + "!不服来战！下载链接: http://itunes.apple.com/app/idYOUR_APP_ID", Application.persistentDataPath + "/home.png", "http://itunes.apple.com/app/idYOUR_APP_ID");
	}

	/// <summary>
	/// iTween completion target for the main-menu slide.
	/// </summary>
	public void GameOverPanelAniEnd(){
		Destroy(GameOverPanel);
		GameOverPanel = null;
	}

	/// <summary>
	/// Closing the hint panel is what first lets taps reach OnClickOnPos in a run with hints on.
	/// </summary>
	public void OnClick_TurnOffHint(){
		Destroy(HintPanel);
		InputControl.Instance.OnClickOnPos += OnClickOnPos;		//订阅鼠标点击事件；
	}

	/// <summary>
	/// Subscriptions to the static GameCondition events are paired with removals in OnDisable, so a
	/// disabled manager is not called.
	/// </summary>
	void OnEnable(){
		GameCondition.GameStart += GameStart;
		GameCondition.GamePause += GamePause;
		GameCondition.GameContinue += GameContinue;
		GameCondition.GameOver += GameOver;
		GameCondition.GameRestart += GameRestart;
	}
	void OnDisable(){
		GameCondition.GameStart -= GameStart;
		GameCondition.GamePause -= GamePause;
		GameCondition.GameContinue -= GameContinue;
		GameCondition.GameOver -= GameOver;
		GameCondition.GameRestart -= GameRestart;
	}
	void GameStart(){
		
	}
	/// <summary>
	/// Each += adds another call, so pause, continue and game over must stay balanced or taps would
	/// be handled twice.
	/// </summary>
	void GamePause(){
		InputControl.Instance.OnClickOnPos -= OnClickOnPos;		//取消订阅鼠标点击事件；
	}
	void GameContinue(){
		InputControl.Instance.OnClickOnPos += OnClickOnPos;		//订阅鼠标点击事件；
	}
	void GameOver(){
		InputControl.Instance.OnClickOnPos -= OnClickOnPos;		//取消订阅鼠标点击事件；
	}
	void GameRestart(){
		
	}
}
