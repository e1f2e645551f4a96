/*
 * Runs a boss fight in which the boss does not walk but teleports beside the hero and then uses
 * one of five attack patterns. RandomPattern picks a pattern and sets state to Search, and Update
 * then starts a teleport-out animation. When that animation completes, Teleport repositions the
 * boss and plays a teleport-in animation, and its completion runs the chosen Start_Pattern method.
 * Spine animation events and completions move each pattern through its steps. SetIdle or
 * GoToAppearPosition returns the boss to Idle for the next pick. The teleport X bounds come from
 * the last camera sector and are shared by every repositioning step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class Aporkalypse : MSBossBase {
	
	/// <summary>
	/// Holds three arrays that are paired by index: hit effect i, the wait before damage range i is
	/// activated, and damage range i.
	/// </summary>
	[System.Serializable]
	public class Attack2Set
	{
		public GameObject[]		_hitEffects;
		public float[]			_delayTime;
		public GameObject[]		_damageRanges;
	}
	
	/// <summary>
	/// The midpoint of the teleport bounds. Teleport uses it to pick a side when the hero is not
	/// near either edge.
	/// </summary>
	float m_AreaCenter;
	
	public MSWeapon[] m_Attack1Weapon;
	public MSWeapon m_Attack2Weapon;
	public MSWeapon m_Attack4Weapon;
	public MSWeapon m_Attack5Weapon;
	public Transform m_PublicTransform;
	[SerializeField]
	Transform m_TransAttack2;
	[SerializeField]
	Transform m_TransAttack5;
	public Attack2Set _attack2Set;
	
	public ParticlePlayer[]	m_1stPatternEffect;
	public ParticlePlayer m_2ndPatternEffect;
	public ParticlePlayer m_3rdPatternEffect;
	public ParticlePlayer m_4thPatternEffect;
	public ParticlePlayer m_5thPatternEffect;
	public ParticlePlayer m_TeleportEffect1;
	public ParticlePlayer m_TeleportEffect2;
	
	public ParticlePlayer _particlePlayer;
	
	/// <summary>
	/// The direction the boss faces when firing, chosen in Teleport. Left means the boss was placed
	/// to the right of the hero and shoots back toward them.
	/// </summary>
	MSBossBase.MoveDirection	m_FireDirection;
	/// <summary>
	/// Accumulated time and the time of the last facing check, so the boss turns toward the hero at
	/// most about once per second.
	/// </summary>
	float					m_ElapsedTime;
	float					m_LastTime;
	Vector3					m_BasePosition;
	float					m_TelePortMinX;
	float					m_TelePortMaxX;
	/// <summary>
	/// Counts Event_Shot1_Complete events; when the count equals the number of attack-1 weapons,
	/// the volley is treated as finished.
	/// </summary>
	int						m_attack1Count;
	
	public float					m_Height;
	public GameObject[]				m_Enemies;
	/// <summary>
	/// Live enemies spawned from the m_Enemies templates. Update checks them to decide whether
	/// pattern 3 may be chosen.
	/// </summary>
	List<GameObject>				_enemies = new List<GameObject>();
	bool							m_bCanStartPattern3;
	
	public override void BossAppear()
	{
		base.BossAppear();
		locomotion.EnableGravity(true);
		
		{
			// The teleport range runs between the X positions of the last sector's left and right
			// player markers. For example, markers at 0 and 1000 give a center of 500.
			Sector[] sectors = CameraController._instance._sectorObjects;
			m_SectorIndex = sectors.Length - 1;
			if ( sectors[m_SectorIndex] != null ) {
				m_TelePortMinX = sectors[m_SectorIndex].playerL.transform.position.x;
				m_TelePortMaxX = sectors[m_SectorIndex].playerR.transform.position.x;
				m_AreaCenter = (m_TelePortMaxX+m_TelePortMinX)*.5f;
			}
		}
		
		UpdateAppearMove();
	}
	
	protected override void UpdateAppearMove()
	{
		// Snaps straight to the appear point, clears the search and target ignore flags, and idles
		// for one second before the battle begins.
		transform.position = appearTran.position;
		
		EnemyData.IgnoreSearch = false;
		EnemyData.IgnoreTarget = false;
		
		MoveStop();
		StartCoroutine(SetIdle(1f));
		
		if( !UIBossMode.IsBossMode)
			SetBossStart();
		else
			StartBossModeBattle();
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		
		_particlePlayer.Stop();
	}
	
	public override void Start() {
		base.Start();
		m_strPattern1Name = "Attack1";
		m_strPattern2Name = "Attack_C";
		m_strPattern3Name = "Attack3";
		m_strPattern4Name = "Attack4";
		m_strPattern5Name = "Attack5_Type1";
		m_strCloseAttackName = "Attack_C";	
		
		m_strSummonSound = "boss_aporkalypse_summon";
		m_strIdleSound = "boss_aporkalypse_idle";
		m_Attack1Sound = "boss_aporkalypse_attack01";
		m_Attack2Sound = "boss_aporkalypse_attack02";
		m_Attack3Sound = "boss_aporkalypse_attack03";
		m_Attack4Sound = "boss_aporkalypse_attack04";
		m_Attack5Sound = "boss_aporkalypse_attack05";
		m_DieSound = "boss_aporkalypse_die";
		
		// Every effect is stopped here so that the patterns can start them on demand.
		for( int i = 0; i < m_1stPatternEffect.Length; i++ )
			m_1stPatternEffect[i].Stop();
		m_2ndPatternEffect.Stop();
		m_3rdPatternEffect.Stop();
		m_4thPatternEffect.Stop();
		m_5thPatternEffect.Stop();
		m_TeleportEffect1.Stop();
		m_TeleportEffect2.Stop();
		
		locomotion.EnableGravity(false);
		
		// Each attack-2 damage box deals Attack2_Damage when triggered.
		foreach(GameObject _damageArea in _attack2Set._damageRanges) {
			_damageArea.GetComponent<TriggerBox>().Damege = Attack2_Damage;
		}

		for( int i = 0; i < m_Attack1Weapon.Length; i++ ) {
			m_Attack1Weapon[i].OwnerDamage = Attack1_Damage;
			// Reloads each weapon's properties from the weapon table using the index it already
			// holds.
			m_Attack1Weapon[i].Property = MSEnemyWeaponInfoTable.Get(m_Attack1Weapon[i].Property.WeaponIndex);
			m_Attack1Weapon[i].MSObjectType = EnemyData.Info.BossType;
		}
		m_Attack2Weapon.OwnerDamage = Attack2_Damage;
		m_Attack2Weapon.Property = MSEnemyWeaponInfoTable.Get(m_Attack2Weapon.Property.WeaponIndex);
		m_Attack2Weapon.MSObjectType = EnemyData.Info.BossType;
		
		m_Attack4Weapon.OwnerDamage = Attack4_Damage;
		m_Attack4Weapon.Property = MSEnemyWeaponInfoTable.Get(m_Attack4Weapon.Property.WeaponIndex);
		m_Attack4Weapon.MSObjectType = EnemyData.Info.BossType;
		
		m_Attack5Weapon.OwnerDamage = Attack5_Damage;
		m_Attack5Weapon.Property = MSEnemyWeaponInfoTable.Get(m_Attack5Weapon.Property.WeaponIndex);
		m_Attack5Weapon.MSObjectType = EnemyData.Info.BossType;
		
		GetComponent<CharacterController>().height = m_Height;
		
		locomotion.moveSpeed = 0.0f;
		
		_enemies.Clear();
		// The number of Sector-tagged objects is used as the sector ID for both the templates and
		// the enemies spawned from them.
		GameObject[] sectors = GameObject.FindGameObjectsWithTag("Sector");
		int nSectorId = sectors.Length;
		
		for(int i=0; i<m_Enemies.Length; ++i) {
			
			GameObject oTmp = m_Enemies[i];
			if( oTmp != null ) {
				MSGameObject pMSGameObject = oTmp.GetComponent<MSGameObject>();
				if( pMSGameObject != null ) {
					pMSGameObject.CurSectorID = nSectorId;
				}
				// Each template is replaced by a freshly generated enemy at the same position. The
				// new enemy starts inactive, so until pattern 3 respawns them Update counts these
				// enemies as cleared.
				GameObject oEnemy = MSObjectGenerator.Instance.GenerateMSEnemy(pMSGameObject.ID, true, true);
				MSGameObject pSectorMSGameObject = oEnemy.GetComponent<MSGameObject>();
				pSectorMSGameObject.CurSectorID = nSectorId;
				oEnemy.transform.position = oTmp.transform.position;
				oEnemy.SetActive(false);	
				_enemies.Add(oEnemy);
				oTmp.SetActive(false);
			}
		}
		
		m_bCanStartPattern3 = false;
		
		MSUtil.SetRenderQueue(gameObject, 3000);
	}
	
	protected override void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e) {
		base.OnAnimationEvent(sender, e);
		switch(e.Event.Data.Name) {
			// Attack 1 fires from Pattern1_Fire, so the shot event itself needs no handling.
			case "Event_Shot1":
				break;
			case "Event_Shot1_Complete":
				m_attack1Count++;
				if(m_attack1Count == m_Attack1Weapon.Length) {
					StartCoroutine(SetIdle(Attack1DelayTime));
				}
				break;
			case "Event_Shot2":
				if(state == MSBossBase.State.Attack2) {
					for(int i=0; i < _attack2Set._hitEffects.Length; i++) {
						_attack2Set._hitEffects[i].SetActive(true);	
					}
					// Damage ranges switch on one at a time after the hit effects appear.
					// Event_Shot2_Complete then switches every range and effect off again.
					StartCoroutine(DelayAttack2());
				}
				break;
			case "Event_Shot2_Complete":
				if(state == MSBossBase.State.Attack2) {
					for(int i=0; i < _attack2Set._hitEffects.Length; i++) {
						_attack2Set._hitEffects[i].SetActive(false);	
					}
					for(int i=0; i < _attack2Set._damageRanges.Length; i++) {
						_attack2Set._damageRanges[i].SetActive(false);
					}
					StartCoroutine(SetIdle(Attack2DelayTime));
				}
				break;
			case "Event_Shot3":
				// Attack 5 fires along the direction that Teleport chose.
				if(m_FireDirection == MSBossBase.MoveDirection.Right) {
					m_Attack5Weapon.Fire(MSDirection.Right);
				}
				else {
					m_Attack5Weapon.Fire(MSDirection.Left);
				}
				PlaySound(m_Attack5Sound);
				m_5thPatternEffect.Play();
				break;
			case "Event_Shot3_Complete":
				// Attack 5 ends by rising back up, which undoes the dive made in Start_Pattern_5.
				GoToBasePosition();
				break;
		}
	}
	
	public override void OnAnimationComplete(object sender, Spine.CompleteArgs e ) {
		base.OnAnimationComplete(sender, e);
		switch(sender.ToString()) {
			case "Attack2":
				GoToAppearPosition();
				break;
			case "Attack3": 
				GoToAppearPosition();
				break;
			// The teleport-out animation has finished. In the Attack4 state the boss flies over
			// the hero; in every other state it reappears beside the hero.
			case "Attack5_Type1":
				EnemyData.IgnoreSearch = true;
				EnemyData.IgnoreTarget = false;
				if(state == MSBossBase.State.Attack4) {
					TeleportToHero();	
				}
				else {
					Teleport();
				}
				break;
			// The teleport-in animation has finished. Outside Attack4, clearing the state and
			// calling AttackSelectDelegate starts the pattern that RandomPattern or NormalAttack
			// selected.
			case "Attack5_Type2":
				EnemyData.IgnoreSearch = false;
				EnemyData.IgnoreTarget = false;
				m_TeleportEffect2.Stop();
				if(state == MSBossBase.State.Attack4) {
					m_Attack4Weapon.Fire();
				}
				else {
					state = MSBossBase.State.None;
					AttackSelectDelegate();
				}
				break;
		}
	}
	
    
	protected override void Update()
    {
		// Pattern 3 becomes available only when the spawned list is non-empty and each enemy in it
		// is dead or inactive. The flag is recalculated every frame.
		int DeadCount = 0;
		m_bCanStartPattern3 = false;
		for(int i=0; i<_enemies.Count; ++i) {
			if(_enemies[i].GetComponent<MSGameObject>().IsDead || !_enemies[i].activeSelf) {
				DeadCount++;
			}
		}
		if(_enemies.Count > 0 && DeadCount == _enemies.Count) {
			m_bCanStartPattern3 = true;	
		}
		
		base.Update();
		
		if( !m_bBossAppear )		return;
		
		m_ElapsedTime += Time.deltaTime;
		if(m_ElapsedTime - m_LastTime > 1.0f) {
			if(GetHeroTrans() != null) {
				// Turns the sprite, the attack-2 hit area and the HUD text toward the hero's side.
				if(GetHeroTrans().position.x - transform.position.x<0) {
					skeletonAnim.transform.localRotation = new Quaternion(0, 0, 0, 1);
					m_TransAttack2.localScale = new Vector3(1, 1, 1);
					m_MSHudText.transform.localPosition = m_HudTextLocalPos;
				}
				else {
                    skeletonAnim.transform.localRotation = new Quaternion(0, 180, 0, 1);
					m_TransAttack2.localScale = new Vector3(-1, 1, 1);
					m_MSHudText.transform.localPosition = m_InverseHudTextLocalPos;
				}
			}
			
			m_LastTime = m_ElapsedTime;
		}
		
		// While the state is Search, this starts the teleport sequence. RandomTeleport switches
		// the state to TelePort, so it runs only once per search.
		if( state == MSBossBase.State.Search ) {
			RandomTeleport();
		}
	}
	
	protected override void NextSectorEnable() {
        base.NextSectorEnable();
		
		{
			// Recomputes the teleport bounds and center for the new last sector, in the same way
			// as BossAppear.
			Sector[] sectors = CameraController._instance._sectorObjects;
			m_SectorIndex = sectors.Length - 1;
			if ( sectors[m_SectorIndex] != null ) {
				m_TelePortMinX = sectors[m_SectorIndex].playerL.transform.position.x;
				m_TelePortMaxX = sectors[m_SectorIndex].playerR.transform.position.x;
				m_AreaCenter = (m_TelePortMaxX+m_TelePortMinX)*.5f;
			}
		}
    }
	
	protected override void RandomPattern( ) {
		float			_fSpeed = moveSpeed;
		// The roll from 0 to 99 is compared against the cumulative thresholds in percentPatten.
		// For example, with {20,40,60,80} a roll of 45 selects pattern 3. If enemies remain alive,
		// that branch returns before the state becomes Search, so nothing starts on that call.
		int nRandom = Random.Range(0, 100);
		if( nRandom < percentPatten[0] ) {
			m_fSelectAttackDelay = Attack1DelayTime;
			m_fSelectAttackRange = Attack1_Radius;
			AttackSelectDelegate = Start_Pattern_1;
			_fSpeed = Attack1_Speed;
			reserveState = MSBossBase.State.Attack1;
		}
		else if( nRandom < percentPatten[1] ) {
			m_fSelectAttackDelay = Attack2DelayTime;
			m_fSelectAttackRange = Attack2_Radius;
			AttackSelectDelegate = Start_Pattern_2;
			_fSpeed = Attack2_Speed;
			reserveState = MSBossBase.State.Attack2;
		}
		else if( nRandom < percentPatten[2] ) {
			if(m_bCanStartPattern3 == false) {
				return;	
			}
			
			m_fSelectAttackDelay = Attack3DelayTime;
			m_fSelectAttackRange = Attack3_Radius;
			AttackSelectDelegate = Start_Pattern_3;

			
			_fSpeed = Attack3_Speed;
			reserveState = MSBossBase.State.Attack3;
		}
		else if( nRandom < percentPatten[3] ) {
			m_fSelectAttackDelay = Attack4DelayTime;
			m_fSelectAttackRange = Attack4_Radius;
			AttackSelectDelegate = Start_Pattern_4;
			_fSpeed = Attack4_Speed;
			reserveState = MSBossBase.State.Attack4;
		}
		else {
			m_fSelectAttackDelay = Attack5DelayTime;
			m_fSelectAttackRange = Attack5_Radius;
			AttackSelectDelegate = Start_Pattern_5;
			_fSpeed = Attack5_Speed;
			reserveState = MSBossBase.State.Attack5;
		}
		
		state = MSBossBase.State.Search;
		m_bRangeSearching = true;
		
		// Move is overridden to do nothing, so this call does not move the boss. Repositioning
		// happens through the teleport instead.
		Transform	_closeTarget = GetCloseTarget();
		MSBossBase.MoveDirection _dir = GetDir( _closeTarget.position );
		
		Move( _dir, _fSpeed, _closeTarget.position);
	}
	
	#region Attack Pattern
	
	protected override void Start_Pattern_1( ) {
		base.Start_Pattern_1( );
		// The position is recorded before the coroutine fires the volley.
		m_BasePosition = transform.position;

		StartCoroutine(Pattern1_Fire());
	}
	
	IEnumerator Pattern1_Fire() {
		
		yield return new WaitForSeconds(0.2f);
		
		SetAnimation(0, m_strPattern1Name, true);
		
		bool	bHero = true;
		m_attack1Count = 0;
		// Shots alternate between the hero and the slug when a slug exists. m_1stPatternEffect
		// needs at least as many entries as m_Attack1Weapon, because both share the index i.
		for(int i=0; i<m_Attack1Weapon.Length; ++i) {
			
			// Moves the shared marker transform to the hero before each shot.
			m_PublicTransform.position = GetHeroTrans().position;
			
			if( GetSlugTrans() != null ) {
				m_Attack1Weapon[i].FireTarget( (bHero ? GetHeroTrans() : GetSlugTrans()) );
				bHero = !bHero;
			}
			else {
				m_Attack1Weapon[i].FireTarget( GetHeroTrans() );
			}
			
			if(m_FireDirection == MSBossBase.MoveDirection.Right) {
				m_Attack1Weapon[i].Fire(MSDirection.Right);
			}
			else {
				m_Attack1Weapon[i].Fire(MSDirection.Left);
			}
			
			PlaySound(m_Attack1Sound);
			m_1stPatternEffect[i].Play();
			
			yield return new WaitForSeconds(0.2f);
			
		}
		
		StartCoroutine(SetIdle(Attack1DelayTime));
	}

	protected override void Update_Pattern_1( ) {
		base.Update_Pattern_1();
	}
	
	protected override void Start_Pattern_2( ) {
		base.Start_Pattern_2( );
		m_2ndPatternEffect.Play();
		PlaySound(m_Attack2Sound);
		
		SetAnimation(0, m_strPattern2Name, false);
	}
	
	protected override void Update_Pattern_2( ) {
		base.Update_Pattern_2( );
	}
	
	IEnumerator DelayAttack2() {
		// The waits add up. Delays of {0.1, 0.2} turn range 0 on at 0.1s and range 1 at 0.3s.
		// _delayTime needs at least as many entries as _damageRanges.
		for(int i=0; i<_attack2Set._damageRanges.Length; ++i) {
			yield return new WaitForSeconds(_attack2Set._delayTime[i]);
			_attack2Set._damageRanges[i].SetActive(true);
		}
	}
	
	protected override void Start_Pattern_3( )
	{
		base.Start_Pattern_3( );
		m_3rdPatternEffect.Play();
		SetAnimation(0, m_strPattern3Name, false);
		PlaySound(m_Attack3Sound);
		
		// Replaces the tracked list with newly spawned, active enemies. m_bCanStartPattern3
		// therefore stays false until all of them are dead or inactive.
		_enemies.Clear();
		for(int i=0; i<m_Enemies.Length; ++i) {
			
			GameObject oTmp = m_Enemies[i];
			MSGameObject pMSGameObject = oTmp.GetComponent<MSGameObject>();
			if( pMSGameObject != null ) {
				GameObject oEnemy = MSObjectGenerator.Instance.GenerateMSEnemy(pMSGameObject.ID, true, true);
				MSGameObject pSectorMSGameObject = oEnemy.GetComponent<MSGameObject>();
				pSectorMSGameObject.CurSectorID = pMSGameObject.CurSectorID;
				oEnemy.transform.position = oTmp.transform.position;
				_enemies.Add(oEnemy);
			}
		}
	}
	
    protected override void Update_Pattern_3( )
	{
        base.Update_Pattern_3( );
	}
	
	protected override void Start_Pattern_4( )
	{
		base.Start_Pattern_4( );
		
		// Without a hero the pattern plays nothing. Otherwise the teleport-out animation runs, and
		// its completion in the Attack4 state calls TeleportToHero.
		if( GetHeroTrans() != null ) 
		{
			m_TeleportEffect1.Play();
			SetAnimation(0, m_strPattern5Name, false);
		}
	}
	
	void TeleportToHero()
	{
		m_4thPatternEffect.Play();
		
	    // Moves over 0.5s to the hero's X and Z, 150 units above the boss's current height.
	    // DelayedAttack4 runs when the tween ends.
	    Vector3 Dest = new Vector3(GetHeroTrans().position.x, transform.position.y + 150, GetHeroTrans().position.z);
          
		TweenParms param = new TweenParms();
		param.Prop("position", Dest);
		param.OnComplete(DelayedAttack4);
		HOTween.To(transform, 0.5f, param);
		m_TeleportEffect1.Stop();
		_particlePlayer.Play();
	}
	
	void DelayedAttack4()
	{
		SetAnimation(0, "Attack5_Type2", false);
		m_TeleportEffect2.Play();
		PlaySound(m_Attack4Sound);
		
		// The position is read after the tween has finished. ComeBack therefore places the boss at
		// that hover point above the hero after 2.5s and then returns to Idle.
		StartCoroutine(ComeBack(transform.position));
	}
	
	IEnumerator ComeBack(Vector3 _vPos)
	{
		yield return new WaitForSeconds(2.5f);
		
		_particlePlayer.Stop();
		transform.position = _vPos;
		TweenParms param = new TweenParms();
		param.Prop("position", transform.position);
		HOTween.To(transform, 0.1f, param);
		
		GoToAppearPosition();
	}
	
    protected override void Update_Pattern_4( ) {
		base.Update_Pattern_4( );
	}
	
	protected override void Start_Pattern_5( )
	{
	    base.Start_Pattern_5( );
		// Gravity is turned off so the 1.5s dive of 350 units is not disturbed. GoToBasePosition
		// rises 400 units, and DelayedBasePattern turns gravity back on.
		locomotion.EnableGravity(false);
		
        m_BasePosition = transform.position;
		Vector3 Dest = new Vector3(transform.position.x, transform.position.y - 350, transform.position.z);
          
		TweenParms param = new TweenParms();
		param.Prop("position", Dest);
		param.OnComplete(DelayedAttack5);
		HOTween.To(transform, 1.5f, param);
    }
    
	void DelayedAttack5( ) {
		// Plays the animation named in m_strPattern4Name. Its Event_Shot3 events fire attack 5 and
		// then start the climb back.
		SetAnimation(0, m_strPattern4Name, false);
	}
	
	void GoToBasePosition( )
	{
		m_BasePosition = transform.position;
    	// The climb starts from wherever the boss is now, ending 50 units above where the dive
    	// began.
    	Vector3 Dest = new Vector3(m_BasePosition.x, m_BasePosition.y + 400, m_BasePosition.z);
          
		TweenParms param = new TweenParms();
		param.Prop("position", Dest);
		param.OnComplete(DelayedBasePattern);
		HOTween.To(transform, 1.5f, param);
	}
	
	void DelayedBasePattern( )
	{
		locomotion.EnableGravity(true);
		StartCoroutine(SetIdle(Attack5DelayTime));
	}

	protected override void Update_Pattern_5( ) {
        base.Update_Pattern_5( );
	}
	
	protected override bool DownwardAttack( )
	{
		// Pattern 4 starts only when CloseAttack reports true.
		if( !CloseAttack() ) return false;
		Start_Pattern_4();
		return true;
	}
	
	protected override void NormalAttack( )
	{
		// Selects the ranged attack and sets the state to Search. The teleport sequence then calls
		// Start_RangeAttack, which runs pattern 1.
		m_fSelectAttackDelay = RangeAttackDelayTime;
		m_fSelectAttackRange = RangeAttack_Radius;
		AttackSelectDelegate = Start_RangeAttack;
		state = MSBossBase.State.Search;
	}
	
	protected override void GoToAppearPosition()
    {
		// Despite the name, the boss does not move here. The state goes back to Idle and the
		// pattern effects stop, while the teleport effects keep running.
		state = MSBossBase.State.Idle;
		
		for(int i=0; i<m_1stPatternEffect.Length; ++i) {
			m_1stPatternEffect[i].Stop();
		}
		m_2ndPatternEffect.Stop();
		m_3rdPatternEffect.Stop();
		m_4thPatternEffect.Stop();
		m_5thPatternEffect.Stop();
	}
	#endregion
	#region Attack Logic
	protected override void Start_CloseAttack()
	{
		base.Start_CloseAttack();
		Start_Pattern_4();
	}
	
	protected override void Start_RangeAttack() {
		base.Start_RangeAttack();
		Start_Pattern_1();
	}
	
	protected override IEnumerator SetIdle( float t ) {
		// Records the delay in BasicDelayTime and loops the idle animation. The boss becomes Idle
		// only after t seconds.
		BasicDelayTime = t;
		SetAnimation(0, "Idle", true);	
		yield return new WaitForSeconds(t);
		state = MSBossBase.State.Idle;
	}
	
	protected override void Move(MSBossBase.MoveDirection _direction, float speed, Vector3 position)
	{
	}
	#endregion
	
	void Teleport()
	{
		float fPosX = 0.0f;
		
		if(GetHeroTrans() != null)
		{
			Vector3 vHeroPos = GetHeroTrans().position;
			
			// When the hero is within 100 units of an edge, the boss appears on the inner side at
			// the selected attack range. Otherwise it appears on the side nearer the center. For
			// example, with bounds 0–1000 and range 300, a hero at 50 gives X = clamp(350, 50,
			// 950) = 350, facing Left.
			if(Mathf.Abs(m_TelePortMinX - vHeroPos.x) < 100)
			{
				m_FireDirection = MSBossBase.MoveDirection.Left;
				fPosX = Mathf.Clamp(vHeroPos.x + m_fSelectAttackRange, m_TelePortMinX + 50, m_TelePortMaxX - 50);
				
			}
			else if(System.Math.Abs(m_TelePortMaxX - vHeroPos.x) < 100)
			{
				m_FireDirection = MSBossBase.MoveDirection.Right;
				fPosX = Mathf.Clamp(vHeroPos.x - m_fSelectAttackRange, m_TelePortMinX + 50, m_TelePortMaxX - 50);
				
			}
			else
			{
				if(vHeroPos.x - m_AreaCenter < 0)
				{
					m_FireDirection = MSBossBase.MoveDirection.Left;
					fPosX = Mathf.Clamp(vHeroPos.x + m_fSelectAttackRange, m_TelePortMinX + 50, m_TelePortMaxX - 50);
				}
				else
				{
					m_FireDirection = MSBossBase.MoveDirection.Right;
					fPosX = Mathf.Clamp(vHeroPos.x - m_fSelectAttackRange, m_TelePortMinX + 50, m_TelePortMaxX - 50);
				}
			}
			
			if(reserveState == MSBossBase.State.Attack5) {
				if(m_FireDirection == MSBossBase.MoveDirection.Left) {
					fPosX = Mathf.Clamp(vHeroPos.x + m_fSelectAttackRange, m_TelePortMinX + 50, m_TelePortMaxX - 50);
				}
				else {
					fPosX = Mathf.Clamp(vHeroPos.x - m_fSelectAttackRange, m_TelePortMinX + 50, m_TelePortMaxX - 50);
				}
			}
			
			m_bRangeSearching = false;
			// The boss appears 50 units higher than before. When there is no hero, it does not
			// move but still plays the teleport-in animation.
			transform.position = new Vector3(fPosX, transform.position.y + 50, transform.position.z);
		}
		SetAnimation(0, "Attack5_Type2", false);
		m_TeleportEffect2.Play();
	}
	
	void RandomTeleport() {
		if(GetHeroTrans() != null) {
			state = MSBossBase.State.TelePort;
			SetAnimation(0, m_strPattern5Name, false);
			m_TeleportEffect1.Play();
		}
	}
}
