/*
 * Moves one parent transform that holds the map's blocks, so every block moves with it. Blocks are
 * parented in AddToRecycleMap and destroyed by Reset or DestoryAllBlocks. Each frame, while
 * CanMove_Update is on, CalculateMove sets Speed from CurrentMoveMode and Move shifts the parent
 * down. The GameCondition start and continue events turn CanMove_Update on, and pause and game
 * over turn it off. MoveByClick instead tweens the parent by a given offset.
 */
using UnityEngine;

public class RecycleMapControl : MonoBehaviour
{
    public static RecycleMapControl Instance;
    Transform m_Transform;
    GameObject m_GameObject;

    public bool CanMove_MoveByClick = true;
    public bool CanMove_Update;

    /// <summary>
    /// Read once, when the component is created, from the game mode current at that moment; a later
    /// change to Globe.CurrentGameMode does not reach it.
    /// </summary>
    public RecycleMoveMode CurrentMoveMode = AllInfo.GetRecycleMoveModeByGameMode(Globe.CurrentGameMode);

    public float Speed;

    void Awake()
    {
        Instance = this;
        m_Transform = transform;
        m_GameObject = gameObject;
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Besides clearing blocks, puts the parent back at z = 1 and zeroes Speed.
    /// </summary>
    public void Reset()
    {
        Speed = 0;
        m_Transform.position = new Vector3(0, 0, 1);
        for (int i = 0; i < m_Transform.childCount; i++)
        {
            Destroy(m_Transform.GetChild(i).gameObject);
        }
    }

    public void DestoryAllBlocks()
    {
        for (int i = 0; i < m_Transform.childCount; i++)
        {
            Destroy(m_Transform.GetChild(i).gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (CanMove_Update)
        {
            CalculateMove();
            
            Move();
        }

    }

    void CalculateMove()
    {
        switch (CurrentMoveMode)
        {
            case RecycleMoveMode.MoveByClick:
            // Any mode other than MoveByTime keeps the map still during Update.
            default:
                Speed = 0;
                break;
            case RecycleMoveMode.MoveByTime:
                // Speed never falls below three block heights per second and grows by 0.08 block
                // heights each second after that: with BlockHeight 100 it starts at 300 and
                // reaches 308 after one second.
                if (Speed < 3 * GameSceneManager.Instance.BlockHeight)
                {
                    Speed = 3 * GameSceneManager.Instance.BlockHeight;
                }
                Speed += 0.08f * Time.deltaTime * GameSceneManager.Instance.BlockHeight;
                break;
        }

    }

    void Move()
    {
        // Speed is in units per second, so the move per frame scales with frame time.
        m_Transform.Translate(Vector3.down * Time.deltaTime * Speed);
    }

    public void MoveByClick(Vector3 Offset)
    {
        // Tweens over 0.1 s at constant speed to the current position minus Offset.
        iTween.MoveTo(m_GameObject, iTween.Hash("position", m_Transform.position - Offset, "time", 0.1f, "easetype", iTween.EaseType.linear));

    }

    public void AddToRecycleMap(GameObject newMap)
    {
        // Becoming a child makes the new map move with this transform.
        newMap.transform.parent = m_Transform;
    }

    #region 事件接受函数
    [ContextMenu("StartGameForTest")]
    void StartGameForTest()
    {
        GameCondition.TriggerGameStart();
    }
    [ContextMenu("PauseGameForTest")]
    void PauseGameForTest()
    {
        GameCondition.TriggerGamePause();
    }

    /// <summary>
    /// Each handler added here is removed in OnDisable, so a disabled map stops reacting to
    /// game-state events.
    /// </summary>
    void OnEnable()
    {
        GameCondition.GameStart += GameStart;
        GameCondition.GamePause += GamePause;
        GameCondition.GameContinue += GameContinue;
        GameCondition.GameOver += GameOver;
        GameCondition.GameRestart += GameRestart;

    }

    void OnDisable()
    {
        GameCondition.GameStart -= GameStart;
        GameCondition.GamePause -= GamePause;
        GameCondition.GameContinue -= GameContinue;
        GameCondition.GameOver -= GameOver;
        GameCondition.GameRestart -= GameRestart;
    }

    void GameStart()
    {
        CanMove_Update = true;

    }

    void GamePause()
    {
        CanMove_Update = false;
    }

    void GameContinue()
    {
        CanMove_Update = true;
    }

    void GameOver()
    {
        CanMove_Update = false;
    }

    /// <summary>
    /// Left empty: a restart does not change CanMove_Update.
    /// </summary>
    void GameRestart()
    {
    }

    #endregion
}
