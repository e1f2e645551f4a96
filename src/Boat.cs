/*
 * Runs a boat boss whose health is the combined HP of cannon children taken from the first start
 * spawner: small cannons fire one at a time and a big cannon joins in later phases. After the
 * start children are added, setSpawnEnemy collects the cannons, getBossMaxHP sums their HP and
 * starts reinforcement spawning, and startFire schedules MoveToFire1 to repeat. Each tick either
 * tweens the boat toward the hero or fires a random small cannon. Update_Idle calls
 * GetConnonAttack, which recomputes HP and changes phase at 75%, 50% and 25% of the starting
 * total. OnAnimationComplete finishes each big-cannon transition, and is_moving blocks fire ticks
 * while a tween or transition runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine;
using Holoville.HOTween;

public class Boat : MSBossBase
{
    /// <summary>
    /// Horizontal bounds and centre of the last camera sector, filled in by BossAppear and
    /// NextSectorEnable.
    /// </summary>
    private float m_AreaCenter;
    private float m_TelePortMinX;
    private float m_TelePortMaxX;

	/// <summary>
	/// All cannons in spawn order; entry i is positioned on bone Gun_(i+1), and entry 7 becomes the
	/// big cannon.
	/// </summary>
	List<GameObject> m_Enemies = new List<GameObject>();
	/// <summary>
	/// Holds the small cannons, which are every entry of m_Enemies but the last. It stays
	/// index-aligned with m_Enemies_ob, so updateConnonNum can remove the same index from both
	/// lists.
	/// </summary>
	List<GameObject> sm_Enemies = new List<GameObject>();
	List<MSGameObject> m_Enemies_ob = new List<MSGameObject>();

	/// <summary>
	/// Reinforcements spawned by SpawnEnemies; dead ones are pruned before each top-up.
	/// </summary>
	List<GameObject> SpawnEnemy = new List<GameObject>(); 

    public float m_Height;

	private readonly System.Random _criticalRandom = new System.Random();
	public SkeletonAnimation body;
	private Bone[] _bone;
	private GameObject big_connon;
	private MSGameObject big_connon_ob;
	private bool isStart;
	/// <summary>
	/// Number of HP phases already entered; GetConnonAttack moves it 0, 1, 2, 3 so each threshold
	/// acts once and in order.
	/// </summary>
	private  int change_count = 0;
	private Transform parent_trans;
	private bool has_big_connon = false;
	/// <summary>
	/// Horizontal gap the boat keeps from the hero; a larger gap is closed with a tween before
	/// firing.
	/// </summary>
	int move_distance = 200;
	/// <summary>
	/// Set during a position tween or a big-cannon transition; the MoveToFire methods skip their
	/// tick while it is set, because InvokeRepeating keeps calling them anyway.
	/// </summary>
	private bool is_moving = false;
	private bool is_change_state = false;
	/// <summary>
	/// Divisor of the big cannon's 2-second fire interval; it becomes 2 in the last phase, giving a
	/// 1-second interval.
	/// </summary>
	private int big_connon_rate =1;

	public override void BossAppear()
	{
		base.BossAppear();
		locomotion.EnableGravity(false);
		locomotion.moveDirection.x = 0f;
		locomotion.moveDirection.y = 0f;
		locomotion.IsStage = false;
		// Uses the last sector's left and right player markers; markers at x 0 and 1200 give
		// m_AreaCenter 600.
		Sector[] sectors = CameraController._instance._sectorObjects;
		m_SectorIndex = sectors.Length - 1;
		if (sectors[m_SectorIndex] != null)
		{
			m_TelePortMinX = sectors[m_SectorIndex].playerL.transform.position.x;
			m_TelePortMaxX = sectors[m_SectorIndex].playerR.transform.position.x;
			m_AreaCenter = (m_TelePortMaxX + m_TelePortMinX) * 0.5f;
		}
	}

    public override void BossPreAppear()
    {
		UpdateAppearMove();

        base.BossPreAppear();
        transform.position = appearTran.position;
        SetAnimation(0, "Idle",true);
    }

    protected override void UpdateAppearMove()
    {
        transform.position = appearTran.position;
        EnemyData.IgnoreSearch = false;
        EnemyData.IgnoreTarget = false;

        MoveStop();
        // SetIdle waits one second, then sets State.Idle and starts either the normal fight or the
        // boss-mode battle.
        StartCoroutine(SetIdle(1f));
    }

    public override void OnEnable()
    {
		base.OnEnable ();
    }

	void CanonFire(GameObject gameObject){
		BoatCannon boatCanno = gameObject.FindComponentInChildren_Parent<BoatCannon>();
		if (boatCanno != null) 
		{
			boatCanno.Fire();
		}
	 
	}
	 
	IEnumerator RandomMove ()
	{
		yield return new WaitForSeconds(2f);
		if (!is_moving) 
		{
			int ran = _criticalRandom.Next (0, 1);
			MoveDirection targetDir = 
				(ran == 1) ? MoveDirection.Left : MoveDirection.Right;
			int dir = (ran == 1) ? -1 : 1;
			Vector3 pos = 
				new Vector3 (transform.position.x + 250 * dir,
					 transform.position.y, 
					transform.position.z);

			Move (targetDir, 200f, pos);
		}
	}

	

	void addSpawnEnemy(int count,int enemyIndex){
		for (int i = 0; i < count; i++) {
			GameObject enemiesContainer = MSObjectGenerator.Instance.GenerateMSEnemy (enemyIndex,true,true);

			// The first reinforcement goes 300 units right of the boat and any later one 300 units
			// left, all 300 units above it.
			int side = i == 0 ? 1 : -1;
			enemiesContainer.transform.position = 
								new Vector3 (transform.position.x + side * 300
										, transform.position.y + 300, 0f);
			// The sector ID is the first value returned by the Lua StageLoadManager.GetSectorCount
			// call.
			enemiesContainer.GetComponent<MSGameObject> ().CurSectorID 
							= System.Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction ("StageLoadManager.GetSectorCount") [0]);
			enemiesContainer.transform.parent = this.gameObject.transform.parent;
			enemiesContainer.name = enemiesContainer.name.Replace ("(Clone)", string.Empty);
			SpawnEnemy.Add (enemiesContainer);
		}
	}

	private void SpawnEnemies ()
	{
		// Dead reinforcements are dropped first so the count below counts living ones.
		updateSpawnEnemiesCount ();
		// Tops up to at most six. Counts 0 to 3 add two of the first enemy index, 4 adds two of
		// the second, and 5 adds one of the second. For example, 4 living becomes 6, and 3 becomes
		// 5.
		if (SpawnEnemy.Count < 6) {
			int count = SpawnEnemy.Count;
			switch (count) {
			case (0):
				addSpawnEnemy (2, 10101116);
				break;
			case (1):
				addSpawnEnemy (2, 10101116);
				break;
			case (2):
				addSpawnEnemy (2, 10101116);
				break;
			case (3):
				addSpawnEnemy (2, 10101116);
				break;
			case (4):
				addSpawnEnemy (2, 10101117);
				break;
			case (5):
				addSpawnEnemy (1, 10101117);
				break;
			}
		}
	}

	private void StartAddEnemies ()
	{
		// First spawn check after one second, then every 10 seconds until StopSpawnEnemies cancels
		// it.
		InvokeRepeating ("SpawnEnemies", 1f, 10f);
	}

	void updateSpawnEnemiesCount(){
		for (int i = 0; i < SpawnEnemy.Count; i++) {
			if(SpawnEnemy[i].transform.GetComponent<MSGameObject>().IsDead){
				SpawnEnemy.RemoveAt(i);
			}
		}
	}

	void StopSpawnEnemies ()
	{
		CancelInvoke ("SpawnEnemies");
	}

	void CanonSand(GameObject gameObject){
		BoatCannon boatCanno = gameObject.FindComponentInChildren_Parent<BoatCannon>();
		if (boatCanno != null) 
		{
			boatCanno.setStand();
		}
	}

	private void RandomCononToFire(){
		// Runs directly or as a tween's completion callback, so it ends any move and restores the
		// attack animation if a move changed it.
		is_moving = false;
		if (is_change_state) {
			SetAttackState();
		}
		StopCononToFire ();
		// Dead cannons are pruned so the random pick only sees living ones.
		updateConnonNum();
		if (sm_Enemies.Count > 0) {

			// The upper bound is exclusive, so passing Count lets any cannon in sm_Enemies be
			// chosen.
			int ran = _criticalRandom.Next (0, sm_Enemies.Count);
			// The chosen cannon is resumed because BoatCannon.Fire pauses its controller after
			// every shot.
			sm_Enemies[ran].transform.GetComponent<MSGameObject>().ResumeController (this);
			CanonFire (sm_Enemies[ran]);
		} else {
			// With no small cannon left, repeating fire stops and the big cannon is brought out.
			stopFire();
			startBigConnonOutAnimation();
		}

	}

	private void stopFire(){
		CancelInvoke("MoveToFire1");
		CancelInvoke("MoveToFire2");
	}

	private void startFire(float rate, bool stop_big_connon = true){
		// Does nothing once every small cannon is gone.
		if (sm_Enemies.Count > 0) {
			if (stop_big_connon) {
				has_big_connon = false;
				big_connon.SetActive (false);
			}
			stopFire ();
			// Both repeating fire calls are cancelled first, so only this schedule runs: first
			// tick after 1 second, then every rate seconds.
			InvokeRepeating ("MoveToFire1", 1, rate);
			state = State.Idle;
		}
	}

	private void MoveToFire1 ()
	{	
		if (!is_moving) {
			float dis = System.Math.Abs (transform.position.x - GetHeroTrans ().position.x);
			// While the big cannon is out, the boat does not move and fires instead.
			if (dis > move_distance && !has_big_connon) {
				MoveStop ();
				is_moving = true;
				SetMoveState();
				is_change_state = true;
				// Tweens the boat until it is move_distance from the hero on its current side. For
				// example, boat at x 1000 and hero at 500 give dis 500 and dir -1, so the target x
				// is 700 and the duration is 300 / 50 = 6 seconds.
				int dir = (transform.position.x - GetHeroTrans ().position.x) > 0.0 ? -1 : 1;
				float d = dir * (dis - move_distance);
				Vector3 pos = 
					new Vector3 (transform.position.x + d, transform.position.y, 
						transform.position.z);
			 
				TweenParms parms = 
					new TweenParms ().Prop ("position", pos).OnComplete (RandomCononToFire);
				HOTween.To (transform, System.Math.Abs (transform.position.x - pos.x) / 50, parms);
			} else {
				RandomCononToFire ();
				// The flag is cleared only after the fire call, so the first direct shot after a
				// move still restores the attack animation.
				is_change_state = false;
			}
		}
	}

	private void MoveToFire2 ()
	{	
		if (!is_moving) {
			float dis = System.Math.Abs (transform.position.x - GetHeroTrans ().position.x);
			// Same as MoveToFire1 but without the has_big_connon check, and it ends in
			// BigCononToFire.
			if (dis > move_distance) {
				MoveStop ();
				is_moving = true;
				SetMoveState();
				is_change_state = true;
				int dir = (transform.position.x - GetHeroTrans ().position.x) > 0.0 ? -1 : 1;
				float d = dir * (dis - move_distance);
				Vector3 pos = 
					new Vector3 (transform.position.x + d, transform.position.y, 
						transform.position.z);
				
				TweenParms parms = 
					new TweenParms ().Prop ("position", pos).OnComplete(BigCononToFire);
				HOTween.To (transform, System.Math.Abs (transform.position.x - pos.x) / 50, parms);
			} else {
				BigCononToFire();
				is_change_state = false;
			}
		}
	}

	private void SetMoveState(){
		if (has_big_connon) {
			SetAnimation(0,"Move_Front_2",true);
		} else {
			SetAnimation(0,"Move_Front_1",true);
		}
	}

	private void SetAttackState(){
		if (has_big_connon) {
			SetAnimation (0, m_strPattern3Name, true);
		} else {
			SetAnimation (0, "Idle", true);
		}
	}

	private void startBigConnonOutAnimation(bool isStopFire = true){
		// The big cannon is shown but paused, and is_moving blocks fire ticks until Makeovers_Up
		// completes and OnAnimationComplete starts big-cannon fire.
		has_big_connon = true;
		big_connon.SetActive (true);
		big_connon_ob.PauseController (this);

		is_moving = true;
		// With isStopFire false, small cannons keep firing through the transition.
		if(isStopFire){
			stopFire ();
			StopCononToFire ();
		}
		SetAnimation (0, m_strPattern2Name, false);
	}

	private void startBigConnonInAnimation(){
		// Fire ticks stop until Makeovers_Down completes and OnAnimationComplete restarts
		// small-cannon fire every second.
		is_moving = true;
		stopFire ();
		StopCononToFire ();
		big_connon_ob.PauseController (this);
		SetAnimation (0, m_strPattern1Name, false);
	}

	private void startBigFire(float rate){
		big_connon_ob.ResumeController (this);
		CanonSand (big_connon);
	
		// MoveToFire1 is not cancelled here, so after an out animation with isStopFire false,
		// small and big cannons both keep firing.
		InvokeRepeating ("MoveToFire2", 0.5f, rate);
		state = State.Idle;
		SetAnimation (0, m_strPattern3Name, true);
	}

	private void BigCononToFire(){
		CanonFire (big_connon);
		is_moving = false;
		if (is_change_state) {
			SetAttackState();
		}
	}

	private void StopCononToFire(){
	}

	public override void Start ()
	{
		base.Start();

		m_strPattern1Name = "Makeovers_Down";
		m_strPattern2Name = "Makeovers_Up";
		m_strPattern3Name = "Idle_1";

		locomotion.EnableGravity(false);
		GetComponent<CharacterController>().height = m_Height;
		locomotion.moveSpeed = 0f;
		MSUtil.SetRenderQueue(gameObject, 3000);
		moveSpeed = 100f;

		_bone = new Bone[8];
		for (var i = 0; i < _bone.Length; ++i)
		{
			_bone[i] = skeletonAnim.skeleton.FindBone("Gun_" + (i+1).ToString());
		}

		parent_trans = base.GetComponentInParent<Transform> ();
	 
	}

	protected override void addStartChildren ()
	{
		base.addStartChildren ();
		StartCoroutine (setSpawnEnemy ());
	}

	private IEnumerator setSpawnEnemy(){
		yield return new WaitForSeconds(0.8f);
		if (_startSpawnChild.Length > 0 
			&& _startSpawnChild[0].gameObject.GetComponent<SpawnType>().SpawnEnemy.Count > 0) {
			m_Enemies = _startSpawnChild [0].gameObject.GetComponent<SpawnType> ().SpawnEnemy;
		}
		// Every cannon but the last goes into sm_Enemies, and entry 7 becomes big_connon, so
		// m_Enemies needs at least eight entries.
		int i = 0;
		while (i < m_Enemies.Count - 1) {
			sm_Enemies.Add (m_Enemies [i]);
			i++;
		}
		big_connon = m_Enemies [7];
		getBossMaxHP ();
		startFire (2f);
		isStart = true;
	}

	private void getBossMaxHP(){
		// _firstHp is reset and then summed from every cannon's HP before lastHp is copied
		// from it.
		_firstHp = 0;
		for (int i = 0; i < m_Enemies.Count; i++) {
			m_Enemies_ob.Add(m_Enemies [i].transform.GetComponent<MSGameObject>());
			_firstHp += m_Enemies_ob[i].GameObjectData.HP;
			// Every cannon, the big one included, is set to stand.
			CanonSand (m_Enemies [i]);
		}
		lastHp = _firstHp;
		// The boss's displayed life is two thirds of the summed cannon HP; a total of 900 gives
		// 600.
		EnemyData.Info.MaxLife =  (_firstHp * 2 / 3) ;
		EnemyData.Info.Life =  (_firstHp * 2 / 3) ;
		big_connon_ob = m_Enemies_ob[7];
		// Entry 7 moves out to big_connon_ob, leaving m_Enemies_ob aligned with sm_Enemies.
		m_Enemies_ob.RemoveAt (7);
		StartAddEnemies ();
	}

	private void getBossCurrentHP(){
		lastHp = 0;
		for (int i = 0; i < m_Enemies_ob.Count; i++) {	
			// Negative small-cannon HP counts as zero, while the big cannon's HP is added as it
			// is.
			lastHp += (m_Enemies_ob[i].GameObjectData.HP > 0) ? m_Enemies_ob[i].GameObjectData.HP : 0;

		}
		lastHp += big_connon_ob.GameObjectData.HP;
		EnemyData.Info.Life = lastHp * 2 / 3;
	}

	void updateConnonNum(){
		for (int i = 0; i < sm_Enemies.Count; i++) {	
			// Both lists hold the small cannons in the same order; i-- rechecks the entry that
			// shifts into slot i.
			if(m_Enemies_ob[i].IsDead){
				m_Enemies_ob.RemoveAt(i);
				sm_Enemies.RemoveAt(i);
				i--;
			}
		}
	}

	private void GetConnonAttack()
	{
		if (isStart) {
			getBossCurrentHP ();

			// Thresholds come from the starting total; _firstHp 800 gives 600, 400 and 200. The
			// checks run in sequence, so one large drop can enter several phases in a single call.
			if (lastHp < (_firstHp * 0.75f) && change_count == 0) {
				startBigConnonOutAnimation ();
				change_count++;
			}

			// 狀態改變
			if (lastHp < (_firstHp * 0.5f) && change_count == 1) {
				updateConnonNum ();
				// If small cannons remain, a living big cannon is retracted and its animation
				// completion restarts small fire; otherwise small fire restarts at once every
				// second.
				if (sm_Enemies.Count > 0) {
					if (!big_connon_ob.IsDead) {
						startBigConnonInAnimation ();
					} else {
						startFire (1f);
					}
				}
				change_count++;
			}


			if (lastHp < (_firstHp * 0.25f) && change_count == 2) {
				// Halves the big cannon's fire interval for any later Makeovers_Up.
				big_connon_rate = 2;
				updateConnonNum();
				if (sm_Enemies.Count > 0) {
					if (!big_connon_ob.IsDead && !has_big_connon) {
						startBigConnonOutAnimation (false);
					} else {
						startFire (1f,false);
					}
				} else {
					if (!has_big_connon) {
						startBigConnonOutAnimation ();
					}
				}
				change_count++;
			}
		}
	}

	public override void UpdateSpawnChildPos()
	{
		if (m_Enemies.Count > 0 && _bone != null) {
			for(var i = 0; i < m_Enemies.Count; ++i)
			{
				var syncEnemyPos = m_Enemies[i].transform.position;
				var parentPos = parent_trans.position;
				// Each cannon follows bone Gun_(i+1) offset by parent_trans, so m_Enemies must
				// hold no more entries than _bone. Its z runs 40, 39 and so on to give each cannon
				// its own depth.
				syncEnemyPos.x = _bone[i].WorldX + parentPos.x;
				syncEnemyPos.y = _bone[i].WorldY + parentPos.y;
				syncEnemyPos.z = 40 - i;
				m_Enemies[i].transform.position = syncEnemyPos;
			}
		}
	}

	protected override void SetAnimation(int trackIndex, string animationName, bool loop = false)
	{
		// The same animation goes to both skeletons so body and skeletonAnim stay in step.
		skeletonAnim.state.SetAnimation(trackIndex, animationName, loop);
		body.state.SetAnimation (trackIndex, animationName, loop);
	}

	protected override void Attacked()
	{
		// isDie makes the death sequence run only once.
		if (!isDie && lastHp <= 0)
		{
			if (DieEffect != null)
			{
				DieEffect.SetActive(true);
			}
			state = State.Die;
			isDie = true;
			StopAllCoroutines();
			StopAllEffects();
			skeletonAnim.timeScale = 0.3f;
			SetAnimation(0, "Die", false);
			MasterAudio.StopAllOfSound("boss_step");
			PlaySound(m_DieSound);

			locomotion.moveSpeed = 0.0f;
			CameraShake._instance.Shake(CameraShake.Axis.Both, 0.15f, 0.05f);

			if (MissionManager._instance)
			{
				if (BossModeManager._instance == null)
				{
					// In normal mode, MissionClear is broadcast only when no clear-type manager
					// exists or it is initialized; boss mode reports BossClear instead.
					if (GUnitySingleton<MissionClearTypeManager>.instance == null ||
						GUnitySingleton<MissionClearTypeManager>.instance.IsInitialized())
					{
						GMessenger.Broadcast("MissionClear");
						LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "MissionClear");
					}
				}
				else
				{
					BossModeManager._instance.BossClear();
				}
			}
			// clear enemy
			GameObject[] Ens = GameObject.FindGameObjectsWithTag("Enemy");
			// Every remaining Enemy-tagged object is forced to die and has its controller
			// disabled.
			foreach (GameObject en in Ens)
			{
				if (en != null)
				{
					MSGameObject ens = en.GetComponent<MSGameObject>();
					if (ens != null)
					{
						ens.DoForceAction(StateType.Die, null);
						MSUtil.DisableController(ens, null);
					}
				}
			}
			// clear slug
			GameObject[] Slugs = GameObject.FindGameObjectsWithTag("Slug");
			foreach (GameObject slug in Slugs)
			{
				if (slug != null)
				{
					MSGameObject sg = slug.GetComponent<MSGameObject>();
					if (sg != null)
					{
						sg.DoForceAction(StateType.Stand, null);
						MSUtil.DisableController(sg, null);
					}
				}
			}
			// The hero is also frozen in Stand with its controller disabled.
			m_HeroGameObject.GetComponent<MSGameObject>().DoForceAction(StateType.Stand, null);
			MSUtil.DisableController(m_HeroGameObject.GetComponent<MSGameObject>(), null);
		}
	}

	public override void OnAnimationComplete(object sender, CompleteArgs e)
	{
		base.OnAnimationComplete (sender,e);
	 
		// Switches on the finished animation's name as the sender reports it. Makeovers_Up starts
		// big fire every 2 / big_connon_rate seconds (2, or 1 in the last phase), and
		// Makeovers_Down restarts small fire every second.
		switch (sender.ToString()) {
		case "Makeovers_Up":
			is_moving = false;
			startBigFire (2f / big_connon_rate);
			break;
		case "Makeovers_Down":
			is_moving = false;
			startFire(1f);
			break;
		}
	}
	protected override void RangeMove(float range)
	{
		// Returns at once, so range moves never move this boss.
		return;
	}

	protected override void Update ()
	{
		base.Update ();

        if (!m_bBossAppear)
            return;

		switch(state)
		{
		case State.Idle:
			break;
		case State.Attack:
			break;
		}
	}

    protected override void NextSectorEnable()
    {
        Sector[] sectors = CameraController._instance._sectorObjects;
        m_SectorIndex = sectors.Length - 1;
        if (sectors[m_SectorIndex] != null)
        {
            m_TelePortMinX = sectors[m_SectorIndex].playerL.transform.position.x;
            m_TelePortMaxX = sectors[m_SectorIndex].playerR.transform.position.x;
            m_AreaCenter = (m_TelePortMaxX + m_TelePortMinX) * 0.5f;
        }
    }

    protected override void Update_Idle()
    {
		// Each Idle update recomputes HP and checks the phase thresholds.
		GetConnonAttack ();
    }

    protected override IEnumerator SetIdle(float t)
    {
        BasicDelayTime = t;
        SetAnimation(0, "Idle", true);
        yield return new WaitForSeconds(t);

        state = State.Idle;
		if (!UIBossMode.IsBossMode)
		{ // Normal
			SetBossStart();
		}
		else
		{ // BossMode
			StartBossModeBattle();
		}
	}
}
