/*
 * Drives an AI-controlled slug in PvP: it picks the nearest living enemy, turns to face it, and
 * then either closes in for melee or fires ranged attacks, while a half-second timer fires its
 * added skills. Broadcast messages gate it: PVPReady clears the wait flag, primes skill cooldowns
 * and starts the skill timer; PvpPauseAttack and PvpResumeAttack toggle that flag; PvpGameOver
 * halts the AI; OnFinishLift resumes attacks and re-arms the melee skill. MoveBack walks the slug
 * back to StartPosition, and Update runs no AI until the slug arrives, then faces it by team tag.
 * UpdateCheckAICondition is the shared gate for both the per-frame AI and the skill timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class PVPSlugController : SlugController
{
	/// <summary>
	/// While true, UpdateCheckAICondition fails, so neither UpdateAI nor the skill timer acts.
	/// PvpPauseAttack sets it; PVPReady, PvpResumeAttack and OnFinishLift clear it.
	/// </summary>
	[HideInInspector]
	public bool m_bWait = false;
    /// <summary>
    /// Set by PvpGameOver and cleared only by the next OnEnable or by OnDestroy, so after game over
    /// the AI stays idle for as long as the component stays enabled.
    /// </summary>
    private bool _gameOver = false;
	
	/// <summary>
	/// Candidate enemies, filled through TargetInitialize and SetTarget; searchNearestEnemy filters
	/// this list for living targets every frame.
	/// </summary>
	private List<MSGameObject> _listTarget = new List<MSGameObject> ();
	
	private List<MSSkill> _skillList = new List<MSSkill>();
	/// <summary>
	/// AddSkill keeps this equal to _skillList.Count, and the skill loops iterate up to it.
	/// </summary>
	private int _skillCount = 0;
    
    /// <summary>
    /// Home point for MoveBack; only its x is compared, with a 50-unit tolerance.
    /// </summary>
    public Vector3 StartPosition;
    /// <summary>
    /// True from MoveBack until Update finds the slug back within range of StartPosition.
    /// </summary>
    private bool isMoving = false;
    public bool IsSlugMoving { get { return isMoving; } set { isMoving = value; }}

	protected override void OnEnable () {
		useAI = true;
		// Initialization runs as a coroutine, so the AI gate stays closed until it has cached the
		// weapons and set m_isInitialized.
		StartCoroutine( InitAfterLoadData());
		UpdateLeftRightDirection updateDir = MSUtil.FindComponentInChildren_Parent<UpdateLeftRightDirection>(gameObject);
		if(updateDir != null)
		{
			updateDir.IsCurDirection = true;
		}
		// A paused controller keeps its fire-rate lock; it is cleared here only when the
		// controller is not paused.
		if(!m_isConstrollerPaused)
		{
			m_stopAttackForFireRate = false;
		}
        _gameOver = false;
        
		// Every listener added here is removed in OnDisable, and both OnFinishLift handlers run on
		// that one message.
		GMessenger.AddListener("PvpGameOver", PvpGameOver);
		GMessenger.AddListener("PVPReady", PVPReady);
        GMessenger.AddListener("PvpPauseAttack", pauseAttack);
        GMessenger.AddListener("PvpResumeAttack", resumeAttack);
        GMessenger.AddListener("OnFinishLift", resumeAttack);
        GMessenger.AddListener("OnFinishLift", changeJump);
        
        // isInAttackDistance and the aim height in RangedWeaponsAttackFire both read this
        // directly, so the slug needs a CapsuleCollider that this lookup can find.
        collider = MSUtil.FindComponentInChildren_Parent<CapsuleCollider>(gameObject);
	}
	
	
	protected override void OnDisable () {
		GMessenger.RemoveListener("PvpGameOver", PvpGameOver);
		GMessenger.RemoveListener("PVPReady", PVPReady);
        GMessenger.RemoveListener("PvpPauseAttack", pauseAttack);
        GMessenger.RemoveListener("PvpResumeAttack", resumeAttack);
        GMessenger.RemoveListener("OnFinishLift", resumeAttack);
        GMessenger.RemoveListener("OnFinishLift", changeJump);
		// Stops the repeating skillFire that PVPReady started.
		CancelInvoke ();
	}

    /// <summary>
    /// Re-arms melee skills, because skillFire lets only one melee skill fire until _hasJumped is
    /// cleared here.
    /// </summary>
    private void changeJump()
    {
        _hasJumped = false;
    }

    private void pauseAttack()
    {
        m_bWait = true;
    }
    
    private void resumeAttack()
    {
        m_bWait = false;
        // Also lets melee pursuit resume after MoveBack turned it off.
        targetInFloor = true;
    }

    /// <summary>
    /// Does nothing when the slug is already within 50 units of StartPosition on x. Otherwise it
    /// pursues StartPosition.x and disables melee chasing until resumeAttack. Example: at x 400
    /// with a start of 100, the gap is 300, so the walk begins.
    /// </summary>
    public void MoveBack()
    {
        if(false == isInDistance())
        {
            targetInFloor = false;
            isMoving = true;
            Pursue(StartPosition.x, 100f);
		    if(m_manualWeapon!=null)
		    {
			    m_manualWeapon.StartTrans.localRotation = MSUtil.GetZRotateFromDirection(Owner.CurDirection);
		    }
        }
    }

    /// <summary>
    /// Horizontal and strict: a gap of exactly 50 counts as out of range.
    /// </summary>
    private bool isInDistance()
    {
        return Mathf.Abs(Owner.Center.position.x - StartPosition.x) < 50f;
    }
    
	/// <summary>
	/// Stops walking and stands the slug still; _gameOver then keeps the AI gate shut.
	/// </summary>
	private void PvpGameOver(){
		_gameOver = true;
        Locomotion.Stop();
        SetState(StateType.Stand);
	}
	
	private void PVPReady(){
		m_bWait = false;
		// Skills with AttackType -1 are left ready. Every other skill starts half its CoolTime as
		// cooldown, so a CoolTime of 8 means the first use comes after 4 seconds.
		for(int i = 0; i < _skillCount; i++){
			if(_skillList[i].Property.AttackType != -1){
				StartCoroutine(coolDownSkill(_skillList[i],(_skillList[i].Property.CoolTime/2)));
				_skillList[i].isCoolDown = true;
			}
		}
		
		// The first tick comes 0.5 s after ready, then one every 0.5 s. The method is invoked by
		// its name, so renaming skillFire stops the timer.
		InvokeRepeating("skillFire", 0.5f, 0.5f);
	}
	
	/// <summary>
	/// Fires at most one skill per tick: the first ready one in list order. A melee skill (Melee ==
	/// 1) is skipped once one has fired, until OnFinishLift clears _hasJumped.
	/// </summary>
	private void skillFire(){
		
		if( !UpdateCheckAICondition() ){return;}
		
		for(int i = 0; i < _skillCount; i++){
			if(_skillList[i].Property.Melee == 1){
				if(!_hasJumped)
				{
					if(skillFire(_skillList[i])){
						_hasJumped = true;
						return;
					}
				}
			}else{
				if(skillFire(_skillList[i])){
					return;
				}
			}
            
		}
	}
	
	private bool skillFire(MSSkill skill){
		// A skill fires only when it is off cooldown and no other skill is in use (UseSkillInfo is
		// null).
		if( skill != null && !skill.isCoolDown && UseSkillInfo == null){
			skill.Fire();	
			skill.isCoolDown = true;
			
			// For AttackType -1 no timer starts, so nothing in this class clears isCoolDown after
			// such a skill fires.
			if(skill.Property.AttackType != -1){
				StartCoroutine(coolDownSkill(skill,skill.Property.CoolTime));
			}
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Cooldowns run in scaled game time through WaitForSeconds.
	/// </summary>
	private IEnumerator coolDownSkill(MSSkill skill, float time){
		yield return new WaitForSeconds(time);
		skill.isCoolDown = false;	
	}
	
	protected void OnDestroy()
	{
		_listTarget.Clear();
		_gameOver = false;
	}
	
	/// <summary>
	/// Makes the AI try the main weapon first; the coroutine finishes after a single yield.
	/// </summary>
	protected override IEnumerator InitAfterLoadData()
	{
		CacheWeapons();
		m_isInitialized = true;
        AICurState = AIState.TryMainWeaponAttack;
		yield return true;
	}

	/// <summary>
	/// Shared gate for Update and skillFire: game over, death, unfinished initialization, the wait
	/// flag or an ongoing skill each block it.
	/// </summary>
	protected override bool UpdateCheckAICondition()
	{
        if(_gameOver || Owner.IsDead || false == m_isInitialized || m_bWait || StopForSkill)
		{
			return false;
		}
		return true;
	}
	
	public void TargetInitialize(){
		_listTarget.Clear();
	}
	
	public void SetTarget(MSGameObject target){
		_listTarget.Add(target);
	}
	
	/// <summary>
	/// Prefers living enemies on the owner's PvP floor and looks at other floors only when there
	/// are none. It returns null when no enemy is alive, and on equal gaps the first in list order
	/// wins. Example: if the same floor has no one and other floors have targets at x gaps of 300
	/// and 120, the one at 120 is chosen.
	/// </summary>
	public MSGameObject searchNearestEnemy()
	{
        List<MSGameObject> createList = _listTarget.FindAll(rhs => {return rhs.IsDead == false && rhs.CurrentPVPFloor == Owner.CurrentPVPFloor;});
        if(createList.Count <= 0)
        {
            createList = _listTarget.FindAll(rhs => {return rhs.IsDead == false && rhs.CurrentPVPFloor != Owner.CurrentPVPFloor;});
        }
        
		float nearestDistanceX = Mathf.Infinity;
		MSGameObject nearest = null;
        
		foreach(MSGameObject gObject in createList)
		{
			// This is the plain horizontal gap, not a squared distance; vertical
			// offset is ignored.
			float distanceX = Mathf.Abs(gObject.CachedTrans.position.x - Owner.CachedTrans.position.x);
			if( distanceX < nearestDistanceX )
			{
				nearest = gObject;
				nearestDistanceX = distanceX;
			}
		}
		
		return nearest;
	}
    
	
	/// <summary>
	/// Faces the target by x position, and equal x leaves the direction as it is. The weapon's
	/// start rotation changes only when the direction actually changes.
	/// </summary>
	protected virtual void changeOwnerDirction()
	{
		if(Owner.Target == null)
		{
			return;
		}
		
		if(Owner.Target.transform.position.x < Owner.Center.position.x)
		{
			if(Owner.CurDirection != MSDirection.Left)
			{
				Owner.CurDirection = MSDirection.Left;
				if(m_manualWeapon!=null)
				{
					m_manualWeapon.StartTrans.localRotation = MSUtil.GetZRotateFromDirection(Owner.CurDirection);
				}
			}
		}
		else if(Owner.Center.position.x < Owner.Target.transform.position.x)
		{
			if(Owner.CurDirection != MSDirection.Right)
			{
				Owner.CurDirection = MSDirection.Right;
				if(m_manualWeapon!=null)
				{
					m_manualWeapon.StartTrans.localRotation = MSUtil.GetZRotateFromDirection(Owner.CurDirection);
				}
			}
		}
	}
	
	public void AddSkill(MSSkill skill){
		_skillList.Add(skill);
        _skillCount++;
	}
    
    /// <summary>
    /// Blue team faces right and red team faces left; any other tag keeps its direction. The weapon
    /// rotation is refreshed in every case.
    /// </summary>
    private void setOwnerDirection()
    {
        if(Owner.CompareTag("BlueTeam"))
        {
            Owner.CurDirection = MSDirection.Right;
        }
        else if(Owner.CompareTag("RedTeam"))
        {
            Owner.CurDirection = MSDirection.Left;
        }
        
        if(m_manualWeapon!=null)
        {
            m_manualWeapon.StartTrans.localRotation = MSUtil.GetZRotateFromDirection(Owner.CurDirection);
        }
    }
	
	protected override void Update ()
	{
        // During MoveBack's walk the AI, including its gate check, is skipped until the slug is
        // within 50 units of StartPosition.
        if (isMoving)
        {
            if(isInDistance())
            {
                Locomotion.Stop();
                SetState(StateType.Stand);
                isMoving = false;
                setOwnerDirection();
            }
             
            return;
        }
        
		if( !UpdateCheckAICondition() ){return;}
		
		UpdateAI();
		
	}
    
    private bool _hasJumped = false;
    /// <summary>
    /// Lets melee slugs walk toward their target; when false they attack from where they stand.
    /// </summary>
    public bool CanMoveToTGarget = false;
    private CapsuleCollider collider;

    /// <summary>
    /// Latch that issues PursueTarget once per approach instead of every frame; it is cleared when
    /// attack range is reached.
    /// </summary>
    private bool moveToAttack = false;
    /// <summary>
    /// MoveBack clears this and resumeAttack restores it; while it is false, melee slugs do not
    /// chase.
    /// </summary>
    private bool targetInFloor = true;

	protected override void UpdateAI()
	{
        // The target is chosen again every frame, so it can switch as enemies die or move.
        Owner.Target = searchNearestEnemy();
        changeOwnerDirction();
        
        if(Owner.Target != null)
        {
            
            // Melee == 0 is treated as ranged: the slug attacks without moving.
            if (SlugData.Info.Melee == 0)
            {
                FloodAttack();
            }
            else  
            {
                if (CanMoveToTGarget && targetInFloor)
                {
                    if (false == isInAttackDistance())
                    {
                        if (false == moveToAttack)
                        {
                            moveToAttack = true;
                            PursueTarget(Owner.Target, 100f);
                        }                        
                    }
                    else
                    {
                        Locomotion.Stop();
                        moveToAttack = false;
                        FloodAttack();                        
                    }
                }
                else
                {
                    FloodAttack();
                }
            }
        }
        
	}

    /// <summary>
    /// Range on x is the capsule radius plus 200, so a radius of 25 gives 225.
    /// </summary>
    private bool isInAttackDistance()
    {
        return (Mathf.Abs(Owner.Center.position.x - Owner.Target.transform.position.x) < (collider.radius + 200));
    }

	protected override void RangedWeaponsAttackFire()
	{
        if (m_manualWeapon == null)
            return;
        // AttackType 8 fires a shot straight from here instead of going through the attack-state
        // path.
        if (m_manualWeapon.Property.AttackType == 8)
        {
            // The aim point is the target's position raised by this slug's own collider centre
            // height.
            float angle = MSUtil.GetAngle(m_manualWeapon.GetStartPosition(), new Vector3(Owner.Target.transform.position.x, Owner.Target.transform.position.y + collider.center.y, Owner.Target.transform.position.z));
            // On the same floor the angle is overridden to flat horizontal: 0 when facing right,
            // 180 when facing left.
            if (Owner.Target.CurrentPVPFloor == Owner.CurrentPVPFloor)
            {
                if (Owner.CurDirection.HasValue(MSDirection.Right))
                {
                    angle = 0;
                }
                else if (Owner.CurDirection.HasValue(MSDirection.Left))
                {
                    angle = 180;
                }
            }
            Quaternion rot = Quaternion.Euler(new Vector3(0, 0, angle));
            m_manualWeapon.Fire(m_manualWeapon.GetStartPosition(), rot);
            StopAttackForFireRate(m_manualWeapon.FireRate);
        }
        else
        {
            if (m_manualWeapon == null)
                return;
            // Only this branch checks the fire-rate lock before triggering.
            if (m_stopAttackForFireRate)
                return;
            // The full-body attack action plays only while standing; the upper-body attack state
            // is set either way.
            if (Locomotion.IsMoving() == false)
            {
                Owner.DoAction(StateType.Attack);
            }
            ChangeUpperState(StateType.Attack);
            
            StopAttackForFireRate(m_manualWeapon.FireRate);
        }
	}
}
