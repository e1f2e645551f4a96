/*
 * A Unity boss patrols between two markers, firing flame skills whenever the hero stands inside a
 * damage range, and once its HP falls below half it switches to a rise-and-drop bomb phase. Start
 * looks up bones and skills and prepares hidden spawners; when the "Appear" animation completes,
 * BossAppear sets the area bounds, schedules the spawners and starts the pattern-1 coroutine,
 * which plays effects, enables the damage ranges and starts the patrol. Update checks for fire
 * every 0.25 s and reverses the patrol at each marker. The bomb phase runs as a chain of
 * animation-complete callbacks, tween completions and a repeating Invoke. The shared flag
 * is_boom_attacking pauses firing and patrolling while that chain runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class AporkalypseCopyNew : MSBossBaseNew {

	public Skill m_Attack2Weapon;
	/// <summary>
	/// Skill 501, triggered 800 units above the hero on each bomb tick.
	/// </summary>
	public Skill m_Attack5Weapon;
	/// <summary>
	/// Skills 502 and 503, triggered at the effect_right and effect_left bone positions whenever
	/// the hero is inside a damage range.
	/// </summary>
	private Skill fireSkillLeft;
	private Skill fireSkillRight;

	public Transform m_PublicTransform;

	public ParticlePlayer[]	 m_1stPatternEffect;
	
	public ParticlePlayer m_TeleportEffect1;
	public ParticlePlayer m_TeleportEffect2;
	
	
	public ParticlePlayer _particlePlayer;
		
	/// <summary>
	/// Midpoint of the last sector's player markers; e.g. min 100 and max 900 give 500.
	/// </summary>
	float	m_AreaCenter;
	MoveDirection m_FireDirection;
	
	float m_ElapsedTime;
	float m_LastTime;
	
	/// <summary>
	/// Running clock; m_LastFireTime holds its value at the last fire check, which spaces the
	/// checks 0.25 s apart.
	/// </summary>
	float m_FireTime;
	float m_LastFireTime;
	
	[SerializeField]
	public Transform LeftTran;
	public Transform RightTran;
	
	[System.Serializable]
	public class Attack2Set
	{
		public GameObject[] _hitEffects;
		public float[]		_delayTime;
		/// <summary>
		/// Only the x extent of each object's collider is used: a hero inside any range triggers
		/// both fire skills.
		/// </summary>
		public GameObject[] _damageRanges;
	}
	public Attack2Set _attack2Set;

	/// <summary>
	/// Spawners that Start initializes and hides, that are enabled 2 s after the boss appears, and
	/// that are hidden again during the bomb phase.
	/// </summary>
	public List<SpawnType> cycleCallList = new List<SpawnType>();

	Vector3 m_BasePosition;
	
	float m_TelePortMinX;
	float m_TelePortMaxX;

	int m_attack1Count;

	public float m_Height;

	/// <summary>
	/// Bones "Enemy1" and "Enemy2", which carry spawned children, and the flame emitter bones.
	/// </summary>
	Spine.Bone[] _bone;
	Spine.Bone[] effect_bone;

	/// <summary>
	/// The current patrol direction, kept so that Move is issued once per turn, not every frame
	/// while the boss is past a marker.
	/// </summary>
	bool ismovingLeft;
	bool ismovingRight;

	public override void BossAppear()
	{
		base.BossAppear ();

		locomotion.EnableGravity(true);

		Sector[] sectorObjects = CameraController._instance._sectorObjects;
		// Takes the last sector, so the sector array must not be empty.
		m_SectorIndex = sectorObjects.Length - 1;
		if( sectorObjects[m_SectorIndex] != null ) {
			m_TelePortMinX = sectorObjects[m_SectorIndex].playerL.transform.position.x;
			m_TelePortMaxX = sectorObjects[m_SectorIndex].playerR.transform.position.x;
			m_AreaCenter = (m_TelePortMaxX + m_TelePortMinX)*0.5f;
		}
		UpdateAppearMove ();

		// A pending Invoke is also dropped by the CancelInvoke in GoToHeroPosition.
		Invoke ("SpawnCycleCallEnemy", 2.0f);
		Start_Pattern_1 ();
	
	}
	public override void BossPreAppear(){
		transform.position = appearTran.position;
		SetAnimation(0, "Appear", true);
	}
	protected override void UpdateAppearMove() {
		transform.position = appearTran.position;
		MoveStop ();
		StartCoroutine (SetIdle (1.0f));
		SetBossStart ();
	}
	
	public override void OnEnable() {
		base.OnEnable ();
		if( _particlePlayer != null )
		{
			_particlePlayer.Stop();
		}
		for( int i = 0; i < m_1stPatternEffect.Length; ++i) {
			m_1stPatternEffect[i].Stop();
		}
	}
	
	public override void Start () {
		base.Start ();
		m_strPattern1Name = "Attack";
		m_strPattern2Name = "Attack";
		m_strPattern4Name = "Appear_Down";
		m_strPattern3Name = "Appear_Top";
	
		for( int i = 0; i < m_1stPatternEffect.Length; ++i) {
			m_1stPatternEffect[i].Stop();
		}
		// Indices 0 and 1 are used, so the effect array needs at least two entries.
		m_1stPatternEffect[0].GetComponent<GFollowBone>().FindBone("effect_left");
		m_1stPatternEffect[1].GetComponent<GFollowBone>().FindBone("effect_right");

	
		// Gravity stays off until BossAppear turns it on.
		locomotion.EnableGravity(false);

		GetComponent<CharacterController> ().height = m_Height;

		locomotion.moveSpeed = 0.0f;	
		int res = GameObject.FindGameObjectsWithTag ("Sector").Length;
		MSUtil.SetRenderQueue (this.gameObject, 3000);
		_bone = new Spine.Bone[2];
		_bone [0] = skeletonAnim.skeleton.FindBone ("Enemy1");
		_bone [1] = skeletonAnim.skeleton.FindBone ("Enemy2");

		effect_bone = new Spine.Bone[2];
		effect_bone[0] = skeletonAnim.skeleton.FindBone( "effect_left");
		effect_bone[1] = skeletonAnim.skeleton.FindBone( "effect_right");

		// Speed used by MoveLeft and MoveRight for the patrol.
		moveSpeed = 100.0f;

		m_Attack2Weapon = this.BossObject.GetSkill(500);
		m_Attack5Weapon = this.BossObject.GetSkill(501);

		
		fireSkillLeft = this.BossObject.GetSkill(502);
		fireSkillRight = this.BossObject.GetSkill(503);

		InitSpawnCycleCall ();
	 }

	public override void OnAnimationComplete(object sender, Spine.CompleteArgs e) {
		base.OnAnimationComplete (sender, e);

		// Compares the sender's string form against animation names to chain the phases.
		switch (sender.ToString ()) {
			case "Appear_Top":
			// End of the rise animation starts the upward tween.
			GoToUpPosition();
			break;
			case "Appear_Down":
			this.state = State.Idle;

				// Ends the bomb phase. boom_count is not reset, so GetBoomAttack will not start
				// the phase again.
				boom_times = 0 ;
				is_boom_attacking = false;
			SpawnCycleCallEnemy();
			Start_Pattern_1();
			break;
			case "Attack":
				break;
			case "Attack2":
				break;
			case "Appear":
				BossAppear();

			break;


		}


	}

	public override void UpdateSpawnChildPos() {
		// Child i follows bone i, so at most two spawned enemies can be placed; more would overrun
		// _bone.
		if (_startSpawnChild.Length > 0 && _startSpawnChild [0].gameObject.GetComponent<SpawnType> ().SpawnEnemy.Count > 0 && _bone != null) {

			for( int i=0; i < _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy.Count;i++){
	
		
				Vector3 ePos = _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy[i].transform.position;
				Vector3 bossPos = transform.position;
				//原来人的x是外部坐标+骨骼坐标 
				ePos.x = _bone[i].WorldX + bossPos.x;
				ePos.y = _bone[i].WorldY +bossPos.y +20 ;
				_startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy[i].transform.position = ePos;
			}
		}
	}

	void PauseSpawnChildren() {
		for( int i=0; i < _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy.Count;i++){
			_startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy[i].GetComponent<MonsterObject>().StopAI(false);
		}
	}

	void ResumeSpawnChildren() {
		for( int i=0; i < _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy.Count;i++){
			_startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy[i].GetComponent<MonsterObject>().StartAI();
		}
	}

	/// <summary>
	/// boom_count latches the phase to once, boom_times counts bomb ticks, and is_boom_attacking
	/// gates firing and patrol.
	/// </summary>
	private			int				boom_count  = 0;
	private			int				boom_times  = 0;
	private	bool is_boom_attacking = false;
	private void GetBoomAttack(){
		// Checked every frame; e.g. with _firstHp 1000 the phase starts once lastHp drops below
		// 500.
		if (lastHp < _firstHp * 0.5f && boom_count == 0) {

			StartBoomArttack();
			boom_count ++;
			
		}
	}
	private void StartBoomArttack(){
		
		// Guard so a second call cannot restart the rise animation.
		if (!is_boom_attacking) {

			SetAnimation(0, m_strPattern3Name, false);
			StopSpawnCycleCallEnemy();
			is_boom_attacking = true;
			
			for(int i = 0; i < m_1stPatternEffect.Length; ++i) {
				m_1stPatternEffect[i].Stop();
			}
	
		}
		
	}
	
	/// <summary>
	/// Tween completion after the descent; clearing both flags lets UpdateAttackMove pick a new
	/// direction once is_boom_attacking is cleared.
	/// </summary>
	private void StopBoomArttack(){
		MoveStop();
		ismovingLeft = false;
		ismovingRight = false;
	}
	
	
	protected override void RangeMove(float range) {


	}


	protected override void Update () {
		base.Update ();
		
		if (!m_bBossAppear) {
			return;
		}
		m_FireTime += Time.deltaTime;
		
		// Strict comparison, so a check needs more than 0.25 s since the last one.
		if( m_FireTime - m_LastFireTime > 0.25f ) {
			
			m_LastFireTime = m_FireTime;
			if( !isDie && !is_boom_attacking)
					attackEffectDamage();
				
		}
		
		
		// Idle, Attack and Attack1 all patrol; the bomb state Attack5 does not.
		switch( state ) {
		case State.Idle		:	UpdateAttackMove(); break;
		case State.Attack	:	UpdateAttackMove(); break;
		case State.Attack1		:	UpdateAttackMove(); break;
		}

		GetBoomAttack ();
	}

	/// <summary>
	/// Runs every 1.5 s from startDropBoom: ticks 1 to 10 trigger the bomb skill over the hero, and
	/// tick 11 starts the descent.
	/// </summary>
	void boomAttack(){
		
		boom_times++;
		
		if (boom_times > 10) {
			
			//--开始回归
			GoToHeroPosition();
		}else{
		
			TeleportToHero();
		}
		
	}

	void UpdateAttackMove(){
		if (is_boom_attacking) {
			return;
		}
		// Turns around only at a marker and only if not already heading back.
		if (transform.position.x >= RightTran.position.x &&  !ismovingLeft) {
			MoveLeft();
		}else if(transform.position.x <= LeftTran.position.x  &&  !ismovingRight){
			MoveRight();
		}


	}

	void attackEffectDamage(){
	
		MSUnitObject charaInfo = Battle.Instance.CurController;
		if (charaInfo == null) return;
		Transform charaTrans = charaInfo.gameObject.transform;
		if (null != charaInfo)
		{	
			 for( int i = 0; i < _attack2Set._damageRanges.Length; ++i )
			{

				// Range spans center ± half the collider width; e.g. center 400 and width 200 give
				// 300..500. Overlapping ranges fire once each.
				if ( charaInfo.transform.position.x >=
				    _attack2Set._damageRanges[i].transform.position.x - _attack2Set._damageRanges[i].collider.bounds.size.x / 2.0f)
				{
					if (charaInfo.transform.position.x <=
				    _attack2Set._damageRanges[i].transform.position.x + _attack2Set._damageRanges[i].collider.bounds.size.x / 2.0f)
					{
						// Bone offsets are added to the boss position to get the emitter
						// positions.
						fireSkillRight.Trigger(new Vector3( transform.position.x + effect_bone[1].worldX,transform.position.y + effect_bone[1].WorldY , transform.position.z));
						fireSkillLeft.Trigger(new Vector3( transform.position.x+ effect_bone[0].worldX,transform.position.y + effect_bone[0].WorldY ,transform.position.z));
					


					}
				}
			
				
			}
		}
	}
	
	void MoveLeft(){
		ismovingLeft = true;
		ismovingRight = false;
		MoveDirection dir = GetDir (LeftTran.position);

		Move(dir, moveSpeed, LeftTran.position);
	}

	void MoveRight(){
		ismovingLeft = false;
		ismovingRight = true;
		MoveDirection dir = GetDir (RightTran.position);
		
		Move(dir, moveSpeed, RightTran.position);
	}

	/// <summary>
	/// Recomputes the same bounds as BossAppear from the last sector.
	/// </summary>
	protected override void NextSectorEnable ()
	{
		Sector[] sectorObjects = CameraController._instance._sectorObjects;
		m_SectorIndex = sectorObjects.Length - 1;;
		if( sectorObjects[m_SectorIndex] != null ) {
			m_TelePortMinX = sectorObjects[m_SectorIndex].playerL.transform.position.x;
			m_TelePortMaxX = sectorObjects[m_SectorIndex].playerR.transform.position.x;
			m_AreaCenter = (m_TelePortMaxX + m_TelePortMinX)*0.5f;
		}
	}


	protected override void Update_Idle () {
		//nothing
	}

	protected override void RangeMoveReturn() {
		//nothing

	}
	

	protected override void RandomPattern () {		
		

	}

	protected override void StopAllEffects() {
		for( int i = 0; i < m_1stPatternEffect.Length; ++i) {
			m_1stPatternEffect[i].Stop();
		}
	}


	protected override void Start_Pattern_1 () {

		base.Start_Pattern_1 ();
		m_BasePosition = transform.position;
		StartCoroutine (Pattern1_Fire ());
	}

	/// <summary>
	/// Waits 0.2 s, loops the attack animation, and starts the effects 0.2 s apart with a sound
	/// each. It then enables the damage ranges, starts the patrol, and returns to Idle after
	/// Attack1DelayTime.
	/// </summary>
	IEnumerator Pattern1_Fire() {

		yield return new WaitForSeconds(0.2f);
		SetAnimation(0, m_strPattern1Name, true);
			bool bHero = true;
			m_attack1Count = 0;
			for( int i = 0; i < m_1stPatternEffect.Length; ++i) {
				PlaySound(m_Attack1Sound);
				if(!m_1stPatternEffect[i].IsPlaying)
					m_1stPatternEffect[i].Play();
				yield return new WaitForSeconds(0.2f);
			}
			for( int i = 0; i < _attack2Set._damageRanges.Length; ++i )
			{
				_attack2Set._damageRanges[i].SetActive(true);				
			}
			// Starts the patrol only when idle, so a restart does not reverse a move already in
			// progress.
			if (!ismovingLeft && ! ismovingRight)
			{
				MoveLeft();
			}


			yield return new WaitForSeconds(Attack1DelayTime);

			
			state = State.Idle;
		
	}

	protected override void Update_Pattern_1 () { 		

		 base.Update_Pattern_1();
		

		


	}

	protected override void Start_Pattern_2 () {		
	}

	

	protected override void Update_Pattern_2 () { 	
		
	}

	protected override void Start_Pattern_3 () {}

	
	protected override void Update_Pattern_3 () {}

	protected override void Start_Pattern_4 () {}
	

	protected override void Update_Pattern_4 () { 		
		

	}

	void TeleportToHero(){

		Vector3 pos = GetHeroTrans().position;
		Vector3 telePortPos = new Vector3 (pos.x, pos.y + 800, pos.z);
		m_Attack5Weapon.Trigger (telePortPos);

	}

	void DelayedAttack4(){
	
		SetAnimation(0, "Attack5_Type2", false );
		m_TeleportEffect2.Play();
		PlaySound(m_Attack4Sound);
		StartCoroutine(ComeBack(transform.position));
	}

	IEnumerator ComeBack( Vector3 _vPos)
	{
		yield return new WaitForSeconds(2.5f);
	}

	protected override void Start_Pattern_5 () {
	}
	
	void DelayedAttack5 () {
		
		m_Attack5Weapon.Trigger (new Vector3());
	}

	/// <summary>
	/// Places the boss at the hero's x, 300 above the appear height, then tweens it down over 1.5
	/// s. CancelInvoke stops the repeating boomAttack and any other pending Invoke.
	/// </summary>
	void GoToHeroPosition(){

		Vector3 fromToPos = new Vector3 (GetHeroTrans().position.x, appearTran.position.y + 300, appearTran.position.z);
		transform.position = fromToPos;

		CancelInvoke ();
		SetAnimation (0, m_strPattern4Name, false);
		Vector3 overPos = new Vector3 (GetHeroTrans().position.x, appearTran.position.y , appearTran.position.z);
		TweenParms tp = new TweenParms ().Prop ("position", overPos).OnComplete (StopBoomArttack);
		HOTween.To (transform, 1.5f, tp);


	}


	void GoToUpPosition(){

		
		// Rises 700 units in 0.5 s, then hangs in the air for the bomb ticks.
		Vector3 toPos = new Vector3 (transform.position.x, transform.position.y+700, transform.position.z);
		TweenParms tp = new TweenParms ().Prop ("position", toPos).OnComplete (startDropBoom);
		HOTween.To (transform, 0.5f, tp);
	}
	/// <summary>
	/// Gravity and motion are zeroed so the boss stays aloft. The first tick comes at 1.5 s and
	/// tick n at 1.5·n s, so the descent starts at 16.5 s.
	/// </summary>
	void startDropBoom(){
		
		locomotion.EnableGravity(false);
		locomotion.moveDirection.x = 0;
		locomotion.moveDirection.y = 0;
		state = State.Attack5;
		InvokeRepeating ("boomAttack", 1.5f, 1.5f);
		
		MoveStop ();
	}

	void DelayedBasePattern () {
		
		locomotion.EnableGravity (true);
		StartCoroutine(SetIdle(Attack5DelayTime));

	}
	
	protected override void Update_Pattern_5 () {
		base.Update_Pattern_5 ();

	}


	protected override bool DownwardAttack() {
		if( !CloseAttack() ) {
			return false;
		}
		Start_Pattern_4();		
		return true;
	}


	protected override void NormalAttack() {
	}

	protected override void GoToAppearPosition()
	{
		state = State.Idle;
	}

	protected override void Start_CloseAttack() {
		base.Start_CloseAttack ();
		Start_Pattern_4();		
	}

	protected override void Start_RangeAttack () {
		base.Start_RangeAttack ();
	}

	/// <summary>
	/// Records t in BasicDelayTime, loops Idle, and sets state to Idle after t seconds.
	/// </summary>
	protected override IEnumerator SetIdle(float t)
	{

		BasicDelayTime = t;

		SetAnimation (0, "Idle", true);
		yield return new WaitForSeconds( t);
		state = State.Idle;	

		
	}

	void InitSpawnCycleCall(){
		
		// The sector count comes from the first value returned by the Lua call.
		int sectorCount = System.Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.GetSectorCount")[0]);
		
		if (cycleCallList != null && cycleCallList.Count > 0) {
			for(int i=0; i< cycleCallList.Count;i++){
				
				SpawnType spawn = cycleCallList[i].GetComponent<SpawnType>(); 
				spawn.sector = sectorCount;
				spawn.BossModeSpawnEnemySetting(spawn.sector);
				spawn.InitEnemy();
				// Spawners are configured and initialized while active, then hidden until
				// SpawnCycleCallEnemy.
				cycleCallList[i].gameObject.SetActive(false);
			}
		}
		
	}
	/// <summary>
	/// Reactivates each spawner before starting its boss spawn.
	/// </summary>
	void SpawnCycleCallEnemy(){
		for(int i=0; i< cycleCallList.Count;i++){
			cycleCallList[i].gameObject.SetActive(true);
			
			SpawnType spawn = cycleCallList[i].GetComponent<SpawnType>(); 
			
			spawn.StartBossSpawn();
		}
	}
	
	/// <summary>
	/// Only hides the spawners; it does not reset them.
	/// </summary>
	void StopSpawnCycleCallEnemy(){
		for(int i=0; i< cycleCallList.Count;i++){
			cycleCallList[i].gameObject.SetActive(false);
		}
	}
}
