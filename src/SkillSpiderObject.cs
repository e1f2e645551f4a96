/*
 * Drives one spider minion through a small state machine. It plays Appear until it has landed,
 * then stands or walks to stay near a follow point. Once its SkillInterface reports a target
 * within attack height, it plays Horn and then charges in MoveShot at boosted speed. Touching a
 * target tag, reaching the chased target, or touching ground while chasing sets HP to 0, which
 * despawns it, and File spawns the bullet at its position. Skill_PassiveSpiderPad calls OnSetInfo
 * and then setTargetData, and Update needs m_info set before it runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillSpiderObject : MonoBehaviour {
    [SerializeField]
    private int _hp = 0;
	[SerializeField]
	int _maxHP = 0;
    
    private int _currentSector;

	private MSGameObject _msGameObject;
	private GObjectDespawner _despawner;
	private Locomotion m_locomotion;
	
    private SkillInterface m_info = null;
	private int m_moveSpeed = 0;
	private Transform m_sourceTransform;
	private Transform m_targetTransform;
	private Vector3 m_offsetPos = Vector3.zero;
	private bool m_isEnemy = false;
    private bool m_isTeleport = false;
    private bool m_isFile = false;
    private bool m_isAppearEnd = false;
    private bool m_isHornEnd = false;
    private SkeletonAnimation m_mode = new SkeletonAnimation();
    private SpiderObjectState m_spiderObjectState = SpiderObjectState.Appear;

    /// <summary>
    /// Used in follow mode: beyond this distance a delayed teleport starts, and below it a pending
    /// teleport flag is cleared.
    /// </summary>
    public int m_moveTeleport = 0;
    /// <summary>
    /// Distance to the chased enemy at or below which Update blows the spider up.
    /// </summary>
    public int m_attackTeleport = 0;
    /// <summary>
    /// Largest allowed target-minus-spider height for picking up a target; with 0, only targets
    /// level with or below the spider are accepted.
    /// </summary>
    public int m_attackHeight = 0;
    /// <summary>
    /// Normal walking speed; m_moveBonusSpeed is added to it only for the MoveShot charge.
    /// </summary>
    public int m_moveBaseSpeed = 0;
    public int m_moveBonusSpeed = 0;
    //뿌리는 총알
    public string BulletName = "";

    /// <summary>
    /// Raycast mask for IsOnGroundCollision with the DetectRayGround and Default layer bits set,
    /// computed once for the class.
    /// </summary>
    static int s_collisionLayerMask = 1 << LayerMask.NameToLayer("DetectRayGround") | 1 << LayerMask.NameToLayer("Default");

    /// <summary>
    /// Caches sibling components and the Spine animation in the children. It then generates one
    /// bullet of BulletName and returns it at once: it is deactivated when its auto despawner has
    /// IsDisableDespawn, and otherwise despawned to the MSBullet pool.
    /// </summary>
    void Awake() {
		_msGameObject = GetComponent<MSGameObject>();
		_despawner = GetComponent<GObjectDespawner>();
		m_locomotion = GetComponent<Locomotion>();
        m_mode = GetComponentInChildren<SkeletonAnimation>();

        //8-21 뿌리는 총알 생성/ 이펙트 문제있음 삭제
        GameObject bullet = MSObjectGenerator.Instance.GenerateBullet(BulletName);
        if (bullet.GetComponent<GObjectAutoDespawner>() && bullet.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
        {
            bullet.SetActive(false);
        }
        else
        {
            SpawnManager.Despawn(EPoolTypes.MSBullet, bullet.transform);
        }
    }

	/// <summary>
	/// Clears the target, so an instance that is enabled again stays in follow mode with no target
	/// until setTargetData runs.
	/// </summary>
	void OnDisable() {
		m_targetTransform = null;
		m_isEnemy = false;
	}

	/// <summary>
	/// Resets per-spawn state: HP back to max, the explosion guard, both animation flags and
	/// walking speed. The Complete handler is removed before it is added, so repeated calls leave
	/// one subscription. With _maxHP at 0 or 1, IsDead is already true afterwards and Update does
	/// nothing.
	/// </summary>
	public void OnSetInfo(SkillInterface info) {
		m_info = info;
		
		_hp = _maxHP;
        m_isFile = false;
        m_isAppearEnd = false;
        m_isHornEnd = false;
        m_moveSpeed = m_moveBaseSpeed;

        if (m_mode != null && m_mode.state != null)
        {
            m_mode.state.Complete -= new System.EventHandler<Spine.CompleteArgs>(OnComplete);
            m_mode.state.Complete += new System.EventHandler<Spine.CompleteArgs>(OnComplete);
        }
        
        ChangeState(SpiderObjectState.Appear);
    }

    /// <summary>
    /// Sets the Appear or Horn completion flag by matching those words in the sender's string form;
    /// Update consumes these flags to leave Appear and Horn.
    /// </summary>
    private void OnComplete(object _sender, Spine.CompleteArgs _args)
    {
        if (_sender.ToString().Contains("Appear"))
        {
            m_isAppearEnd = true;
        }
        else if (_sender.ToString().Contains("Horn"))
        {
            m_isHornEnd = true;
        }
    }

    public bool IsAppearEnd()
    {
        if (m_mode.state != null && m_mode != null)
        {
            return true;
        }
        return m_isAppearEnd;
    }

    /// <summary>
    /// Stores the transform both as the current target and as the source to fall back to after an
    /// enemy dies. In follow mode it keeps the horizontal offset from spider to target, and Update
    /// aims at target plus offset: spider x 100 and target x 300 give offset 200 and a follow point
    /// at x 500.
    /// </summary>
    public void setTargetData(Transform _targetTransform, bool _isEnemy)
	{
        m_sourceTransform = _targetTransform;

        m_targetTransform = _targetTransform;
		m_isEnemy = _isEnemy;

        if(!m_isEnemy)
        {
            m_offsetPos = m_targetTransform.position - transform.position;
            m_offsetPos.y = 0;
        }
    }

    /// <summary>
    /// Maps each state to a looping or one-shot animation on track 0; Stand and any state not
    /// listed fall back to Stand_Front_.
    /// </summary>
    private void ChangeState(SpiderObjectState _newState)
    {
        m_spiderObjectState = _newState;

        if (m_spiderObjectState == SpiderObjectState.Appear)
        {
            ChangeAnimation(0, "Appear", false);
        }
        else if (m_spiderObjectState == SpiderObjectState.Move)
        {
            ChangeAnimation(0, "Move_Front_", true);
        }
        else if (m_spiderObjectState == SpiderObjectState.Horn)
        {
            ChangeAnimation(0, "Horn", false);
        }
        else if (m_spiderObjectState == SpiderObjectState.MoveShot)
        {
            ChangeAnimation(0, "MoveShot_Front_", true);
        }
        else
        {
            ChangeAnimation(0, "Stand_Front_", true);
        }
    }
    // 애니메이션 이름을 매개변수로 넘겨주면 애니메이션 재생
    private bool ChangeAnimation(int trackIndex, string _aniName, bool _loop = false, bool _forcePlay = false)
    {
        if (m_mode == null)
            return false;

        if (_aniName == null)
            return false;

        if (!_forcePlay)
        {
            if (m_mode.animationName == _aniName)
                return false;
        }
        m_mode.state.SetAnimation(trackIndex, _aniName, _loop);

        return true;
    }

    void Update() {
		if (IsDead())
			return;
       
        // In follow mode after Appear, each frame asks m_info for a target, and on
        // Skill_PassiveSpiderPad that read runs a fresh search. Only the vertical gap is checked:
        // a target 80 units below gives -80, which is accepted when m_attackHeight is 0.
        if (m_isEnemy == false)
        {

            Transform targetRoot = m_info.TargetTrans;

            if (targetRoot != null && m_spiderObjectState != SpiderObjectState.Appear)
            {
                Vector3 targetRootWeight = targetRoot.position - transform.position;

                if (targetRootWeight.y <= m_attackHeight)
                {
                    m_targetTransform = targetRoot;
                    m_isEnemy = true;
                    ChangeState(SpiderObjectState.Horn);
                }
            }
        }

        if (m_targetTransform == null)
            return;

        // Enemy mode aims at the enemy itself; follow mode aims at the offset point.
        Vector3 targetPos = m_targetTransform.position;
        if (m_isEnemy == false)
            targetPos += m_offsetPos;

        Vector3 vecTarget = this.transform.position - targetPos;

        // Appear, Stand and Horn only decide transitions and return, so the movement below runs
        // only in Move and MoveShot.
        if (m_spiderObjectState == SpiderObjectState.Appear)
        {
            // The ground ray is half the character height long, so the spider must have landed as
            // well as finished Appear.
            if (IsOnGroundCollision(transform.position, m_locomotion.CharacterHeight / 2) && IsAppearEnd())
            {
                ChangeState(SpiderObjectState.Stand);
            }
            return;
        }
        else if (m_spiderObjectState == SpiderObjectState.Stand)
        {
            // The x test decides on its own, since |x| > 50 already makes the length exceed 50: a
            // follow point 40 units to the side and 300 above keeps the spider standing.
            if (vecTarget.magnitude > 50 && m_isEnemy == false && Mathf.Abs(vecTarget.x) > 50)
            {
                ChangeState(SpiderObjectState.Move);
                m_moveSpeed = m_moveBaseSpeed;
            }
            else if (m_isEnemy == true)
            {
                ChangeState(SpiderObjectState.Move);
                m_moveSpeed = m_moveBaseSpeed;
            }
            return;
        }
        else if (m_spiderObjectState == SpiderObjectState.Horn)
        {
            // The charge starts only after the Horn animation completes, and the flag is cleared
            // for the next Horn.
            if (m_isHornEnd == true)
            {
                m_moveSpeed = (m_moveBaseSpeed + m_moveBonusSpeed);
                ChangeState(SpiderObjectState.MoveShot);
                m_isHornEnd = false;
            }
            return;
        }

        // Only the x difference picks the direction; an equal x issues no Move call.
        if (targetPos.x < this.transform.position.x)
        {
            m_locomotion.Move(MSDirection.Left, m_moveSpeed);
        }
        else if (this.transform.position.x < targetPos.x)
        {
            m_locomotion.Move(MSDirection.Right, m_moveSpeed);
        }

        vecTarget = this.transform.position - targetPos;
        if (vecTarget.magnitude < m_moveTeleport)
        {
            if (m_isTeleport)
            {
                m_isTeleport = false;
                StopCoroutine(TeleportToTarget());
            }
        }

        // Follow mode: within 50 units it stops and stands, and beyond m_moveTeleport it starts a
        // teleport coroutine unless one is already pending.
        if (m_isEnemy == false)
        {
            if (vecTarget.magnitude < 50f)
            {
                ChangeState(SpiderObjectState.Stand);
                m_locomotion.Stop();
                StopCoroutine(TeleportToTarget());
            }
            else if (vecTarget.magnitude > m_moveTeleport)
            {
                if (!m_isTeleport)
                    StartCoroutine(TeleportToTarget());
            }
        }
        else
        {
            // Enemy mode: if the chased object's MSGameObject is dead, the spider goes back to
            // walking after its source at base speed; otherwise, coming within m_attackTeleport
            // makes it explode.
            MSGameObject msObj = m_targetTransform.GetComponentInParent<MSGameObject>();

            if (msObj != null && msObj.IsDead == true)
            {
                m_targetTransform = m_sourceTransform;
                m_isEnemy = false;
                m_moveSpeed = m_moveBaseSpeed;

                ChangeState(SpiderObjectState.Move);

                return;
            }

            if (vecTarget.magnitude <= m_attackTeleport)
            {
                // Setting HP to 0 asks for the despawn through the setter, and File then spawns
                // the bullet in the same call.
                HP = 0;
                File();
            }
        }
    }

    /// <summary>
    /// True only when a downward ray of the given length hits a collider tagged Ground, Floor or
    /// Lift on the masked layers.
    /// </summary>
    bool IsOnGroundCollision(Vector3 _rayStartPos, float _rayLength) {
        Ray ray = new Ray(_rayStartPos, Vector3.down);

        // 다운레이캐스팅

        RaycastHit hitInfo;
        if (Physics.Raycast(ray.origin, ray.direction,
                            out hitInfo, _rayLength, s_collisionLayerMask)) {
            if (hitInfo.collider.CompareTag("Ground") || hitInfo.collider.CompareTag("Floor") || hitInfo.collider.CompareTag("Lift")) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A collider whose tag is one of the skill's target tags, and is not ground, explodes the
    /// spider in any state. Ground and breakable floor explode it only while it chases an enemy,
    /// and m_isFile stops that from repeating.
    /// </summary>
    void OnTriggerEnter(Collider other) {
		if (m_info == null || m_info.Skill == null)
			return;

		EObjectHitTags targetTags = m_info.Skill.TargetTags.ConvertHitTags();
		EObjectHitTags theOtherTag = targetTags.ConvertTag(other.tag);

        if (!other.tag.IsGround() && targetTags.HasValue(theOtherTag)) {
            HP = 0;
            File();
            return;
        }

        if (!m_isEnemy)
            return;

        if (!IsSuicide(other))
            return;

        if (m_isFile == true)
            return;

        HP = 0;
        File();
    }
    /// <summary>
    /// Counts Ground or BreakableFloor tags, except on the DetectRayGround layer that the ground
    /// ray uses.
    /// </summary>
    public static bool IsSuicide(Collider other) {
        if (other.gameObject.layer == LayerMask.NameToLayer("DetectRayGround"))
            return false;

        return "BreakableFloor" == other.tag || "Ground" == other.tag;
    }

    /// <summary>
    /// Holds m_isTeleport for two seconds, then places the spider 50 units above m_targetTransform
    /// itself rather than the offset point.
    /// </summary>
    IEnumerator TeleportToTarget() {
        m_isTeleport = true;
        yield return new WaitForSeconds(2f);
       
        this.transform.position = m_targetTransform.position + new Vector3(0, 50, 0);

        m_isTeleport = false;
    }

    /// <summary>
    /// m_isFile lets this run once per OnSetInfo. The bullet gets the skill's hit effect and is
    /// placed 2 units toward negative z from the spider, with m_info passed to GPositionSetter.
    /// </summary>
    void File() {
        if (m_isFile)
            return;

        m_isFile = true;

        m_locomotion.Stop();

        GameObject bulletObj = null;

        bulletObj = MSObjectGenerator.Instance.GenerateBullet (BulletName);
        

        m_info.Skill.SetHitEffect(bulletObj);

        Vector3 worldPos = this.transform.position + new Vector3(0, 0, -2f);
        Quaternion localRot = Quaternion.identity;
        GPositionSetter.SetPosition(bulletObj, m_info, worldPos, localRot);
    }

    

    /// <summary>
    /// Reports dead once _hp is 1 or less; Skill_PassiveSpiderPad polls this to schedule a respawn.
    /// </summary>
    public bool IsDead() {
        if (_hp <= 1)
            return true;

        return false;
    }

    public int HP {
        get {
            return _hp;
        }
        // Any value of 0 or below asks the despawner to despawn, and the value is still stored.
        set {
            _hp = value;
            if (_hp <= 0) {
                _despawner.Despawn();
            }
        }
    }

	public int MaxHP {
		get {
			return _maxHP;
		}
		set {
			_maxHP = value;
		}
	}
}
