/*
 * Configures and drives a moving lift platform from its lift table record. Init looks up the
 * record, adds an AccelerateMove component, and sizes the stepping-stone and trigger colliders
 * from the record's strings. It also places the slope faces and the left and right block-fall
 * walls around the stepping stone, loads the skeleton animation and creates the behaviour tree.
 * Init must succeed before OnEnable will start the AI. The walls are set by input type on enable
 * and by output type in OnMoveEnd, which reports the finished move per game mode: broadcasts and a
 * Lua boss check in the brave tower, a flag in PVP.
 */
using UnityEngine;

public class LiftObject : MSUnitObject
{
    private const string c_steppingStoneCollider = "SteppingStoneCollider";
    private const string c_triggerCollider = "TriggerCollider";
    private const string c_leftBlockFallCollider = "LeftBlockFallCollider";
    private const string c_rightBlockFallCollider = "RightBlockFallCollider";

    private const string c_leftSlopeFace = "LeftSlopeFace";
    private const string c_rightSlopeFace = "RightSlopeFace";

    /// <summary>
    /// Left and right block-fall wall objects, found by SetUpBlockFallBox and toggled by
    /// EnableBlockFall and HideColliders.
    /// </summary>
    private GameObject m_leftBlockFallObj;
    private GameObject m_rightBlockFallObj;
    private Transform m_steppingStoneObj;

    /// <summary>
    /// Table record stored by Init; most members read it without a null check, so they need a
    /// successful Init first.
    /// </summary>
    private ResLiftData m_msLiftInfo;

    private AccelerateMove m_accelerateMove;

    public bool PvpMoveEnd
    {
        get { return pvpMoveEnd; }
        set { pvpMoveEnd = value; }
    }

    /// <summary>
    /// Set only at the end of a successful Init; OnEnable skips state and AI setup until then.
    /// </summary>
    private bool isInit = false;
    /// <summary>
    /// Width of the stepping-stone collider along x, captured during collider setup and exposed as
    /// LiftWith.
    /// </summary>
    private float liftWidth;

    /// <summary>
    /// Raised by the OnTriggerType4 message and cleared again in OnMoveEnd.
    /// </summary>
    private bool towerMove;

    private bool pvpMoveEnd;

    /// <summary>
    /// Side whose block-fall wall is treated differently when the walls are toggled; both default
    /// to Both and are overwritten from the record in Init.
    /// </summary>
    private BlockWall m_inPutType = BlockWall.Both;
    private BlockWall m_outPutType = BlockWall.Both;

    public bool TowerMove
    {
        get
        {
            return towerMove;
        }
    }

    public float LiftWith
    {
        get
        {
            return liftWidth;
        }
    }

    #region Field
    [SerializeField]
    private int curSectorID = 1;
    [SerializeField]
    private int templateIDForEditor = -1;
    #endregion

    #region Property

    /// <summary>
    /// 所在Sector ID
    /// </summary>
    public override int SectorID
    {
        get { return curSectorID; }
        set { curSectorID = value; }
    }

    /// <summary>
    /// ID only for MapEditor use
    /// </summary>
    public int TemplateIDForEditor
    {
        get
        {
            return templateIDForEditor;
        }
        set
        {
            templateIDForEditor = value;
        }
    }

    public bool HasMoved { get; set; }

    public ResLiftData Res
    {
        get
        {
            if (m_msLiftInfo == null)
            {
                return null;
            }
            return m_msLiftInfo;
        }
    }

    public Transform SteppingStone
    {
        get { return m_steppingStoneObj; }
    }

    public AccelerateMove AccelerateMove
    {
        get { return m_accelerateMove; }
    }

    #endregion Property


    void OnEnable()
    {
        // The listener is added before the init check, so even an uninitialized lift reacts to
        // OnTriggerType4; OnDisable removes it so registrations stay paired.
        GMessenger.AddListener("OnTriggerType4", OnDoorChanged);

        if (!isInit)
        {
            return;
        }
        
	    // On each enable after Init, the lift restarts standing with its AI running and its walls
	    // set for the input side.
	    StateID=global::StateID.Stand;
        StartAI();
        EnableBlockFall(false, m_inPutType);
    }

    void OnDisable()
    {
        StopAI(false);

        GMessenger.RemoveListener("OnTriggerType4", OnDoorChanged);
    }

    void OnDoorChanged()
    {
        towerMove = true;
    }

    public override bool IsDead
    {
        get { return false; }
    }

    /// <summary>
    /// Initializes the lift object.
    /// </summary> 
    /// <param name="liftId">Lift info ID.</param>
    /// <returns></returns>
    public bool Init(int liftId)
    {
        // find lift data by lift_id
        ResLiftData liftData = LiftObjectTable.Get(liftId);
        // An unknown id returns false before any component is added, leaving isInit false.
        if (liftData == null)
        {
            return false;
        }

        LiftInfo liftInfo = new LiftInfo();
        liftInfo.Init(liftData, liftId);

        TemplateIDForEditor = liftId;

        m_accelerateMove = gameObject.AddComponent<AccelerateMove>();

        // The record must be stored before SetUpBoxColliders and InitAI, which read it through
        // m_msLiftInfo and Res.
        m_msLiftInfo = liftData;
        m_inPutType = m_msLiftInfo.InPutType;
        m_outPutType = m_msLiftInfo.OutPutType;
        SetUpBoxColliders();

        Init(liftInfo);

        LoadSkeletonAnimation("Object/", m_msLiftInfo.skeletonAnimationPath);

        // hide unit animation info on material
        unitShow = null;

        InitAI();
        isInit = true;
        return true;
    }

    public float MoveSpeed
    {
        get
        {
            return m_msLiftInfo.moveSpeed;
        }
    }

    public Vector3 TargetPos
    {
        get
        {
            // Recomputed from the current position on every read: at (10, 2, 0) with moveX 5 and
            // moveY 3 it returns (15, 5, 0), so a read taken after the lift moves gives a point
            // further on.
            return new Vector3(m_msLiftInfo.moveX + CachedTrans.position.x, CachedTrans.position.y + m_msLiftInfo.moveY, CachedTrans.position.z);
        }
    }

    public override string Name
    {
        get
        {
            if (m_msLiftInfo == null)
            {
                return string.Empty;
            }
            return m_msLiftInfo.name;
        }
    }

    public override void StartPassiveSkillBuffs()
    {
    }

    /// <summary>
    /// Sets both walls to _enable, then flips the wall opposite the named side. With _enable false
    /// and BlockWall.Right, the right wall goes inactive and the left becomes active; with
    /// BlockWall.Both both follow _enable. A missing wall object is skipped.
    /// </summary>
    public void EnableBlockFall(bool _enable, BlockWall _blockWall)
    {
        if (m_leftBlockFallObj != null)
        {
            m_leftBlockFallObj.SetActive(_enable);
            if (_blockWall == BlockWall.Right)
            {
                m_leftBlockFallObj.SetActive(!_enable);
            }
        }
        if (m_rightBlockFallObj != null)
        {
            m_rightBlockFallObj.SetActive(_enable);
            if (_blockWall == BlockWall.Left)
            {
                m_rightBlockFallObj.SetActive(!_enable);
            }
        }

    }

    public override void InitAI()
    {
		// Loads the behaviour tree prefab named by the record's AITreeName before the base AI
		// setup runs.
		behaviorAI = Instantiate(Resource.Load("AI/Prefabs/" + Res.AITreeName)) as GameObject;

        base.InitAI();
    }

    public void OnMoveEnd()
    {
        // Walls are set for the output side once the move ends, and towerMove is cleared for the
        // next door trigger.
        EnableBlockFall(false, Res.OutPutType);
        towerMove = false;
        if (InstanceManager.GetInstance.GameState == GameStateType.GameBraveTower)
        {
            HasMoved = false;
            GMessenger.Broadcast("OnFinishLift");
            LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", new object[] { "OnFinishLift" });
            // The first value returned by the Lua call is converted to int; only 1 triggers the
            // BossShow broadcast.
            var showBossType = System.Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction("BraveTowerInfoManager.ShowBraveBoss")[0]);
            if (showBossType == 1)
            {
                GMessenger.Broadcast("BossShow");
            }
        }
        else if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
        {
            pvpMoveEnd = true;
        }
    }

    #region Set Up Colliders

    /// <summary>
    /// Acts only in PVP and sets both walls to the same state, expecting SetUpBlockFallBox to have
    /// found them.
    /// </summary>
    public void HideColliders(bool status)
    {
        if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
        {
            m_leftBlockFallObj.SetActive(status);
            m_rightBlockFallObj.SetActive(status);
        }
    }

    /// <summary>
    /// The stepping stone is sized first because the slope faces, the block-fall walls and
    /// liftWidth are all derived from its final size and center; the trigger collider is optional
    /// and skipped when absent.
    /// </summary>
    private void SetUpBoxColliders()
    {
        // The lookup result is used directly, so the prefab needs a direct child named
        // SteppingStoneCollider.
        m_steppingStoneObj = gameObject.transform.FindChild(c_steppingStoneCollider);
        BoxCollider _steppingStoneCollider = m_steppingStoneObj.GetComponent<BoxCollider>();
        if (_steppingStoneCollider != null)
        {
            _steppingStoneCollider.center = ParseStringToVector3(m_msLiftInfo.steppingStoneColliderCenter);
            _steppingStoneCollider.size = ParseStringToVector3(m_msLiftInfo.steppingStoneColliderBoxSize);

            SetUpSlopeFaceBox(_steppingStoneCollider);
            SetUpBlockFallBox(_steppingStoneCollider);
            liftWidth = _steppingStoneCollider.size.x;
        }

        BoxCollider _triggerCollider = GetBoxCollider(gameObject, c_triggerCollider);
        if (_triggerCollider != null)
        {
            _triggerCollider.center = ParseStringToVector3(m_msLiftInfo.triggerColliderCenter);
            _triggerCollider.size = ParseStringToVector3(m_msLiftInfo.triggerColliderBoxSize);
        }

    }

    private void SetUpSlopeFaceBox(BoxCollider _steppingStoneCollider)
    {
        BoxCollider _leftSlopeFace = GetBoxCollider(_steppingStoneCollider.gameObject, c_leftSlopeFace);
        if (_leftSlopeFace != null)
        {

            // Places each slope face at a top corner of the stepping stone in its local space: a
            // size of (4, 1, z) puts the left face at (-2, 0.5) and the right face at (2, 0.5),
            // each keeping its own z.
            _leftSlopeFace.transform.localPosition = new Vector3
                (-_steppingStoneCollider.size.x * .5f,
                 _steppingStoneCollider.size.y * .5f,
                _leftSlopeFace.transform.localPosition.z);
        }

        // Slope faces are switched off in the brave tower mode.
        if (InstanceManager.GetInstance.GameState == GameStateType.GameBraveTower)
        {
            _leftSlopeFace.gameObject.SetActive(false);
        }

        BoxCollider _rightSlopeFace = GetBoxCollider(_steppingStoneCollider.gameObject, c_rightSlopeFace);
        if (_rightSlopeFace != null)
        {
            _rightSlopeFace.transform.localPosition = new Vector3
                (_steppingStoneCollider.size.x * .5f,
                _steppingStoneCollider.size.y * .5f,
                _rightSlopeFace.transform.localPosition.z);
        }

        if (InstanceManager.GetInstance.GameState == GameStateType.GameBraveTower)
        {
            _rightSlopeFace.gameObject.SetActive(false);
        }
    }

    private void SetUpBlockFallBox(BoxCollider _centerBox)
    {
        m_leftBlockFallObj = gameObject.transform.FindChild(c_leftBlockFallCollider).gameObject;
        BoxCollider _leftBoxCollider = m_leftBlockFallObj.transform.GetComponent<BoxCollider>();
        if (_leftBoxCollider != null)
        {
            // Block-fall walls sit at the stepping stone's left and right edges: center x 0 with
            // width 4 gives -2 and +2, while y and z keep the wall colliders' own values.
            _leftBoxCollider.center = new Vector3(_centerBox.center.x - _centerBox.size.x * .5f, _leftBoxCollider.center.y, _leftBoxCollider.center.z);
        }

        m_rightBlockFallObj = gameObject.transform.FindChild(c_rightBlockFallCollider).gameObject;
        BoxCollider _rightBoxCollider = m_rightBlockFallObj.transform.GetComponent<BoxCollider>();
        if (_rightBoxCollider != null)
        {
            _rightBoxCollider.center = new Vector3(_centerBox.center.x + _centerBox.size.x * .5f, _rightBoxCollider.center.y, _rightBoxCollider.center.z);
        }
    }

    private BoxCollider GetBoxCollider(GameObject _subject, string _gameObjectName)
    {
        // Looks up a direct child of _subject by name and returns its BoxCollider, or null when
        // the child is missing.
        Transform _target = _subject.transform.FindChild(_gameObjectName);
        if (_target != null)
        {
            return _target.GetComponent<BoxCollider>();
        }

        return null;
    }

    #endregion // Set Up Colliders
}
