/*
 * Follows the current hero with a smoothed camera kept inside the bounds of a range of sectors,
 * and drives sector progression. On stage load it gathers the tagged Sector objects, sorts them by
 * number, makes sector 1 both the left and right bound, and hides the other sectors two frames
 * later. nextSector extends the right bound to the next sector and announces it.
 * nextSectorCameraChange moves the left bound once the hero enters the new sector. Each sector
 * change publishes the sector number and, one frame later, the count of living enemies in it.
 * Following begins only after StartController.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Spine;


public class CameraController : MonoBehaviour, IGSectorIDProvider
{
    /// <summary>
    /// Holds a Sector.sector value, not an array index. SectorChange maps index 0 to sector 1.
    /// </summary>
    public int sectorNumber;
    /// <summary>
    /// Indices into _sectorObjects. The left one supplies the CamL and CamD limits and the right
    /// one the CamR and CamU limits, so the view can span two sectors.
    /// </summary>
    public int selectSectorLeft;
    public int selectSectorRight;
    public float smoothTime;
    /// <summary>
    /// Horizontal lead from the target, multiplied by CameraDir; cameraH is the vertical offset.
    /// </summary>
    public float cameraW;
    public float cameraH;
    /// <summary>
    /// Sign multiplier for cameraW, set through SetCameraDir.
    /// </summary>
    protected int CameraDir = 1;

    public Sector[] _sectorObjects;
    protected Vector3 velocity = Vector3.zero;
    protected Transform _player;
    public static CameraController _instance;


    public GameObject UICam;
    public GameObject MainCam;
    public Camera MainCamra;
    public bool LiftMoved = false;

    protected bool CameraControllerStart = false;
    public float CameraControllerStartTime;

    /// <summary>
    /// Publishes the current sector number from Initialize and nextSector.
    /// </summary>
    protected GObservable<int> m_sectorIDProvider = new GObservable<int>();
    public IGObservable<int> SectorIDProvider
    {
        get { return m_sectorIDProvider; }
    }

    private Transform cameraTargetTrans;

    public Transform CameraTargetTrans
    {
        get { return cameraTargetTrans; }
        set { cameraTargetTrans = value; }
    }

    void Awake()
    {
        _instance = this;
        MainCamra = MainCam.GetComponent<Camera>();
    }

    protected virtual void OnEnable()
    {
        GMessenger.AddListener("OnStageLoadedExceptHeroSlugs", this.Initialize);
        GMessenger<Transform>.AddListener("CameraControllerInit", CameraControllerPositionInit);

        // Send to Lua
        if (LuaScriptMgr.Instance != null)
            LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "EnemyDie");

        // _player can still be null here; Update fills both fields once Battle has a controller.
        CameraTargetTrans = _player;
    }

    protected virtual void OnDisable()
    {
        GMessenger.RemoveListener("OnStageLoadedExceptHeroSlugs", this.Initialize);
        GMessenger<Transform>.RemoveListener("CameraControllerInit", CameraControllerPositionInit);

    }

    /// <summary>
    /// Snaps the camera without smoothing, using the same offset and clamping as Update.
    /// </summary>
    void CameraControllerPositionInit(Transform _transform)
    {
        if (_transform == null && transform != null)
            return;
        // With no left sector the camera takes the target position exactly, including its z.
        if (_sectorObjects[selectSectorLeft]==null)
        {
            transform.position = _transform.position;
            return;
        }

        // Example: target x 100, cameraW 200, CameraDir 1 gives 300. With CamL at 0 and CamR at
        // 250, the clamp yields 250.
        float x = Mathf.Clamp(_transform.position.x + cameraW * CameraDir, _sectorObjects[selectSectorLeft].CamL.transform.position.x, _sectorObjects[selectSectorRight].CamR.transform.position.x);
        float y = Mathf.Clamp(_transform.position.y + cameraH, _sectorObjects[selectSectorLeft].CamD.transform.position.y, _sectorObjects[selectSectorRight].CamU.transform.position.y);
        Vector3 _destPos = new Vector3(x, y, -1500f);
        transform.position = _destPos;
    }

    protected virtual void Initialize()
    {
        // The sectors must be gathered first, because the enemy count reads _sectorObjects for the
        // current sector.
        InitCamera();
        m_sectorIDProvider.SendUpdate(this.sectorNumber);
        this.BroadcastGMessenger_OnOpenSectorEnemyCount();
    }

    public virtual void StartControllerInStartTime()
    {
        // StartController is found by name and runs after CameraControllerStartTime seconds.
        Invoke("StartController", CameraControllerStartTime);
    }

	public virtual void StartController() 
	{
        CameraControllerStart = true;
        CameraTargetTrans = _player;
    }

    /// <summary>
    /// Until the two end-of-frame waits pass, every sector stays active.
    /// </summary>
    IEnumerator SectorEnActive()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        foreach (Sector s in _sectorObjects)
        {
            if (s.sector != 1)
                s.gameObject.SetActive(false);
        }
    }

    protected virtual void InitCamera()
    {
        // FindGameObjectsWithTag returns active objects only, so this must run before the sectors
        // are hidden.
        GameObject[] Sectors = GameObject.FindGameObjectsWithTag("Sector");

        var SortList = new List<Sector>();
        for (int i = 0; i < Sectors.Length; i++)
            SortList.Add(Sectors[i].GetComponent<Sector>());

        // Sorting puts array order in sector order. If several sectors are number 1, the last one
        // sets both bounds. If none is, the bounds keep their previous indices.
        SortList.Sort(delegate(Sector s1, Sector s2) { return s1.sector.CompareTo(s2.sector); });
        _sectorObjects = new Sector[Sectors.Length];
        for (int j=0; j < SortList.Count; j++)
        {
            _sectorObjects[j] = SortList[j];
            if (_sectorObjects[j].sector == 1)
            {
                selectSectorLeft = j;
                selectSectorRight = j;
            }
        }

        if (Sectors.Length > 0)
            StartCoroutine(SectorEnActive());
    }

    public void HeroPasuse()
    {
        // The hero is forced to Stand before being paused.
        Battle.Instance.CurController.GetComponent<HeroController>().DoForceAction(StateID.Stand);
        Battle.Instance.CurController.GetComponent<HeroController>().PauseController();
    }

    private void TryReleaseFloodAttackMode()
    {
        // The flood attack is stopped only when the slug's BoardSlug is enabled. The hero is
        // paused in the callback, after that stop finishes.
        MSGameObject slug = _player.GetComponent<MSGameObject>();
        BoardSlug boardSlug = slug.ComponentsObject.GetComponent<BoardSlug>();

        if (boardSlug.enabled == false)
        {
            return;
        }

        GMessenger<MSGameObject, BoardSlug.OnFinished>.Broadcast("OnStopSlugFloodAttck", CharacterManager.Instance.FindActiveSlug(),
            new BoardSlug.OnFinished(OnFinish_ReleaseFloodAttackMode));

    }

    private void OnFinish_ReleaseFloodAttackMode()
    {
        Battle.Instance.CurController.GetComponent<HeroController>().PauseController();
    }

    public void HeroStart()
    {
        Battle.Instance.CurController.GetComponent<HeroController>().ResumeController();
    }

    private void PauseSlugForBoss()
    {
        MSGameObject slug = CharacterManager.Instance.FindActiveSlug();
        if (slug == null) return;

        slug.ClearCommander();
        // The slug pause is keyed by this controller, and ResumeSlugForBoss resumes with the same
        // key.
        slug.PauseController(this);
        EnableCameraBlockCollisionsForMySlugs();

        GMessenger<bool>.Broadcast("PauseSlug", true);
    }

    private void EnableCameraBlockCollisionsForMySlugs()
    {
        for (int i = 0; i < CharacterManager.Instance.SlugList.Count; ++i)
        {
            MSGameObject slug = CharacterManager.Instance.SlugList[i];

            if(slug == null)
            {
                continue;
            }

            SlugController slugController = slug.Controller as SlugController;

            if (slugController == null)
            {
                continue;
            }

            // Only active slugs get the call, but every slug with a SlugController gets the lock
            // set below.
            if (slug.gameObject.activeSelf)
            {
                slugController.IgnoreCameraBlockCollisions(false);
            }
            
            slugController.LockIgnoreCameraCollision = true;

        }
    }

    private void ResumeSlugForBoss()
    {
        MSGameObject slug = CharacterManager.Instance.FindActiveSlug();
        if (slug != null) slug.ResumeController(this);

        GMessenger<bool>.Broadcast("PauseSlug", false);
    }

    void OnDrawGizmos()
    {

    }

    protected virtual void Update()
    {
        // The hero and UI camera are looked up every frame until found, so they can appear after
        // this controller starts.
        if (_player == null && Battle.Instance.CurController != null)
        {
            _player = Battle.Instance.CurController.transform;
            CameraTargetTrans = _player; 
        }

        if (UICam == null)
        {
            GameObject obj = GameObject.FindGameObjectWithTag("UICamera");

            if (obj != null)
            {
                UICam = obj;
            }
        }


        if ( CameraTargetTrans == null || !CameraControllerStart)
            return;

        if (_sectorObjects != null)
        {
            // Index checks keep a stale or empty sector array from throwing; the camera then just
            // holds still.
            if (_sectorObjects.Length > selectSectorLeft && null != _sectorObjects[selectSectorLeft])
            {
                 if (_sectorObjects.Length > selectSectorRight && null != _sectorObjects[selectSectorRight])
                 {
                    Vector3 targetPos = CameraTargetTrans.position;
                    float x = Mathf.Clamp(targetPos.x + cameraW * CameraDir, _sectorObjects[selectSectorLeft].CamL.transform.position.x, _sectorObjects[selectSectorRight].CamR.transform.position.x);
                    float y = Mathf.Clamp(targetPos.y + cameraH, _sectorObjects[selectSectorLeft].CamD.transform.position.y, _sectorObjects[selectSectorRight].CamU.transform.position.y);


                    Vector3 _destPos = new Vector3(x, y, -1500f);

                    // velocity carries SmoothDamp's state between frames; smoothTime sets roughly
                    // how long the catch-up takes.
                    transform.position = Vector3.SmoothDamp(transform.position, _destPos, ref velocity, smoothTime);

                }
            }
        }
    }

    public void SetCameraDir(int dir)
    {
        CameraDir = dir;
    }

    public virtual void nextSector()
    {
        // Clamped to the array length, so with 3 sectors the number stays 3 after the last one.
        // This assumes sectors are numbered 1 to N.
        sectorNumber = Mathf.Min(sectorNumber + 1, _sectorObjects.Length);
        for (int i = 0; i < _sectorObjects.Length; i++)
        {
            if (_sectorObjects[i] != null)
            {
                if (_sectorObjects[i].sector == sectorNumber)
                {
					// Only the right bound moves here; the left bound waits for
					// nextSectorCameraChange, so the view spans both sectors in between.
					selectSectorRight = i;

					_sectorObjects[i].gameObject.SetActive(true);
				}
			}
        }

        m_sectorIDProvider.SendUpdate(this.sectorNumber);
        this.BroadcastGMessenger_OnOpenSectorEnemyCount();
        
        if (IgnoreGameObjectManger.Instance != null)
            IgnoreGameObjectManger.Instance.Reset();

        GMessenger.Broadcast("NextSectorEnable");

        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "NextSectorEnable");
    }

    public virtual void nextSectorCameraChange()
    {
        _player = Battle.Instance.CurController.transform;
        for(int i=0;i< _sectorObjects.Length;i++)
        {
            if(_sectorObjects[i] != null)
            {

                if (_sectorObjects[i].sector == sectorNumber )
                {
                    if (_player != null)
                    {
                        // The left bound moves once the hero is within 100 units left of the
                        // sector's TriggerL or past it. Example: TriggerL at 1000 requires x of
                        // 900 or more.
                        if (_player.transform.position.x >= _sectorObjects[i].TriggerL.transform.position.x - 100)
                        {
                            selectSectorLeft = i;
                        }
                    }
                }

                // The sector before the current one is hidden whether or not the left bound moved.
                if (_sectorObjects[i].sector == sectorNumber - 1)
                {
                    _sectorObjects[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Only the first sector whose number matches is counted, and inactive children are included.
    /// Each living object tagged Enemy counts once, or twice when its ZombieIndex is not −1.
    /// Example: three living enemies, one with ZombieIndex 2, give 4.
    /// </summary>
    private void BroadcastGMessenger_OnOpenSectorEnemyCount() 
    {
        for (int i = 0; i < _sectorObjects.Length; i++)
        {
            if (_sectorObjects[i] != null)
            {
                if (_sectorObjects[i].sector != sectorNumber)
                    continue;
                int EnemyCount = 0;

                MSGameObject[] objs = _sectorObjects[i].gameObject.GetComponentsInChildren<MSGameObject>(true);
                for (int j = 0; j < objs.Length; ++j)
                {
                    if (objs[j].CompareTag("Enemy") == false)
                        continue;
                    if (objs[j].IsDead)
                    {
                        continue;
                    }
                    EnemyCount++;

                    MSEnemyData data = objs[j].GameObjectData as MSEnemyData;
                    if (data == null)
                    {
                        continue;
                    }
                    if (data.Info.ZombieIndex != -1)
                    {
                        EnemyCount++;
                    }
                }

                StartCoroutine(OnOpenSectorEnemyCountWithDelay(EnemyCount));

                break;
            }
        }
    }

    /// <summary>
    /// The count is broadcast after the end of the current frame rather than at once.
    /// </summary>
    private static IEnumerator OnOpenSectorEnemyCountWithDelay(int _enemyCount)
    {
        yield return new WaitForEndOfFrame();
        GMessenger<int>.Broadcast("OnOpenSectorEnemyCount", _enemyCount);
    }


    public virtual void SectorChange(int _index)
    {
        // Only the number changes here; the bounds are left untouched.
        sectorNumber = (_index) + 1;
    }

    public void CameraMoveAnotherFloor()
    {
        // Update picks up the current controller as the new _player next frame.
        _player = null;
    }
}
