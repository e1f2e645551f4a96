/*
 * Runs a survival mode in phases, where each phase is one map loaded from the assets
 * "GameMode/Survival/Phase1", "Phase2" and so on. The "SurvivalDataLoad" message starts the chain:
 * OnMapDataLoad builds the first map, creates the hero and sets the start pose, then broadcasts
 * "NextStageStart", and StartStage runs MissionStart once. A delayed popup then starts the slug's
 * appear animation and gives control back to the hero and slugs. HeroVictoryState, PoseOnEndGame
 * and NextWave move to the next phase, and after the last phase MissionClear runs. Update ends the
 * run through MissionFailed when the hero dies.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class AliveModeManager : MonoBehaviour
{
	/// <summary>
	/// Holds the four root objects of one phase; m_Config is indexed by the zero-based phase
	/// number, and GenerateMap fills these fields from the loaded map.
	/// </summary>
	[Serializable]
	public class ModeConfig
	{
		public GameObject m_MapManager;
		public GameObject m_Ground;
		public GameObject m_Wave;
		public GameObject m_Sector;
	}

	[Serializable]
	public class SlugSet
	{
		public int m_SlugID;
		public int m_LV;
		[HideInInspector]
		public int m_SlugUID;
		[HideInInspector]
		public int m_Exp;
	}

	/// <summary>
	/// One entry per phase; NextWave treats m_Config.Count as the number of phases, so the list
	/// length decides when the mission is cleared.
	/// </summary>
	public List<AliveModeManager.ModeConfig> m_Config = new List<AliveModeManager.ModeConfig>();
	public List<AliveModeManager.SlugSet> m_Slug = new List<AliveModeManager.SlugSet>();
	
	public float m_PlayTime;
	
	private const int m_heroKnifeIndex = 20001101;
	private const string c_heroStartPosition = "HeroStartPosition";
	private const string c_slugStartPosition = "SlugStartPosition";
	
	//UI관련
	public GameObject[] gameui;
	public UISpawnWarning m_Warning;
	
	[HideInInspector]
	public static AliveModeManager m_Instance;

	/// <summary>
	/// This is only a default; PositionHero overwrites it with the position of the map's
	/// "HeroStartPosition" child.
	/// </summary>
	public Vector3 m_heroStartPosition = new Vector3(70f, 600f, 0f);

	/// <summary>
	/// OnMapDataLoad turns this into the first phase with integer division by 5, so a start stage
	/// of 1 gives phase 0.
	/// </summary>
	private int m_StartStage = 1;
	private MSGameObject m_createdHero;
	private MSGameObject m_createdSlug;
	
	protected UIPopupMissionAlarm.State m_missionResult = UIPopupMissionAlarm.State.None;
	
	/// <summary>
	/// This phase number is zero-based, while CurSectorID on heroes and slugs is set to phase + 1.
	/// </summary>
	private int m_nCurrentPhase = 0;
	/// <summary>
	/// Update sets this before MissionFailed starts, and MissionClear checks it, so a run that has
	/// already failed never counts as cleared.
	/// </summary>
	private bool m_bMissionFailed = false;
	/// <summary>
	/// MissionStart sets this, and StartStage checks it so that a repeated "NextStageStart" message
	/// does not start the mission twice.
	/// </summary>
	private bool m_bStart = false;
	/// <summary>
	/// SetSlugReadyToTransform sets this and OnSlugTransformed clears it; EndPlayerAppearance waits
	/// on it before enabling the slugs.
	/// </summary>
	private bool m_isSlugTransforming;
	private bool m_isStart = true;
	private Result_UI_Value resultValue;
	private GameObject m_BossHud;
	
	public MSGameObject Slug { get { return m_createdSlug; } }
	
	public int CurrentPhase
	{
		get { return m_nCurrentPhase; }
	}

	public bool MissionFail
	{
		get { return m_bMissionFailed; }
	}

	public bool m_isGameOver = false;

	//Multi Mode
	[HideInInspector]
	public bool isMultiMode = false;
	
	void Awake()
	{
		// Other code reaches the manager through this static field, so only the most recently
		// woken instance is reachable.
		m_Instance = this;
		m_bStart = false;
		m_nCurrentPhase = 0;
		m_isGameOver = false;
	}

	void OnEnable()
	{
		// Each listener added here has a matching RemoveListener in OnDisable; a handler added
		// without its removal would keep receiving messages after the object is disabled.
		GMessenger<int>.AddListener("AliveDebuff",Debuff);
		GMessenger.AddListener("NextStageStart",StartStage);
		GMessenger<int, MSGameObject>.AddListener("OnSlugChange", SlugChange);
		GMessenger.AddListener("MissionStart", MissionStart);
		GMessenger<string>.AddListener("MidBossAppear", MidBossAppear);
		GMessenger.AddListener ("SurvivalDataLoad", OnMapDataLoad);
	}

	void OnDisable()
	{
		GMessenger<int>.RemoveListener("AliveDebuff",Debuff);
		GMessenger.RemoveListener("NextStageStart", StartStage);
		GMessenger<int, MSGameObject>.RemoveListener("OnSlugChange", SlugChange);
		GMessenger.RemoveListener("MissionStart", MissionStart);
		GMessenger<string>.RemoveListener("MidBossAppear", MidBossAppear);
		GMessenger.RemoveListener("SurvivalDataLoad", OnMapDataLoad);
	}
	
	void OnDestroy()
	{
		// Clears the static reference so that no stale manager is left reachable after this object
		// is destroyed.
		if( m_Instance != null )
		{
			m_Instance = null;
		}
	}

	void OnMapDataLoad ()
	{
		// Integer division: start stages 1 to 4 give phase 0, 5 to 9 give phase 1, and so on.
		m_nCurrentPhase = m_StartStage / 5;
		
		if(m_Config != null && m_Config.Count > 0)
		{
			GenerateMap(m_nCurrentPhase);
		}
		CreateController();
		
		// Fades out the loading screen that covers the map while it is built.
		SurvivalModeMapLoading.m_Instance.OnStartFadeOut ();
		DeActivateMapManager();
		
		GameObject bossHudObj = GameObject.Find ( "InGameUI_Alive_Stick" );
		if ( bossHudObj != null ){
			// The boss HUD stays hidden until a "MidBossAppear" message shows it with the boss
			// name.
			m_BossHud = bossHudObj.transform.FindChild ( "Panel" ).gameObject;
			m_BossHud.SetActive ( false );
		}
		
		GMessenger.Broadcast ( "OnStageLoaded" );
		// Broadcasting this message reaches StartStage in this class, which calls MissionStart.
		GMessenger.Broadcast ( "NextStageStart" );
	}
	
	private SurvivalMapData _survivalMap;

	void GenerateMap(int mapID)
	{
		// Downloads the phase asset, then loads and instantiates it inside the callback; mapID is
		// zero-based, so mapID 0 loads "Phase1".
		StartCoroutine(AssetManager.Instance.Down("GameMode/Survival/Phase"+(mapID+1), (u)=>{
			GameObject map = Resource.Load("GameMode/Survival/Phase"+(mapID+1)) as GameObject;
			if(map)
			{
				GameObject newMap = Instantiate(map, Vector3.zero, Quaternion.identity) as GameObject;
				_survivalMap = newMap.GetComponent<SurvivalMapData>();
				if(_survivalMap != null)
				{
					// Copies the instantiated map's roots into the config slot, so m_Config now
					// points at objects in the new map.
					m_Config[mapID].m_MapManager = _survivalMap.mapManager;
					m_Config[mapID].m_Ground = _survivalMap.ground;
					Ferr2DT_PathTerrain terrain = m_Config[mapID].m_Ground.GetComponent<Ferr2DT_PathTerrain>();
					if(terrain != null)
					{
						// Rebuilds the terrain path on the new ground.
						terrain.RecreatePath();
					}
					
					m_Config[mapID].m_Wave = _survivalMap.wave;
					m_Config[mapID].m_Sector = _survivalMap.Sector;
				}
			}
			
			m_Config[mapID].m_Wave.SetActive(true);
			m_Config[mapID].m_MapManager.SetActive(true);
			
			((CameraController_Alive)CameraController._instance)._sectorObjects[mapID] =  m_Config[mapID].m_Sector.GetComponent<Sector>();
			CameraController._instance.selectSectorLeft = mapID;
			CameraController._instance.selectSectorRight = mapID;

			// Unloads the source asset after the copy exists, so only the instantiated map stays
			// in memory.
			Resource.UnloadAsset("GameMode/Survival/Phase"+(mapID+1));
		}, null));
	}

	void CreateController()
	{
		// The UI camera stays off during setup; MissionStart turns it back on.
		MSUtil.EnableUICamera(false);
		
		CreateHero();

		// Scales the scene's game objects to 1.2 after the hero exists, so the new hero is scaled
		// too.
		ScaleMSGameObject(1.2f);

		if (m_createdSlug != null)
		{
			m_createdSlug.gameObject.SetActive(true);
		}

		if (m_createdHero != null)
		{
			m_createdHero.gameObject.SetActive(true);
		}
		
		if (isMultiMode && CharacterManager.Instance.SlugList.Count > 0)
		{
			for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
			{
				if (CharacterManager.Instance.SlugList[i] == null)
				{
					continue;
				}

				CharacterManager.Instance.SlugList[i].gameObject.SetActive(true);
			}
		}

		// Controllers stay off through the intro; EndPlayerAppearance turns them back on.
		MSUtil.DisableController(m_createdHero, null);
		MSUtil.DisableController(m_createdSlug, null);
		
		if (isMultiMode && CharacterManager.Instance.SlugList.Count > 0)
		{
			for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
			{
				if (CharacterManager.Instance.SlugList[i] == null)
				{
					continue;
				}

				MSUtil.DisableController(CharacterManager.Instance.SlugList[i], null);
			}
		}

		SetSlugReadyToTransform();
	}

	/// <summary>
	/// Freezes each slug on the first frame of "Appear": with timeScale 0, the forced Update
	/// applies the pose without moving time forward.
	/// </summary>
	void SetSlugReadyToTransform()
	{
		if (m_createdSlug == null)
			return;
		m_createdSlug.ClearCommands();
		m_createdSlug.MainModel.state.SetAnimation(0, "Appear", false);
		m_createdSlug.MainModel.timeScale = 0f;
		m_createdSlug.MainModel.Update();

		if (isMultiMode && CharacterManager.Instance.SlugList.Count > 0)
		{
			for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
			{
				if (CharacterManager.Instance.SlugList[i] == null)
				{
					continue;
				}

				CharacterManager.Instance.SlugList[i].MainModel.state.SetAnimation(0, "Appear", false);
				CharacterManager.Instance.SlugList[i].MainModel.timeScale = 0f;
				CharacterManager.Instance.SlugList[i].MainModel.Update();
			}
		}

		m_isSlugTransforming = true;
	}

	/// <summary>
	/// Restarts "Appear" at normal speed for every slug, then waits for the main slug's track to
	/// end before standing them up; only the main slug's track length sets the wait.
	/// </summary>
	void StartSlugTransform()
	{
		if (m_createdSlug == null)
			return;

		m_createdSlug.ClearCommands();
		Spine.TrackEntry track = m_createdSlug.MainModel.state.SetAnimation(0, "Appear", false);

		if (track == null)
			return;

		m_createdSlug.MainModel.timeScale = 1f;

		if (isMultiMode && CharacterManager.Instance.SlugList.Count > 0)
		{
			for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
			{
				if (CharacterManager.Instance.SlugList[i] == null)
				{
					continue;
				}

				Spine.TrackEntry track2 = CharacterManager.Instance.SlugList[i].MainModel.state.SetAnimation(0, "Appear", false);
				
				if (track2 == null)
					continue;

				CharacterManager.Instance.SlugList[i].MainModel.timeScale = 1f;
			}
		}

		StartCoroutine(OnSlugTransformed(track.EndTime));
	}

	/// <summary>
	/// After the delay, each slug is forced to stand and the transforming flag is cleared, which
	/// releases EndPlayerAppearance.
	/// </summary>
	IEnumerator OnSlugTransformed(float _delay)
	{
		yield return new WaitForSeconds(_delay);

		m_createdSlug.DoForceAction(StateType.Stand);

		if (isMultiMode && CharacterManager.Instance.SlugList.Count > 0)
		{
			for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
			{
				if (CharacterManager.Instance.SlugList[i] == null)
				{
					continue;
				}

				CharacterManager.Instance.SlugList[i].DoForceAction(StateType.Stand);
			}
		}

		m_isSlugTransforming = false;
	}

	/// <summary>
	/// The hero gets control after 0.1 seconds, but the slugs get control only when the appear
	/// animation has finished.
	/// </summary>
	IEnumerator EndPlayerAppearance()
	{
		yield return new WaitForSeconds(0.1f);

		MSUtil.EnableController(m_createdHero, null);

		// Passing false turns the hero's camera block collisions back on.
		IgnoreGameObjectManger.Instance.IgnoreCameraBlockCollisions(m_createdHero, false);

		while (m_isSlugTransforming)
		{
			yield return null;
		}

		MSUtil.EnableController(m_createdSlug, null);

		if (isMultiMode && CharacterManager.Instance.SlugList.Count > 0)
		{
			for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
			{
				if (CharacterManager.Instance.SlugList[i] == null)
				{
					continue;
				}

				MSUtil.EnableController(CharacterManager.Instance.SlugList[i], null);
			}
		}

		EnableAllSlugsTeleport();

	}

	/// <summary>
	/// Turns on teleport for every SlugController in SlugList, whether or not the game is in multi
	/// mode.
	/// </summary>
	private static void EnableAllSlugsTeleport()
	{
		for (int i = 0; i < CharacterManager.Instance.SlugList.Count; i++)
		{
			if( CharacterManager.Instance.SlugList[i] == null )
				continue;
			
			SlugController slugController = CharacterManager.Instance.SlugList[i].Controller as SlugController;
			if (slugController != null)
				slugController.EnableTeleport = true;
		}
	}

	void MissionStart()
	{
		m_isStart = true;
		MSUtil.EnableUICamera(true);

		GMessenger.Broadcast("AliveModeStart");
        // Tells other systems that the mode has started and that the timer is running.
        GMessenger.Broadcast("OnTimeAttackMode");

        GUnitySingleton<GameStatus>.instance.CurInGameProgress = GameStatus.InGameProgress.IsPlaying;
		if (m_createdHero != null)
		{
			// Sector IDs are one-based, so phase 0 is sector 1.
			m_createdHero.CurSectorID = m_nCurrentPhase + 1;
		}

		if (m_createdSlug != null)
		{
			m_createdSlug.CurSectorID = m_nCurrentPhase + 1;
		}
		
		if (isMultiMode && CharacterManager.Instance.SlugList.Count > 0)
		{
			for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
			{
				if (CharacterManager.Instance.SlugList[i] == null)
				{
					continue;
				}

				CharacterManager.Instance.SlugList[i].CurSectorID = m_nCurrentPhase + 1;
			}
		}
		
		CameraController._instance.SectorChange(m_nCurrentPhase);
		
		m_bStart = true;
		
		if(m_Config.Count > 0)
		{
			// Turns on the current phase's waves before the enemies are scanned below.
			m_Config[m_nCurrentPhase].m_Wave.SetActive(true);
		}
		AliveModeWaveManager wm = m_Config[m_nCurrentPhase].m_Wave.gameObject.GetComponent<AliveModeWaveManager>();
		
		if(wm != null)
		{
			List<AliveModeWaveManager.SpawnGroup> groups = wm.m_Group;
			for(int i = 0; i < groups.Count; i++)
			{
				for( int j = 0; j < groups[i].m_Group.Count; j++ )
				{
					List<GameObject> enemies = groups[i].m_Group[j].GetComponent<SpawnTypeGroup>().EnemyList;
					for(int k = 0; k < enemies.Count; k++)
					{
						// Enemies whose objects are still inactive get their controllers turned
						// off, so they start disabled.
						if(!enemies[k].activeSelf)
						{
							MSUtil.DisableController(enemies[k].GetComponent<MSGameObject>(), null);
						}
					}
				}
			}
		}
		
		// With the default start stage of 1, the score's stage count starts at 0.
		ScoreManager.m_Instance.StageCount = m_StartStage - 1;
		// After one second, this shows the mission start popup and starts the slug intro.
		Invoke("DelayMissionStartPopup", 1f);
		
		if(SoundController._instance != null)
		{
			SoundController._instance.GameBgmStart();
		}
	}

	void DelayMissionStartPopup()
	{
		LuaScriptMgr.Instance.CallLuaFunction("InstanceDataManager.showMissionStart", UIPopupMissionAlarm.State.SurvivalStart );
		StartSlugTransform();
		StartCoroutine(EndPlayerAppearance());
		MissionManager._instance.StartPlayTime();
	}

	void Update()
	{
		if(!m_bStart) return;
		
		if(m_isGameOver) return;
		
		// Death is checked once per frame; setting the flag first stops a second MissionFailed
		// from starting on the next frame.
		if (!m_bMissionFailed && m_createdHero != null && m_createdHero.IsDead)
		{
			m_bMissionFailed = true;
			GameUiInvisible();
			StartCoroutine("MissionFailed");
		}
	}

	void MissionClear()
	{
		if(!m_bMissionFailed)
		{
			MissionManager._instance.StopPlayTime();

			GameUiInvisible();
			// Slows the game to half speed; WaitForSeconds counts scaled time, so TimeScale(1f)
			// waits about two real seconds before restoring speed 1.
			Time.timeScale = 0.5f;

			StartCoroutine(TimeScale(1f));
		}
	}

	/// <summary>
	/// If the hero is already dead, as on the path from Update, the "Fail" pose is skipped and the
	/// end sequence starts at once.
	/// </summary>
	public IEnumerator MissionFailed()
	{
		MSUtil.DisableController(m_createdHero, null);
		MSUtil.DisableController(m_createdSlug, null);
		
		if (isMultiMode && CharacterManager.Instance.SlugList.Count > 0)
		{
			for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
			{
				if (CharacterManager.Instance.SlugList[i] == null)
				{
					continue;
				}

				MSUtil.DisableController(CharacterManager.Instance.SlugList[i], null);
			}
		}

		if (!m_createdHero.IsDead)
		{
			yield return new WaitForSeconds(1f);
			string resultAni = "Fail";
			// Plays the fail sound for the hero's skeleton before the looping "Fail" animation.
			SoundController._instance.Get(GUnitySingleton<GameStatus>.instance.Hero.SkeletonAnimationPath, resultAni, 0);
			m_createdHero.MainModel.timeScale = 1f;
			m_createdHero.ClearCommands();
			Spine.TrackEntry track = m_createdHero.MainModel.state.SetAnimation(0, resultAni, true);
			if (track != null)
				yield return new WaitForSeconds(track.EndTime);
		}

		StartCoroutine(TimeScale(0.1f));
		m_bMissionFailed = true;
	}

	/// <summary>
	/// Freezes every active "Enemy" object and all player units, then sets m_isGameOver so Update
	/// stops checking. After t seconds of game time it restores normal speed and fades out.
	/// </summary>
	IEnumerator TimeScale(float t)
	{
		GameObject[] objects = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject obj in objects)
		{
			MSUtil.DisableController(obj.GetComponent<MSGameObject>(), null);
		}

		MSUtil.DisableController(m_createdHero, null);
		MSUtil.DisableController(m_createdSlug, null);
		
		if (isMultiMode && CharacterManager.Instance.SlugList.Count > 0)
		{
			for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
			{
				if (CharacterManager.Instance.SlugList[i] == null)
				{
					continue;
				}

				MSUtil.DisableController(CharacterManager.Instance.SlugList[i], null);
			}
		}

		m_isGameOver = true;

		yield return new WaitForSeconds(t);
		Time.timeScale = 1f;
		GameUiInvisible();
		
		SurvivalModeMapLoading.m_Instance.OnStartFadeOut();
		GUnitySingleton<GameStatus>.instance.CurInGameProgress = GameStatus.InGameProgress.None;
	}
	
	void StartStage()
	{
		if( m_bStart ) return;
	
		MissionStart();
	}

	/// <summary>
	/// Objects named "Allen" are scaled relative to their current size, while other objects get an
	/// absolute scale; for example, with 1.2 a scale of 0.5 becomes 0.6, and other objects become
	/// 1.2.
	/// </summary>
	void ScaleMSGameObject(float _scale)
	{
		MSGameObject[] objects = FindObjectsOfType(typeof(MSGameObject)) as MSGameObject[];

		for (int i = 0; i < objects.Length; ++i)
		{
			if (objects[i].CompareTag("BackgroundObject"))
				continue;
			
			if (objects[i].CompareTag("Lift"))
				continue;

			if (objects[i].name.Contains("Allen"))
			{
				Vector3 originalScale = objects[i].transform.localScale;
				objects[i].transform.localScale = new Vector3(originalScale.x * _scale, originalScale.y * _scale, originalScale.z * _scale);
			}
			//gui의 HP게이지가 줄어드는 현상으로 오브젝트태그 예외처리
			else if(!(objects[i].CompareTag("Object")))
			{
				objects[i].transform.localScale = new Vector3(_scale, _scale, _scale);
			}
		}

		// Every non-null slug in SlugList gets the absolute scale, whether or not the game is in
		// multi mode.
		for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
		{
			if (CharacterManager.Instance.SlugList[i] == null)
			{
				continue;
			}
			
			CharacterManager.Instance.SlugList[i].transform.localScale = new Vector3(_scale, _scale, _scale);
		}
	}

	public void GameUiInvisible()
	{
		// FindGameObjectsWithTag returns only active objects, so UI that is already hidden is left
		// alone.
		GameObject[] inGameuis = GameObject.FindGameObjectsWithTag("InGameUI");
		foreach (GameObject gui in inGameuis)
		{
			gui.SetActive(false);
		}
	}

	/// <summary>
	/// Freezes all player units and stops the mode timer, then plays the victory pose, which leads
	/// on to NextWave.
	/// </summary>
	public void HeroVictoryState()
	{
		MSUtil.DisableController(m_createdHero, null);
		MSUtil.DisableController(m_createdSlug, null);
		
		if (isMultiMode && CharacterManager.Instance.SlugList.Count > 0)
		{
			for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
			{
				if (CharacterManager.Instance.SlugList[i] == null)
				{
					continue;
				}

				MSUtil.DisableController(CharacterManager.Instance.SlugList[i], null);
			}
		}
		
		StartCoroutine(PoseOnEndGame());

		AliveModeTimer._instance.TimeStop();
	}
	
	IEnumerator PoseOnEndGame()
	{
		if (!m_createdHero.IsDead)
		{
			yield return new WaitForSeconds(1f);

			string resultAni = "Victory";
			m_createdHero.MainModel.timeScale = 1f;
			Spine.TrackEntry track = m_createdHero.MainModel.state.SetAnimation(0, resultAni, true);
			if (track != null)
			{
				m_createdHero.ClearCommands();
				
				yield return new WaitForSeconds(track.EndTime);
				
				SurvivalModeMapLoading.m_Instance.OnStartFadeIn();
				
				// Keeps at least 1.5 seconds between the start of the pose and the next wave; a
				// 1.0-second pose adds 0.5 seconds, and a pose of 1.5 seconds or longer adds none.
				yield return new WaitForSeconds(Mathf.Max(1.5f - track.EndTime, 0f));
				
				NextWave();
			}
		}
	}

	public void HeroStand()
	{
		m_createdHero.DoForceAction(StateType.Stand);
	}
	
	/// <summary>
	/// Sets m_createdHero to null first, so a failed lookup or a failed spawn leaves no hero
	/// behind; the method returns true only when a hero object was made.
	/// </summary>
	bool CreateHero()
	{
		m_createdHero = null;
		BagHeroInfo selectedHero = GoodsInfo.GoodsInfoManager.GetInstance.GetMyHeroInfo();
		if (selectedHero != null)
		{
			MSHeroInfo heroInfo = MSHeroDataTable.GetMSHeroInfoByID(selectedHero.configId);
			if (heroInfo != null)
			{
				// 임시 캐릭터
				GameObject hero = MSObjectGenerator.Instance.GenerateMSHero(selectedHero.configId
																			, Constant.HeroDefaultSkin
																			, heroInfo.KnifeIndex
																			, heroInfo.WeaponIndex
																			, heroInfo.Skill1);
				if (hero != null)
				{
					PositionHero(hero);

					m_createdHero = hero.GetComponent<MSGameObject>();

					if (m_createdHero != null)
					{
						m_createdHero.CurSectorID = 1;
					}
					
					UpdateHeroStats();
					
					return true;
				}
			}
		}

		return false;
	}

	void UpdateHeroStats()
	{
		MSHeroInfo heroInfo = MSHeroDataTable.GetMSHeroInfoByID(m_createdHero.ID);

		// Melee damage is twice the table damage; for example, 10.3 becomes 20.6, which the int
		// cast in ApplyMeleeWeaponDamage cuts to 20.
		ApplyMeleeWeaponDamage(heroInfo.Damage * 2f);
		ApplyWeaponAttribute();
	}

	void ApplyMeleeWeaponDamage(float _damage)
	{
		MSWeapon[] weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(m_createdHero.gameObject);

		// Only the first melee weapon found gets the damage, because of the break.
		for (int i = 0; i < weapons.Length; ++i)
		{
			if (weapons[i].Property.AttackType == (byte)AttackType.AT_MELEE)
			{
				weapons[i].OwnerDamage = (int)_damage;
				break;
			}
		}
	}

	void ApplyWeaponAttribute()
	{
		MSWeapon[] weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(m_createdHero.gameObject);

		for (int i = 0; i < weapons.Length; ++i)
		{
			if (weapons[i].Property.AttackType == (byte)AttackType.AT_LASER)
			{
			}
		}
	}

	/// <summary>
	/// Moves the object to the current phase's "HeroStartPosition" and stores that spot in
	/// m_heroStartPosition; nothing moves when the phase is out of range.
	/// </summary>
	void PositionHero(GameObject _hero)
	{
		if(m_Config.Count > 0)
		if (m_nCurrentPhase < m_Config.Count)
		{
			Transform spawnpoint = m_Config[m_nCurrentPhase].m_MapManager.transform.FindChildExtand(c_heroStartPosition);
			_hero.transform.position = spawnpoint.position;
			m_heroStartPosition = spawnpoint.position;
		}
	}

	void PositionSlug(GameObject _slug)
	{
		if(m_Config.Count > 0)
		if (m_nCurrentPhase < m_Config.Count)
		{
			Transform spawnpoint = m_Config[m_nCurrentPhase].m_MapManager.transform.FindChildExtand(c_slugStartPosition);
			_slug.transform.position = spawnpoint.position;
		}
	}

	/// <summary>
	/// Moves to the next phase and gives control back. When the new index equals m_Config.Count
	/// (for example, 3 phases and phase 2 becomes 3), the mission is cleared. Otherwise every enemy
	/// is killed and the next map is built.
	/// </summary>
	public void NextWave()
	{
		m_nCurrentPhase++;
		MSUtil.EnableController(m_createdHero, null);
		MSUtil.EnableController(m_createdSlug, null);

		if (isMultiMode && CharacterManager.Instance.SlugList.Count > 0)
		{
			for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
			{
				if (CharacterManager.Instance.SlugList[i] == null)
				{
					continue;
				}

				MSUtil.EnableController(CharacterManager.Instance.SlugList[i], null);
			}
		}
		
		// Mission Clear 체크, 마지막 Phase를 지남
		if (m_nCurrentPhase == m_Config.Count)
		{
			MissionClear();
			return;
		}
		
		GameObject[] enemiess = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject enemy in enemiess)
		{
			MSGameObject en = enemy.GetComponent<MSGameObject>();
			// Sets HP to 0 and clears the commander before forcing death, so no remaining command
			// overrides the die state.
			en.GameObjectData.HP = 0;
			en.ClearCommander();
			en.DoForceAction(StateType.Die);
		}
		
		StartCoroutine(ChangePhase(m_nCurrentPhase));
		
		HideBossHud();
	}

	void SlugChange(int _line, MSGameObject _slug)
	{
		m_createdSlug = _slug;
	}

	/// <summary>
	/// _phase is the new phase, so _phase - 1 is the map being torn down; this runs only when a
	/// next phase exists.
	/// </summary>
	IEnumerator ChangePhase(int _phase)
	{
		yield return new WaitForSeconds(0.01f);

		if(_phase < m_Config.Count)
		{
			// Detaches the hero and slug, which DeActivateMapManager parented to this ground, so
			// that DestroyImmediate below does not destroy them along with the ground.
			m_Config[_phase - 1].m_Ground.transform.DetachChildren();
			m_Config[_phase - 1].m_Ground.SetActive(false);
			if(_survivalMap != null)
			{
				_survivalMap.Unload();
			}
			m_Config[_phase - 1].m_MapManager.SetActive(false);

			AliveModeWaveManager temp = m_Config[_phase - 1].m_Wave.gameObject.GetComponent<AliveModeWaveManager>();
			if(temp != null)
			{
				List<AliveModeWaveManager.SpawnGroup> groups = temp.m_Group;
				for(int i = 0; i < groups.Count; i++)
				{
					for( int j = 0; j < groups[i].m_Group.Count; j++ )
					{
						// Destroys the objects spawned by each group of the old map's waves.
						groups[i].m_Group[j].GetComponent<SpawnTypeGroup>().DestroySpawnObject();
					}
				}
			}
			
			DestroyImmediate(m_Config[_phase - 1].m_Ground);
			DestroyImmediate(m_Config[_phase - 1].m_MapManager);
			DestroyImmediate(m_Config[_phase - 1].m_Wave);
			
			// Builds the next map, then the camera moves to the next sector and
			// DeActivateMapManager repositions everyone on the new ground.
			GenerateMap(_phase);
			m_Config[_phase].m_MapManager.SetActive(true);
			m_createdHero.CachedTrans.parent = null;

			CameraController._instance.nextSector();
			CameraController._instance.nextSectorCameraChange();
			DeActivateMapManager();
			
			// Turns on the new phase's waves 1.2 seconds later, so enemies do not spawn during the
			// change.
			Invoke("DelayEnemySpawn", 1.2f);
		}
	}

	/// <summary>
	/// Turns off the waves of every phase except the current one. It then places the hero and slugs
	/// at the current start points, parents them to the current ground, and sets their one-based
	/// sector.
	/// </summary>
	void DeActivateMapManager()
	{
		for(int i = 0; i < m_Config.Count; i++)
		{
			if(i != m_nCurrentPhase && m_Config[i].m_Wave != null)
			{
				m_Config[i].m_Wave.SetActive(false);
			}
		}
		
		if (m_createdHero != null)
		{
			PositionHero(m_createdHero.gameObject);
			m_createdHero.CachedTrans.parent = m_Config[m_nCurrentPhase].m_Ground.transform;
			m_createdHero.CurSectorID = m_nCurrentPhase + 1;
		}
		
		// Looks up the object tagged "Slug" again, because the active slug can change during play.
		GameObject slugObject = GameObject.FindWithTag("Slug");
		
		if (slugObject != null)
		{
			MSGameObject slug = slugObject.GetComponent<MSGameObject>();
			if (slug != null)
			{
				m_createdSlug = slug;
			}
		}

		if (m_createdSlug != null)
		{
			PositionSlug(m_createdSlug.gameObject);
			m_createdSlug.CachedTrans.parent = m_Config[m_nCurrentPhase].m_Ground.transform;
			m_createdSlug.CurSectorID = m_nCurrentPhase + 1;
			
			if (CharacterManager.Instance.SlugList.Count > 0)
			{
				for (int i=0;i<CharacterManager.Instance.SlugList.Count;i++)
				{
					if (CharacterManager.Instance.SlugList[i] == null)
					{
						continue;
					}

					// Every slug's sector is updated, but extra slugs are moved and parented only
					// in multi mode.
					CharacterManager.Instance.SlugList[i].CurSectorID = m_nCurrentPhase + 1;
					
					if (isMultiMode)
					{
						PositionSlug(CharacterManager.Instance.SlugList[i].gameObject);
						CharacterManager.Instance.SlugList[i].CachedTrans.parent = m_Config[m_nCurrentPhase].m_Ground.transform;
					}
				}
			}
		}
	}

	void DelayEnemySpawn()
	{
		m_Config[m_nCurrentPhase].m_Wave.SetActive(true);
	}

	public Transform GetTerrainTransform()
	{
		return m_Config[m_nCurrentPhase].m_Ground.transform;
	}

	/// <summary>
	/// Only negative values take effect: a value of -5 shows the sand clock effect and moves the
	/// timer's end 5 units earlier. Nothing happens while the hero has an anti buff or the timer is
	/// stopped.
	/// </summary>
	void Debuff(int _debuff)
	{
		ActionBuff ab = MSUtil.FindComponentInChildren_Parent<ActionBuff>(m_createdHero.gameObject);

		if (ab.Anti)
			return;

		if( AliveModeTimer._instance.timeStop )
			return;
		
		if (_debuff < 0)
		{
			ShowDebuffEffect("Debuff_SandClock");
			AliveModeTimer._instance.EndTime += _debuff;
			AliveModeTimer._instance.ShowDebuffTime();
		}
	}
	
	void ReqCompleteStage()
	{
		ResultUI();
		
		if(InstanceManager.GetInstance.GameState == GameStateType.GameSurvival)
		{
		}
		else
		{
			MissionResult();
		}
	}
	
	public void MissionResult()
	{
	}

	/// <summary>
	/// Raises the best score when the current score ties or beats it (best 100, current 120 gives
	/// 120), copies the max combo and returns the same value object.
	/// </summary>
	public Result_UI_Value ResultUI()
	{
		if (resultValue._bestScore <= resultValue._currentScore)
		{
			resultValue._bestScore = resultValue._currentScore;
		}
		resultValue._maxCombo = ScoreManager.m_Instance.MaxCombo;

		return resultValue;
	}

	/// <summary>
	/// Scales the popup root by the inverse on x and y, so a size of 1.2 gives about 0.833.
	/// </summary>
	void ScaleUIPopupManager(float _size)
	{
		GameObject pui = GameObject.Find("UIPopupManager");
		
		if (pui != null)
		{
			pui.transform.localScale = new Vector3(1f / _size, 1f / _size, 1f);
		}
	}

	public void ShowDebuffEffect(string name)
	{
		// Returns early when the object is inactive, because Unity cannot start a coroutine on an
		// inactive object.
		if(!gameObject.activeInHierarchy)
		{
			return;
		}
		
		StartCoroutine(AssetManager.Instance.Down("Effects/"+name, (u)=>
		{
			// Places the effect on the hero's center, 75 units up, then unloads the downloaded
			// asset.
			GameObject go = MSObjectGenerator.Instance.GenerateEffect(name);
			if (go != null)
			{
				go.transform.parent = m_createdHero.Center.transform;
				go.transform.localPosition = new Vector3(0f, 75f, 0f);
			}
			Resource.UnloadAsset("Effects/"+name);
		}, null));
	}

	/// <summary>
	/// Shows the boss HUD with the boss name in its first label; NextWave hides it again through
	/// HideBossHud.
	/// </summary>
	private void MidBossAppear(string name)
	{
		if ( m_BossHud != null ){
			m_BossHud.SetActive ( true );
			
			UILabel _bosslabel = MSUtil.FindComponentInChildren_Parent<UILabel>( m_BossHud );
			if ( _bosslabel != null )
			{
				_bosslabel.text = name;
			}
		}
	}

	private void HideBossHud()
	{
		if ( m_BossHud != null ){
			m_BossHud.SetActive ( false );
		}
	}
}
