/*
 * Runs a hero's mount and dismount of the active slug, from the approach walk through two timed
 * rolls to seat tracking and back to the ground. GetOn pauses both controllers and starts two
 * moves: the hero follows the slug, and the slug walks to the hero's x, clamped inside the camera
 * blocks. When the hero arrives and the slug is ready, the hero rolls 300 units up and then to the
 * slug's seat bone. From then on LateUpdate pins the hero's pelvis to that seat each frame while
 * the flood attack, camera effect and BGM run. GetOff, or OnActiveSlugDisabled, rolls the hero up
 * again, waits until it is grounded, then restores controllers, colliders and the camera. The
 * component's enabled flag marks a session: it is cleared at stage load and set only by GetOn.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class BoardSlug : MSComponent {
    public delegate void OnFinished();

    /// <summary>
    /// Length in seconds of each roll tween, both the roll up and the roll onto the seat.
    /// </summary>
    private const float c_halfRollingTime = 0.3f;
    /// <summary>
    /// Height in world units added above the start point of each roll up.
    /// </summary>
    private const float c_heroRollingHeight = 300f;

    /// <summary>
    /// Seat bone looked up first; Root and then lowercase root are the fallbacks when the slug
    /// skeleton has no such bone.
    /// </summary>
    private const string c_Sit = "Sit";
    private const string c_Root = "Root";
    private const string c_Pelvis = "Pelvis";

    /// <summary>
    /// Looping hero animation shown during every roll, played at time scale 2.
    /// </summary>
    private const string c_Rolling = "Rolling";
    
    /// <summary>
    /// One-shot callback: GetOn's callback fires once the hero is seated, GetOff's once the hero
    /// lands; each is cleared after the call.
    /// </summary>
    private OnFinished onFinished;
    private MSGameObject m_activeSlug;

    private Vector3 m_rollingStartPos;
    private Vector3 m_rollingEndPos;

    /// <summary>
    /// Together with m_heroPelvisBone this decides where the hero is placed: the pelvis is lined up
    /// with this bone.
    /// </summary>
    private Bone m_sitBone;
    private Bone m_heroPelvisBone;
    /// <summary>
    /// True from the end of the seat roll until OnFinishInCommon; it gates LateUpdate's seat
    /// tracking and is exposed as IsOnSlug.
    /// </summary>
    private bool m_startUpdatePosition;

    private Locomotion m_locomotion;
    /// <summary>
    /// Set by GetOn and cleared by OnFinishInCommon; StartBoarding checks it to drop a boarding
    /// that was cancelled mid-approach.
    /// </summary>
    private bool m_isStarted;

    /// <summary>
    /// Keeps StartBoarding from running more than once per GetOn.
    /// </summary>
    private bool m_isMoveFinished;
    /// <summary>
    /// Seeded by GetSlugArrivalPosition's in-sector result, set by OnArrival_SlugMove, and polled
    /// by StartBoardingWhenSlugReady.
    /// </summary>
    private bool m_isSlugArrived;
    
    private SkillDirecting m_cameraZoom;
    private Transform m_floodCameraEffect;
    private Transform m_floodStartEffect;

    private Collider[] m_colliders;

    /// <summary>
    /// Blocks a second GetOff; only OnDisable clears it, so it stays set until the component is
    /// disabled.
    /// </summary>
    private bool m_isGettingOff;
    /// <summary>
    /// True while a roll coroutine moves the hero, so LateUpdate does not overwrite the tweened
    /// position.
    /// </summary>
    private bool m_isBoarding = false;

    /// <summary>
    /// Settings for the effects, BGM and flood attack of the current session; OnFinishInCommon sets
    /// it back to null.
    /// </summary>
    private SlugFloodAttackParams m_slugFloodAttackParams;

    public bool IsInitialized { get; private set; }
    public int UseCount { get; private set; }
    public bool IsOnSlug { get { return m_startUpdatePosition; } }

    public bool StopDirectingCamera { get; set; }

    protected override void Awake()
    {
        base.Awake();

        // Registered here and removed in OnDestroy, so the listener lives exactly as long as the
        // component.
        GMessenger.AddListener("OnStageLoaded", GMessenger_OnStageLoaded);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        GMessenger.RemoveListener("OnStageLoaded", GMessenger_OnStageLoaded);
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        // Disabling ends a dismount, so the flag is cleared here to let the next session call
        // GetOff.
        m_isGettingOff = false;
    }

    private void GMessenger_OnStageLoaded()
    {
        IsInitialized = true;

        PreloadEffects();

        m_colliders = Owner.GetComponentsInChildren<Collider>();

        // Starts the stage with no session: GetOn refuses to run while enabled is true.
        enabled = false;
    }

    private void PreloadEffects()
    {
        // Runs only when params exist and the object is active, since StartCoroutine cannot run on
        // an inactive GameObject.
        if (m_slugFloodAttackParams == null)
            return;

        if (!gameObject.activeInHierarchy)
            return;

        if (!string.IsNullOrEmpty(m_slugFloodAttackParams.CameraEffect)) {
            // Each named effect is downloaded from the Effects/ path, and one instance is
            // preloaded in the download callback; empty names are skipped.
            StartCoroutine(AssetManager.Instance.Down("Effects/" + m_slugFloodAttackParams.CameraEffect, delegate (object u) {
                SpawnManager.PreloadEffect(m_slugFloodAttackParams.CameraEffect, 1);
            }));
        }

        if (!string.IsNullOrEmpty(m_slugFloodAttackParams.StartEffect)) {
            StartCoroutine(AssetManager.Instance.Down("Effects/" + m_slugFloodAttackParams.StartEffect, delegate (object u) {
                SpawnManager.PreloadEffect(m_slugFloodAttackParams.StartEffect, 1);
            }));
        }

        if (!string.IsNullOrEmpty(m_slugFloodAttackParams.EndEffect)) {
            StartCoroutine(AssetManager.Instance.Down("Effects/" + m_slugFloodAttackParams.EndEffect, delegate (object u) {
                SpawnManager.PreloadEffect(m_slugFloodAttackParams.EndEffect, 1);
            }));
        }
    }

    public bool GetOn(SlugFloodAttackParams _slugFloodAttackParams, OnFinished _onFinished = null)
    {
        // Enabled means a session is already in progress, so a second GetOn is refused.
        if (enabled == true)
            return false;

        m_activeSlug = MSUtil.FindActiveSlug();
        
        if (m_activeSlug == null)
            return false;

        if (m_activeSlug.IsDead)
            return false;

        // Seat lookup: Sit first, then Root, then root; with no Sit bone the fallback may be
        // swapped for a higher bone.
        m_sitBone = m_activeSlug.MainModel.skeleton.FindBone(c_Sit);
        
        if (m_sitBone == null) {
            m_sitBone = m_activeSlug.MainModel.skeleton.FindBone(c_Root);

            if (m_sitBone == null) {
                m_sitBone = m_activeSlug.MainModel.skeleton.FindBone("root");
            }

            if (m_sitBone == null)
                return false;

            // Without a Sit bone, the skeleton's second bone (index 1) replaces the root bone when
            // its y is greater.
            Bone comparisonBone = m_activeSlug.MainModel.skeleton.bones[1];

            if (comparisonBone.y > m_sitBone.y) {
                m_sitBone = comparisonBone;
            }
        }

        // The seat math subtracts the pelvis height, so boarding cannot start without this bone.
        m_heroPelvisBone = Owner.MainModel.skeleton.FindBone(c_Pelvis);

        if (m_heroPelvisBone == null)
            return false;

        // Cancels rolls and waits left over from an earlier session before its state is
        // overwritten.
        StopAllCoroutines();

        m_slugFloodAttackParams = _slugFloodAttackParams;
        onFinished = _onFinished;
        
        // The params and callback are stored first because PlayCameraEffect and PlaySound read
        // m_slugFloodAttackParams.
        MoveHeroToBoard();
        MoveSlugToHero();
        PlayCameraEffect();
        PlaySound();
        // The hero's CharacterController is left on so it can still walk to the slug;
        // StartBoarding turns it off later.
        SetOwnerColliderEnabled(false, false);

        Owner.Target = null;

        m_isStarted = true;
        m_isMoveFinished = false;
        
        // Enabling marks the session as active, which GetOff requires and which turns on
        // LateUpdate.
        enabled = true;

        return true;
    }

    private void MoveHeroToBoard()
    {
        MSUtil.Stop(Owner, null);
        Owner.ClearCommands();
        // The pause is keyed on this component, and the matching resume is in CheckHeroIsOnGround
        // or StopGettingOnWhenDisabled.
        Owner.PauseController(this);

        CheckArrival checkArrival = Owner.ComponentsObject.GetComponent<CheckArrival>();
        // The hero chases the slug's transform each frame; OnArrival_HeroMove runs once it is
        // within CheckArrival's 25-unit range.
        checkArrival.StartFollowTillArrival(m_activeSlug.CachedTrans, OnArrival_HeroMove, this);
    }

    private void MoveSlugToHero()
    {
        m_activeSlug.PauseController(this);

        // The slug counts as arrived at once when the hero's x needed no clamping; otherwise
        // StartBoardingWhenSlugReady waits for OnArrival_SlugMove.
        Vector3 _slugArrivalPos = GetSlugArrivalPosition(out m_isSlugArrived);
        MSUtil.MoveToPoint(m_activeSlug, _slugArrivalPos.x, this);

        CheckArrival checkArrival = m_activeSlug.ComponentsObject.GetComponent<CheckArrival>();
        checkArrival.StartCheck(_slugArrivalPos, OnArrival_SlugMove);

        // Stops the slug turning toward targets during the approach; StartBoarding resumes it.
        MSUtil.PauseLookAtTarget(m_activeSlug, false);
    }

    /// <summary>
    /// Returns the hero's position with x clamped to [left block + 100, right block - 100],
    /// applying each bound only when its block exists. Example: left block at x 0 and hero at x 50
    /// gives x 100 and _isInSector false.
    /// </summary>
    private Vector3 GetSlugArrivalPosition(out bool _isInSector)
    {
        _isInSector = true;

        float adjustValue = 100f;
        Vector3 targetPos = Owner.CachedTrans.position;

        GameObject farLeftSector = IgnoreGameObjectManger.Instance.GetFarLeftCameraBlockBySector();
        if (farLeftSector != null) {
            if (targetPos.x < farLeftSector.transform.position.x + adjustValue) {
                targetPos.x = farLeftSector.transform.position.x + adjustValue;
                _isInSector = false;
            }
        }

        GameObject farRightSector = IgnoreGameObjectManger.Instance.GetFarRightCameraBlockBySector();
        
        if (farRightSector == null) {
            return targetPos;
        }
        
        if (farRightSector.transform.position.x - adjustValue < targetPos.x) {
            targetPos.x = farRightSector.transform.position.x - adjustValue;
            _isInSector = false;
        }
        return targetPos;
    }

    /// <summary>
    /// Applies the same 100-unit clamp straight to a transform; OnFinishInCommon uses it so the
    /// dismounting hero ends up inside the camera blocks.
    /// </summary>
    private void AdjustPositionIntoSector(Transform _targetTrans)
    {
        float adjustValue = 100f;
        Vector3 targetPos = _targetTrans.position;

        GameObject farLeftSector = IgnoreGameObjectManger.Instance.GetFarLeftCameraBlockBySector();
        if (farLeftSector != null) {
            if (targetPos.x < farLeftSector.transform.position.x + adjustValue) {
                targetPos.x = farLeftSector.transform.position.x + adjustValue;
            }
        }

        GameObject farRightSector = IgnoreGameObjectManger.Instance.GetFarRightCameraBlockBySector();
        if (farRightSector != null) {
            if (farRightSector.transform.position.x - adjustValue < targetPos.x) {
                targetPos.x = farRightSector.transform.position.x - adjustValue;
            }
        }

        _targetTrans.position = targetPos;
    }

    private void OnArrival_SlugMove()
    {
        // The slug stops and turns right before the waiting hero starts to roll up.
        MSUtil.Stop(m_activeSlug, this);
        m_isSlugArrived = true;
        MSUtil.UpdateDirection(m_activeSlug, MSDirection.Right);
    }

    private IEnumerator OnArrival_HeroMoveByTime()
    {
        yield return new WaitForSeconds(2f);
        OnArrival_HeroMove();
    }

    private void OnArrival_HeroMove()
    {
        StartCoroutine(StartBoardingWhenSlugReady());
    }

    private IEnumerator StartBoardingWhenSlugReady()
    {
        // Polled once per frame, because the hero may arrive before or after the slug.
        while(!m_isSlugArrived) {
            yield return null;
        }
        
        StartBoarding();
    }
    
    private void StartBoarding()
    {
        // The session was cancelled during the approach, so both characters are only stopped.
        if (m_isStarted == false) {
            MSUtil.Stop(Owner, this);
            MSUtil.Stop(m_activeSlug, this);
            return;
        }
        
        if (m_isMoveFinished == true)
            return;
                
        m_rollingStartPos = Owner.CachedTrans.position;
        m_rollingEndPos = m_activeSlug.CachedTrans.position;

        // The roll targets the slug's x, at the higher of the two y values plus 300. Example: hero
        // y 0 and slug y -20 give 300, while slug y 40 gives 340.
        if (m_activeSlug.CachedTrans.position.y < Owner.CachedTrans.position.y) {
            m_rollingEndPos.y = Owner.CachedTrans.position.y;
            m_rollingEndPos.y += c_heroRollingHeight;
        }
        else {
            m_rollingEndPos.y += c_heroRollingHeight;
        }

        StartHeroRollingToTop(m_rollingEndPos, OnGetOnFinish_OnRollingToTop);
        
        CheckArrival checkArrival = m_activeSlug.ComponentsObject.GetComponent<CheckArrival>();
        // Stop also fires the slug's pending OnArrival_SlugMove if it has not run yet.
        checkArrival.Stop();
        MSUtil.UpdateDirection(Owner, m_activeSlug.CurDirection);
        MSUtil.Stop(m_activeSlug, this);
        MSUtil.ResumeLookAtTarget(m_activeSlug, true);

        // Locomotion is turned off so it cannot fight the tween, and now every collider,
        // CharacterController included, is disabled.
        EnableLocomotion(false);
        SetOwnerColliderEnabled(false, true);
        
        m_isMoveFinished = true;
    }

    private void OnGetOnFinish_OnRollingToTop()
    {
        // Moves the hero to z + 3 from the slug before the seat roll, which keeps z fixed and
        // changes only x and y.
        SetHeroPosBehindSlug(3f);
        StartCoroutine(StartRollingToSeatPos(Owner.CachedTrans.position, OnGetOnFinish_OnRollingToSeat));
    }

    private void OnGetOnFinish_OnRollingToSeat()
    {
        // GetOn's callback runs exactly once, at the moment the hero is seated.
        if (onFinished != null) {
            onFinished();
            onFinished = null;
        }

        PlayBoardingAnim();

        // Hands control back to the slug, which now carries the hero.
        m_activeSlug.ResumeController(this);
        StartSlugFloodAttack();
        // With seat tracking on and m_isBoarding off, LateUpdate takes over placing the hero from
        // the next frame.
        m_startUpdatePosition = true;
        m_isBoarding = false;

        MSGameObject activeSlug = CharacterManager.Instance.FindActiveSlug();

        if (activeSlug == null)
            return;

        if (CameraController._instance == null)
            return;

        // The camera follows the slug while the hero rides, and OnFinishInCommon points it back at
        // the hero.
        CameraController._instance.CameraTargetTrans = activeSlug.CachedTrans;
    }
    
    private void StartSlugFloodAttack()
    {
        SlugFloodAttack slugFloodAttack = m_activeSlug.ComponentsObject.GetComponent<SlugFloodAttack>();
        if (slugFloodAttack == null)
            return;

        slugFloodAttack.StartFloodAttack(m_slugFloodAttackParams);
    }

    private void StopSlugFloodAttack()
    {
        SlugFloodAttack slugFloodAttack = m_activeSlug.ComponentsObject.GetComponent<SlugFloodAttack>();
        if (slugFloodAttack == null)
            return;

        slugFloodAttack.StopFloodAttack();
    }

    private void PlayBoardingAnim()
    {
        // The HP bar and shadow are hidden and their behaviours disabled; StopBoardingAnim
        // re-enables those behaviours on dismount.
        Owner.ComponentsObject.SendMessage("HideHPBar", SendMessageOptions.DontRequireReceiver);

        HPBarSetter hpBarSetter = Owner.ComponentsObject.GetComponent<HPBarSetter>();
        hpBarSetter.enabled = false;

        Owner.ComponentsObject.SendMessage("HideShadow", SendMessageOptions.DontRequireReceiver);

        HideShadowInAir hideShadowInAir = Owner.ComponentsObject.GetComponent<HideShadowInAir>();
        hideShadowInAir.enabled = false;
        
        MSSlugData msSlugData = m_activeSlug.GameObjectData as MSSlugData;

        // A slug with no board animation hides the hero model completely; otherwise the hero plays
        // that animation and its z is set.
        if (string.IsNullOrEmpty(msSlugData.Info.FloodAttackBoardAnim))
            Owner.MainModel.gameObject.SetActive(false); 
        else {
            SetHeroAnimation(msSlugData.Info.FloodAttackBoardAnim);
            SetOwnerDrawingOrder();
        }
    }

    private void SetOwnerDrawingOrder()
    {
        MSSlugData msSlugData = m_activeSlug.GameObjectData as MSSlugData;

        // Cover puts the hero at slug z + 3 and Covered at slug z - 3; any other value leaves z as
        // it is.
        switch (msSlugData.Info.FloodAttackDrawingPassenger) {
            case FloodAttackDrawingPassenger.Cover:
                SetHeroPosBehindSlug(3f);
                break;
            case FloodAttackDrawingPassenger.Covered:
                SetHeroPosBehindSlug(-3f);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets the hero's z to the slug's z plus the offset; x and y stay the same.
    /// </summary>
    private void SetHeroPosBehindSlug(float _addZValue)
    {
        Vector3 _targetPos = Owner.CachedTrans.position;
        _targetPos.z = m_activeSlug.CachedTrans.position.z;
        _targetPos.z += _addZValue;
        Owner.CachedTrans.position = _targetPos;
    }

    public bool GetOff(OnFinished _onFinished = null)
    {
        // GetOff needs an active session and no dismount already under way.
        if (m_isGettingOff == true)
            return false;

        if (enabled == false)
            return false;

        // Ends a seat roll or ground wait still running before the dismount roll starts.
        StopAllCoroutines();

        onFinished = _onFinished;

        StopBoardingAnim();

        Vector3 _targetPos = Owner.CachedTrans.position;
        // The roll goes straight up from the hero's x to 300 above the slug's Center.
        _targetPos.y = m_activeSlug.Center.position.y + c_heroRollingHeight;
        StartHeroRollingToTop(_targetPos, OnGetOffFinish_OnRollingToTop);
        MSUtil.Stop(m_activeSlug, this);

        // Seat tracking and the flood attack end here, and the camera target and the hero's x are
        // restored while the roll is starting.
        OnFinishInCommon();

        m_isGettingOff = true;

        return true;
    }

    private void StopBoardingAnim()
    {
        Owner.MainModel.gameObject.SetActive(true);

        HPBarSetter hpBarSetter = Owner.ComponentsObject.GetComponent<HPBarSetter>();
        hpBarSetter.enabled = true;

        HideShadowInAir hideShadowInAir = Owner.ComponentsObject.GetComponent<HideShadowInAir>();
        hideShadowInAir.enabled = true;
    }
    
    private void StartHeroRollingToTop(Vector3 _topPos, OnFinished _nextBoardStage)
    {
        MSUtil.Stop(Owner, this);
        Owner.ClearCommands();
        // Also clears any movement commands so the tween owns the hero's position.
        SetHeroAnimation(c_Rolling, 2f);

        StartCoroutine(StartTweenPos(Owner.CachedTrans.position, _topPos, _nextBoardStage));
        m_isBoarding = true;
    }

    /// <summary>
    /// Moves linearly over 0.3 s and then snaps to the target. Example: at 0.15 s the hero is
    /// halfway. Coroutines keep running on a disabled behaviour, so the next stage is skipped once
    /// enabled is false.
    /// </summary>
    private IEnumerator StartTweenPos(Vector3 _startPos, Vector3 _targetPos, OnFinished _nextBoardStage = null)
    {
        float elapsedTime = 0f;

        while (elapsedTime < c_halfRollingTime) {
            Owner.CachedTrans.position = Vector3.Lerp(_startPos, _targetPos, elapsedTime / c_halfRollingTime);
            elapsedTime += Time.deltaTime;

            yield return new WaitForEndOfFrame();
        }

        Owner.CachedTrans.position = _targetPos;

        if (enabled == false)
            yield break;

        if (_nextBoardStage != null)
            _nextBoardStage();
    }

    /// <summary>
    /// The seat target is worked out again each frame, so the hero follows a slug that moves during
    /// the roll. It does not snap at the end, because LateUpdate places the hero afterwards.
    /// </summary>
    private IEnumerator StartRollingToSeatPos(Vector3 _startPos, OnFinished _nextBoardStage = null)
    {
        float elapsedTime = 0f;
        
        while (elapsedTime < c_halfRollingTime) {

            // The sit bone is scaled by the slug model's scale, minus the pelvis height scaled by
            // the hero's, and then turned into world space; this puts the hero's pelvis on the
            // seat.
            float heroPosX = m_sitBone.worldX * m_activeSlug.MainModel.transform.localScale.x;
            float heroPosY = (m_sitBone.worldY * m_activeSlug.MainModel.transform.localScale.y) - (m_heroPelvisBone.worldY * Owner.MainModel.transform.localScale.y);
            Vector3 _targetPos = m_activeSlug.MainModel.transform.TransformPoint(new Vector3(heroPosX, heroPosY, Owner.CachedTrans.position.z));
            _targetPos.z = Owner.CachedTrans.position.z;

            Owner.CachedTrans.position = Vector3.Lerp(_startPos, _targetPos, elapsedTime / c_halfRollingTime);
            elapsedTime += Time.deltaTime;

            yield return new WaitForEndOfFrame();
        }

        if (enabled == false)
            yield break;

        if (_nextBoardStage != null)
            _nextBoardStage();
    }

    private void OnGetOffFinish_OnRollingToTop()
    {
        // Turns locomotion back on at the top of the roll, so the hero can fall back to the
        // ground.
        EnableLocomotion(true);
        StartCoroutine(CheckHeroIsOnGround());
    }

    private void EnableLocomotion(bool _enable)
    {
        CacheLocomotion();
        m_locomotion.enabled = _enable;
    }

    private IEnumerator CheckHeroIsOnGround()
    {
        // Waits a frame before the first IsGrounded check.
        yield return new WaitForEndOfFrame();

        CacheLocomotion();

        while (m_locomotion.IsGrounded == false) {
            yield return new WaitForEndOfFrame();
        }

        // Resumes the hero's controller, stands it, and restores every collider, since all of them
        // were disabled while it rode.
        Owner.ResumeController(this);
        Owner.DoAction(StateType.Stand, null);
        SetOwnerColliderEnabled(true, true);

        m_activeSlug.ResumeController(this);

        // The session ends here, so a new GetOn becomes possible.
        enabled = false;
        m_isBoarding = false;

        if (onFinished == null)
            yield break;

        onFinished();
        onFinished = null;
    }

    private void SetOwnerColliderEnabled(bool _enable, bool _includeCharController = true)
    {
        // Looks the colliders up again when the cache is null or empty.
        if (m_colliders == null) {
            m_colliders = Owner.GetComponentsInChildren<Collider>();
        }
        else if (m_colliders.Length <= 0) {
            m_colliders = Owner.GetComponentsInChildren<Collider>();
        }

        for (int ix = 0; ix < m_colliders.Length; ix++) {
            // Because CharacterController derives from Collider it is in the list, and it is
            // skipped only when _includeCharController is false.
            if (m_colliders[ix] is CharacterController && _includeCharController == false)
                continue;

            m_colliders[ix].enabled = _enable;
        }
    }

    private void SetHeroAnimation(string _animName, float _timeScale = 1f)
    {
        // Plays on track 0 with looping on, replacing whatever is playing there.
        Owner.MainModel.state.SetAnimation(0, _animName, true);
        Owner.MainModel.timeScale = _timeScale;
    }

    /// <summary>
    /// Called when the active slug is disabled: a seated hero dismounts, while one still
    /// approaching is dropped where it stands.
    /// </summary>
    public void OnActiveSlugDisabled(out bool _isStartGetOffSlug, OnFinished _onFinished = null)
    {
        if (m_startUpdatePosition) {
            GetOff(_onFinished);
            _isStartGetOffSlug = true;
        }
        else {
            StopGettingOnWhenDisabled();
            _isStartGetOffSlug = false;
        }
    }

    private void LateUpdate()
    {
        // Tracks only a seated, non-rolling hero on a living slug; LateUpdate runs after every
        // Update in the frame.
        if (m_isStarted == false)
            return;

        if (m_activeSlug.IsDead)
            return;

        if (m_startUpdatePosition == false)
            return;

        if (m_sitBone == null)
            return;

        if (m_isBoarding)
            return;

        // The same seat formula as StartRollingToSeatPos, applied directly each frame with the
        // hero's z kept.
        float heroPosX = m_sitBone.worldX * m_activeSlug.MainModel.transform.localScale.x;
        float heroPosY = m_sitBone.worldY * m_activeSlug.MainModel.transform.localScale.y - m_heroPelvisBone.worldY * Owner.MainModel.transform.localScale.y;
        Vector3 _targetPos = m_activeSlug.MainModel.transform.TransformPoint(new Vector3(heroPosX, heroPosY, Owner.CachedTrans.position.z));
        _targetPos.z = Owner.CachedTrans.position.z;
        Owner.CachedTrans.position = _targetPos;

        MSUtil.UpdateDirection(Owner, m_activeSlug.CurDirection);
    }

    private void StopGettingOnWhenDisabled()
    {
        // Cancelling mid-approach undoes GetOn's pauses and the locomotion change; clearing
        // enabled keeps running tweens from calling their next stage.
        OnFinishInCommon();
        Owner.ResumeController(this);
        m_activeSlug.ResumeController(this);
        EnableLocomotion(true);
        enabled = false;
    }

    private void OnFinishInCommon()
    {
        // Teardown used both by GetOff and by a cancelled boarding.
        StopEffect(m_floodCameraEffect);
        m_floodCameraEffect = null;

        StopSound();

        SetOwnerColliderEnabled(true, true);

        StopSlugFloodAttack();

        m_startUpdatePosition = false;
        m_isStarted = false;

        // Puts the time scale back to normal after the 2x rolling animation.
        Owner.MainModel.timeScale = 1f;
        m_slugFloodAttackParams = null;

        CameraController._instance.CameraTargetTrans = Owner.CachedTrans;
        AdjustPositionIntoSector(Owner.CachedTrans);
    }

    private void PlayCameraEffect()
    {
        if (m_slugFloodAttackParams == null)
            return;

        // The handle is kept so that OnFinishInCommon can stop the effect.
        m_floodCameraEffect = PlayEffect(m_slugFloodAttackParams.CameraEffect, Vector3.zero, Camera.main.transform);
    }

    private void PlaySound()
    {
        if (m_slugFloodAttackParams == null)
            return;

        if (string.IsNullOrEmpty(m_slugFloodAttackParams.BGM))
            return;

        MasterAudio.PlaySound(m_slugFloodAttackParams.BGM);
    }

    private void StopSound()
    {
        if (m_slugFloodAttackParams == null)
            return;

        if (string.IsNullOrEmpty(m_slugFloodAttackParams.BGM))
            return;

        // Stops every playing instance of the session's BGM.
        MasterAudio.StopAllOfSound(m_slugFloodAttackParams.BGM);
    }

    private void CacheLocomotion()
    {
        // Fetched on first use and then reused by both EnableLocomotion and CheckHeroIsOnGround.
        if (m_locomotion == null)
            m_locomotion = Owner.GetComponent<Locomotion>();
    }
}
