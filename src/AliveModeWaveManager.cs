/*
 * Steps through stages of enemy spawners, where each SpawnGroup entry holds the spawner objects of
 * one stage. Awake hides every spawner. Start adds the bonus time to the shared timer, preloads
 * each spawner by briefly activating it, and spawns the first stage. Each "NextStageStart" message
 * spawns the next stage, hides the previous one and broadcasts its enemy count. Once the list is
 * used up it reports victory and disables itself, which also drops the listener.
 */
using UnityEngine;
using System.Collections.Generic;

public class AliveModeWaveManager : MonoBehaviour {
    [System.Serializable]
    public class SpawnGroup
    {
        public List<GameObject> m_Group;
    }

    public int m_Wave;
    public float m_AdditionalTime;

	[HideInInspector]
	public static bool isMulitMode = false;
	
    /// <summary>
    /// Index of the next stage to spawn; after SpawnEnemy increments it, it is the 1-based number
    /// of the stage just spawned.
    /// </summary>
    private int m_CurrentStage;

	public List< SpawnGroup > m_Group = new List<SpawnGroup>();

	// Before start all process
	private void Awake()
	{
		if(m_Group == null) return;
				
		for(int i = 0; i < m_Group.Count; i++)
		{
			for(int j = 0; j < m_Group[ i ].m_Group.Count; j++ )
			{
				m_Group[ i ].m_Group[ j ].SetActive(false);
			}
		}
	}
	
    // Use this for initialization
    void Start () {
        m_CurrentStage = 0;

        // The cast drops any fraction, so 12.7 extra seconds adds 12.
        AliveModeTimer._instance.TimeDelta((int)m_AdditionalTime);

		if(m_Group != null)
		{
			for(int i = 0; i < m_Group.Count; i++)
			{
				for(int j = 0; j < m_Group[ i ].m_Group.Count; j++ )
				{
					// Each spawner is active only for its PreLoad call, then hidden again until
					// its stage comes up.
					m_Group[ i ].m_Group[ j ].SetActive(true);
					m_Group[ i ].m_Group[ j ].gameObject.GetComponent<SpawnTypeGroup>().PreLoad();

					m_Group[ i ].m_Group[ j ].SetActive(false);
				}
			}
		}
		
		SpawnEnemy();
    }

    void OnEnable()
    {
        GMessenger.AddListener("NextStageStart", SpawnEnemy);

		//hide SurvivalModeEffect
		if(SettingsDataHandler.Instance.HideDamageEffect())
			return;


		// Reached only when the damage-effect setting is off; every active object tagged
		// BackgroundParticle is then switched off.
		GameObject[] obj = GameObject.FindGameObjectsWithTag("BackgroundParticle");
		if(obj != null)
		{
			for(int i=0; i<obj.Length; i++)
			{
				obj[i].SetActive(false);
			}
		}    
	}

    void OnDisable()
    {
        GMessenger.RemoveListener("NextStageStart", SpawnEnemy);
    }


	private void OnDestroy()
	{
		for(int i = 0; i < m_Group.Count; i++)
		{
			m_Group[ i ].m_Group.Clear();
		}
		m_Group.Clear();
	}

    void SpawnEnemy()
    {
        int m_Count = 0;
        
        // With three groups, calls one to three spawn indexes 0 to 2 and broadcast stages 1 to 3;
        // the fourth call ends in victory.
        if( m_CurrentStage >= m_Group.Count )
        {
            AliveModeManager.m_Instance.HeroVictoryState();
            gameObject.SetActive( false );
            return;
        }

		// Disable the previous Object
		if(m_CurrentStage > 0)
		{
			for(int i = 0, max = m_Group[ m_CurrentStage - 1 ].m_Group.Count; i < max; i++)
			{
				m_Group[ m_CurrentStage - 1 ].m_Group[ i ].SetActive( false );
			}
		}
		
        for( int i = 0, max = m_Group[m_CurrentStage].m_Group.Count; i < max; i++ )
        {
            // Null spawners are skipped and add nothing to the count.
            if (m_Group[m_CurrentStage] != null && m_Group[m_CurrentStage].m_Group[i] != null)
            {
                m_Group[m_CurrentStage].m_Group[i].SetActive(true );

                // The count is the total number of spawn entries across this stage's spawners.
                m_Count += m_Group[m_CurrentStage].m_Group[i].GetComponent<SpawnTypeGroup>().m_SpawnInfo.Length;
            }
        }

        m_CurrentStage++;
        AliveModeTimer._instance.TimeStart(); 
        GMessenger<int, int, int>.Broadcast("AliveModeEnemyCount", m_Count, m_Wave, m_CurrentStage);

		// First-stage-only setup: stand the hero, fade out the loading screen, and reset collision
		// ignores before the live slugs are added back.
		if(m_CurrentStage == 1)
		{
			AliveModeManager.m_Instance.HeroStand();
			SurvivalModeMapLoading.m_Instance.OnStartFadeOut();
			IgnoreGameObjectManger.Instance.Reset();			
			
			if(AliveModeManager.m_Instance.Slug != null && AliveModeManager.m_Instance.Slug.IsDead == false)
			{
				 IgnoreGameObjectManger.Instance.IgnoreFloorCollisions(AliveModeManager.m_Instance.Slug);	
			}

			if(AliveModeManager.m_Instance.isMultiMode && CharacterManager.Instance.SlugList.Count > 0)
			{
				for(int i=0; i<CharacterManager.Instance.SlugList.Count; i++) 
				{
					if(CharacterManager.Instance.SlugList[i] == null) continue;
					IgnoreGameObjectManger.Instance.IgnoreFloorCollisions(CharacterManager.Instance.SlugList[i]);	
				}
			}
		}
	}
}
