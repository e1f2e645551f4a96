/*
 * Base component for game characters that ties together their state controller, controller,
 * behaviour list, component locks, weapons and Spine models. Awake caches the transform and the
 * data component. OnEnable registers states and adds the object to CharacterManager. After data
 * loads, InitializeAfterLoadData binds the controller, rebuilds the behaviour and lock caches,
 * finds weapons, initializes the controllers, sets the render queue and broadcasts to its
 * children. A commander reference decides who may pause and resume the controller and is passed to
 * each cached IComponentLock. Objects tagged Hero leave CharacterManager on destroy, others on
 * disable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MSGameObject : MonoBehaviour, IGBehaviourArchive, IGRootGameObject, IGDirectionChangeProvider
{
    #region Field
    // Exposed Fields
    private const string c_initializeAfterDataLoad = "Broadcast_InitializeAfterDataLoad";

    [SerializeField]
    private int m_ID;
    [SerializeField]
    private Transform m_center;
    private Transform m_cachedTrans;
    [SerializeField]
    private GameObject m_componentsObject;
    [SerializeField]
    public bool hasParachute;

    // Variables by MSGameObject
    private MSControllerBase m_controller;
    private MSControllerBinderBase m_controllerBinder;
    private StateController m_stateController;
    private MSGameObject m_owner;
    private MSGameObject m_target;
    private MSGameObjectData m_gameObjectData;

    /// <summary>
    /// Set true only at the end of InitializeAfterLoadData.
    /// </summary>
    [SerializeField]
    private bool m_isInitializeAfterLoadData = false;
    [HideInInspector]
    public bool m_loadedInScene = false;

    /// <summary>
    /// Filled lazily by InitializeModels; index 0 holds a MainModel-tagged animation when one
    /// exists.
    /// </summary>
    private System.Collections.Generic.List<SkeletonAnimation> m_modelList = new System.Collections.Generic.List<SkeletonAnimation>();

    private MSWeapon[] m_weapons;

    [SerializeField]
    private int m_curSectorID = 1;

    /// <summary>
    /// Holder of controller control set through PauseController; null means no one holds it.
    /// </summary>
    private MonoBehaviour m_commander = null;

    #endregion Field
    #region Member
    // --------------------------------------------
    // MonoBehaviour Methods
    // --------------------------------------------

    /// <summary>
    /// MonoBehaviour Function : Awake()
    /// </summary>
    void Awake()
    {
        m_cachedTrans = transform;

        // Initialize member
        m_gameObjectData = MSUtil.FindComponentInChildren_Parent<MSGameObjectData>(gameObject); ;
    }

    protected virtual void OnEnable()
    {
        // Initialize member
        Initialize();

        CharacterManager.Instance.AddCharacter(this);
        GMessenger<MSGameObject>.Broadcast("OnMSGameObjectEnable", this);
    }

    void OnDisable()
    {
        // Release member
        if (CharacterManager.s_characterManager == null)
        {
            // Without a CharacterManager instance, nothing is removed and nothing is broadcast.
            return;
        }
        // Hero-tagged objects stay registered while disabled and are removed only in OnDestroy.
        if (!CompareTag("Hero"))
        {
            CharacterManager.s_characterManager.RemoveCharacter(this);
        }
        GMessenger<MSGameObject>.Broadcast("OnMSGameObjectDisable", this);
    }

    void OnDestroy()
    {
        if (CompareTag("Hero") && CharacterManager.s_characterManager != null)
        {
            CharacterManager.s_characterManager.RemoveCharacter(this);
        }
        Clear();
    }

    public void Clear()
    {
        for (int i = 0; i < m_modelList.Count; ++i)
        {
            if (m_modelList[i] != null)
            {
                m_modelList[i].Clear();
            }
        }
        m_modelList.Clear();
    }

    #endregion Member
    #region MSGameObject Method

    private void Initialize()
    {
        // initialize state controller
        if (m_stateController == null)
        {
            m_stateController = GetComponent<StateController>();
        }
        if (m_stateController != null)
        {
            m_stateController.RegisterState();
            m_stateController.Owner = this;
        }

        InitController();
    }

    public virtual void InitializeAfterLoadData()
    {
        // Order matters: the controller is bound before InitController initializes it, and the
        // caches are rebuilt before children receive the broadcast.
        AttachController();

        InitBehaviours();
        InitIComponentLocks();

        m_weapons = GetComponentsInChildren<MSWeapon>();

        InitController();
        if (m_stateController != null)
        {
            m_stateController.InitializeAfterLoadData();
        }

        m_isInitializeAfterLoadData = true;

        InitSpineRenderQueue();

        // Sends the load-complete message to every component in this object and its children that
        // defines that method; none is required to.
        gameObject.BroadcastMessage(c_initializeAfterDataLoad, SendMessageOptions.DontRequireReceiver);
    }

    private void InitController()
    {
        if (m_controller != null)
        {
            m_controller.Initialize();
        }
    }

    private void InitSpineRenderQueue()
    {
        MSUtil.SetRenderQueue(gameObject, 3000);
    }

    private System.Collections.Generic.List<UnityEngine.Component> m_Behaviours = new System.Collections.Generic.List<Component>(10);
    public void InitBehaviours()
    {
        m_Behaviours.Clear();
        // Rebuilt from scratch on each call; only active children are included, since
        // GetComponentsInChildren skips inactive ones by default.
        MonoBehaviour[] monoBehaviours = GetComponentsInChildren<MonoBehaviour>();

        foreach (MonoBehaviour monoBehaviour in monoBehaviours)
        {
            m_Behaviours.Add(monoBehaviour);
        }
    }

    public void InitIComponentLocks()
    {
        m_commander = null;
        // Collects IComponentLock behaviours from this object and from ComponentsObject without
        // searching their children; the commander is reset together with the list.
        m_IComponentLocks.Clear();

        CacheMonoBehaviours(gameObject);
        CacheMonoBehaviours(this.ComponentsObject);
    }

    List<IComponentLock> m_IComponentLocks = new List<IComponentLock>(5);
    private void CacheMonoBehaviours(GameObject _subject)
    {
        // behaviours in object
        MonoBehaviour[] behaviours = _subject.GetComponents<MonoBehaviour>();
        if (behaviours == null)
        {
            return;
        }
        for (int i = 0; i < behaviours.Length; ++i)
        {
            IComponentLock lockBehaviour = behaviours[i] as IComponentLock;
            if (lockBehaviour != null)
            {
                m_IComponentLocks.Add(lockBehaviour);
            }
        }
    }

    public System.Collections.Generic.List<SkeletonAnimation> ModelList
    {
        get
        {
            // Models are gathered on first access; MainModel reads index 0, so it needs at least
            // one child tagged MainModel or SubModel.
            if (m_modelList.Count <= 0)
            {
                InitializeModels();
            }
            return m_modelList;
        }
    }

    public SkeletonAnimation MainModel
    {
        get
        {
            if (m_modelList.Count <= 0)
            {
                InitializeModels();
            }
            return m_modelList[0];
        }
    }

    void InitializeModels()
    {
        SkeletonAnimation[] skeletonAnis = GetComponentsInChildren<SkeletonAnimation>();
        for (int i = 0; i < skeletonAnis.Length; ++i)
        {
            if (skeletonAnis[i].CompareTag("MainModel"))
            {
                // MainModel entries go to the front and SubModel entries to the back; with two
                // MainModel children, the last one found ends up first.
                m_modelList.Insert(0, skeletonAnis[i]);
                skeletonAnis[i].Initialize();
            }
            else if (skeletonAnis[i].CompareTag("SubModel"))
            {
                m_modelList.Add(skeletonAnis[i]);
                skeletonAnis[i].Initialize();
            }
        }
    }

    public void ClearCommands()
    {
        // Uses the state controller without a null check, so it must exist.
        m_stateController.ReservedState = StateType.None;
    }

    #endregion

    #region Property

    /// <summary>
    /// ID
    /// </summary>
    public int ID
    {
        get
        {
            return m_ID;
        }
        set
        {
            m_ID = value;
        }
    }

    /// <summary>
    /// Current sector ID
    /// </summary>
    public int CurSectorID
    {
        get
        {
            return m_curSectorID;
        }
        set
        {
            m_curSectorID = value;
        }
    }

    public int CurrentPVPFloor { get; set; }

    public MSControllerBase Controller
    {
        get { return m_controller; }
    }

    /// <summary>
    /// Gamobject Center
    /// </summary>
    public Transform Center
    {
        get { return m_center; }
    }

    public Transform CachedTrans
    {
        get
        {
            if (m_cachedTrans == null)
            {
                m_cachedTrans = transform;
            }
            return m_cachedTrans;
        }
    }

    public GameObject ComponentsObject
    {
        get
        {
            return m_componentsObject;
        }
    }

    /// <summary>
    /// current state
    /// </summary>
    public StateType GetCurState
    {
        get { return m_stateController != null ? m_stateController.GetCurrentStateType() : StateType.None; }
    }

    /// <summary>
    /// base state
    /// </summary>
    public StateType CurBaseStateType
    {
        set
        {
            if (m_stateController != null)
            {
                m_stateController.CurBaseStateType = value;
            }
        }
    }

    MSDirection m_direction = MSDirection.Right;
    /// <summary>
    /// character direction
    /// </summary>
    public MSDirection CurDirection
    {
        get
        {
            return m_direction;
        }
        set
        {
            m_direction = value;
            // Every assignment notifies the DirectionProvider observers, even when the value is
            // unchanged.
            m_directionProvider.SendUpdate(value);
        }
    }

    /// <summary>
    /// target
    /// </summary>
    public MSGameObject Target
    {
        get { return m_target; }
        set { m_target = value; }
    }

    public MSGameObjectData GameObjectData
    {
        get { return m_gameObjectData; }
    }

    public bool IsDead
    {
        get
        {
            if (m_gameObjectData != null)
            {
                // HP below 1 counts as dead; without a data component the object is never dead.
                return m_gameObjectData.HP < 1;
            }
            return false;
        }
    }

    #endregion Property

    #region IGDirectionChangeProvider impl

    private GObservable<MSDirection> m_directionProvider = new GObservable<MSDirection>();
    public IGObservable<MSDirection> DirectionProvider
    {
        get { return m_directionProvider; }
    }

    #endregion IGDirectionChangeProvider impl

    public bool IsInitializeAfterLoadData
    {
        get
        {
            return m_isInitializeAfterLoadData;
        }
    }

    public MSWeapon[] Weapons
    {
        get
        {
            return m_weapons;
        }
    }

    public void updatWeapons()
    {
        m_weapons = GetComponentsInChildren<MSWeapon>();
    }

    private void AttachController()
    {
        if (m_controllerBinder == null)
        {
            m_controllerBinder = MSUtil.FindComponentInChildren_Parent<MSControllerBinderBase>(gameObject);
        }
        if (m_controllerBinder != null)
        {
            // When a binder exists it supplies the controller on each call; otherwise an existing
            // controller is kept, or one is searched for.
            m_controller = m_controllerBinder.Bind();
        }
        else
        {
            if (m_controller == null)
            {
                m_controller = MSUtil.FindComponentInChildren_Parent<MSControllerBase>(gameObject);
            }
        }
    }

    public void ChangeController(MSControllerBase _controller)
    {
        // The new controller inherits the old one's enabled flag, and with no previous controller
        // it starts disabled. The old controller is destroyed immediately, not at frame end.
        bool enabled = false;
        if (m_controller != null)
        {
            enabled = this.m_controller.enabled;
            DestroyImmediate(m_controller);
        }
        this.m_controller = _controller;

        if (m_controller == null)
        {
            return;
        }
        m_controller.enabled = enabled;
    }

    public void EnemyBeDamaged()
    {
        MSEnemyController ctrl = m_controller as MSEnemyController;
        if (ctrl != null)
        {
            ctrl.EnemyBeDamaged();
        }
    }

    public MonoBehaviour Commander
    {
        get
        {
            return m_commander;
        }
        private set
        {
            m_commander = value;
            // Passes the new commander to every cached lock so each locked component sees who
            // holds control.
            for (int i = 0; i < m_IComponentLocks.Count; ++i)
            {
                m_IComponentLocks[i].LockTrigger = m_commander;
            }
        }
    }

    public void ClearCommander()
    {
        Commander = null;
    }

    public void LockController(MonoBehaviour _commander)
    {
        // Assigns the field directly, so the cached locks keep their previous LockTrigger.
        m_commander = _commander;
    }

    public bool PauseController(MonoBehaviour _commander = null)
    {
        if (m_controller == null)
        {
            return false;
        }
        // Fails while another commander holds control: once A has paused it, a pause from B
        // returns false until A resumes.
        if (Commander != null && Commander != _commander)
        {
            return false;
        }

        m_controller.PauseController();
        Commander = _commander;

        return true;
    }

    public bool ResumeController(MonoBehaviour _commander = null)
    {
        if (m_controller == null)
        {
            return false;
        }
        // Only the holding commander, or any caller when no one holds it, can resume; success
        // clears the commander before resuming.
        if (Commander != null && _commander != Commander)
        {
            return false;
        }
        Commander = null;
        m_controller.ResumeController();

        return true;
    }

    public void DoAction(StateType _stateType, MonoBehaviour _commander = null)
    {
        if (m_stateController != null)
        {
            m_stateController.DoAction(_stateType, _commander);
        }
    }

    public void DoForceAction(StateType _stateType, MonoBehaviour _commander = null)
    {
        if (m_stateController != null)
        {
            m_stateController.DoForceAction(_stateType, _commander);
        }
    }

    public void EnableDefaultState()
    {
        if (m_stateController != null)
        {
            m_stateController.EnableDefaultState();
        }

    }

    public void ReviveObject()
    {
        ClearCommands();
        // The reserved state is cleared before reviving, so no queued action runs after revival.
        m_stateController.Revive();
    }

    #region IGBehaviourArchive impl
    /// <summary>
    /// Calls to this method are dropped from builds that lack the DEBUG symbol.
    /// </summary>
    [System.Diagnostics.ConditionalAttribute("DEBUG")]
    void VerifyOverlapComponent(Component newCom)
    {
        foreach (var com in m_Behaviours)
        {
            if (com.GetType() == newCom.GetType())
            {
                GLog.LogError("BehaviourArchive component overlap ({0})", com.GetType());
                break;
            }
        }
    }

    public T GetComponentInBehaviourArchive<T>() where T : class
    {
        return GComponentUtil.GetComponentInBehaviourArchive<T>(this);
    }

    public System.Collections.IList Behaviours
    {
        get { return m_Behaviours; }
    }
    #endregion IGBehaviourArchive impl

    #region IGRootGameObject impl

    public GameObject RootGameObject
    {
        get { return gameObject; }
    }

    #endregion //IGRootGameObject impl
}
