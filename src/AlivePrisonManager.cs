/*
 * Grants a reward each time a prisoner release message arrives, chosen by the reward name carried
 * in the NPC info. "Random" picks one of the five with equal odds, and an unrecognised name grants
 * nothing. Full HP and twenty extra seconds on the shared timer act at once. Immunity and the
 * attack boost are announced by broadcast to hero and slug, and double points are kept on
 * ScoreManager by a coroutine; all three last twenty seconds. Particle effects owned here are
 * parented under the characters' Center objects and stopped by "EndBuff" messages, while one-off
 * effects are downloaded and spawned on the hero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AlivePrisonManager : MonoBehaviour {

	#region Buff parts
	/// <summary>
	/// Set by ReleasePrisoner before any reward runs, so ShowBuffEffect attaches to the hero found
	/// at release time; the old value is kept when no hero is found.
	/// </summary>
	Transform m_HeroTransform;
	public ParticlePlayer m_HeroImmuneEffect;
	public ParticlePlayer m_SlugImmuneEffect;
	public ParticlePlayer m_HeroPowerUpEffect;
	public ParticlePlayer m_slugPowerUpEffect;
	public ParticlePlayer m_DoublePointEffect;
	#endregion

	/// <summary>
	/// Listeners are paired with OnDisable, so a disabled manager gets no releases or buff endings.
	/// </summary>
	void OnEnable()
    {
        GMessenger<MSNPCInfo>.AddListener("AliveReleasePrisoner", ReleasePrisoner);
		GMessenger<bool, int>.AddListener("EndBuff",OnEndBuff);
    }

	void OnDisable()
    {
        GMessenger<MSNPCInfo>.RemoveListener("AliveReleasePrisoner", ReleasePrisoner);
		GMessenger<bool, int>.RemoveListener("EndBuff",OnEndBuff);
	}

	#region Find Hero
	void ReleasePrisoner( MSNPCInfo _info)
	{
		#region find Hero
		GameObject hero = GameObject.FindWithTag("Hero");
		if( hero != null )
		{
			m_HeroTransform = hero.transform;
		}
		#endregion
		
		switch(_info.Reward)
		{
		    case "Random":
			    // The integer overload excludes the upper bound, so rand is 0 to 4, one value per
			    // reward case.
			    int rand = Random.Range(0,5);
                switch (rand)
			    {
			        case 0:
				    Reward_FullHP(_info);
				    break;
			    case 1:
				    Reward_DefenseUp(_info);
				    break;
			    case 2:
				    Reward_PowerUp(_info);
				    break;
			    case 3:
				    Reward_DoublePoint(_info);
				    break;
			    case 4:
				    Reward_AddTime(_info);
				    break;
			    }			
			    break;
		    case "FullHP":
                Reward_FullHP(_info);
                break;
		    case "DefenseUp":
                Reward_DefenseUp(_info);
                break;
		    case "PowerUp":
                Reward_PowerUp(_info);
                break;
		    case "DoublePoint":
                Reward_DoublePoint(_info);
                break;
		    case "AddTime":
                Reward_AddTime(_info);
                break;
		}
	}
    #endregion
	
	#region Reward 
    void Reward_FullHP( MSNPCInfo _info )
    {
        GameObject hero = GameObject.FindWithTag("Hero");
        if (hero != null)
        {
            MSGameObjectData data = hero.GetComponent<MSGameObjectData>();
            if (data != null)
            {
                // Restores HP outright; the icon broadcast below passes 0 as the duration, as
                // instant rewards do.
                data.HP = data.MaxHP;

				ShowBuffEffect("Buff_Full_HP");
				DarkTonic.MasterAudio.MasterAudio.PlaySound("skill_surv_heal");		

                GMessenger<float, string>.Broadcast("BuffIcon", 0, "FullHP");
            }
        }
    }

    void Reward_DefenseUp(MSNPCInfo _info)
    {
        // 20초간 무적 - 적 공격 100% 무시.
        GMessenger<float, string, EObjectTags>.Broadcast("Immune", 20, "Buff_DefenseUp", EObjectTags.Hero | EObjectTags.Slug);

        GameObject hero = GameObject.FindWithTag("Hero");
        if (hero != null)
        {
            // Each effect is re-parented under the character's Center and zeroed so it follows
            // that character for the buff's duration.
            m_HeroImmuneEffect.gameObject.SetActive(true);
            m_HeroImmuneEffect.transform.parent = hero.GetComponent<MSGameObject>().Center.transform;
            m_HeroImmuneEffect.transform.localPosition = Vector3.zero;
            m_HeroImmuneEffect.Play();
        }

        GameObject slug = GameObject.FindWithTag("Slug");
        if (slug != null)
        {
            m_SlugImmuneEffect.gameObject.SetActive(true);
            m_SlugImmuneEffect.transform.parent = slug.GetComponent<MSGameObject>().Center.transform;
            m_SlugImmuneEffect.transform.localPosition = Vector3.zero;
            m_SlugImmuneEffect.Play();
        }

		DarkTonic.MasterAudio.MasterAudio.PlaySound("skill_surv_shield");		

        GMessenger<float,string>.Broadcast("BuffIcon", 20, "Immune");
    }

    void Reward_PowerUp(MSNPCInfo _info)
    {
        // Broadcasts a factor of 2 for 20 seconds to hero and slug; listeners apply it.
        GMessenger<int, float, string, EObjectTags>.Broadcast("AliveModePowerUp", 2, 20f, "Buff_PowerUp", EObjectTags.Hero | EObjectTags.Slug);

        // 캐릭터들 이펙트..
        GameObject hero = GameObject.FindWithTag("Hero");
        if (hero != null)
        {
            m_HeroPowerUpEffect.gameObject.SetActive(true);
            m_HeroPowerUpEffect.transform.parent = hero.GetComponent<MSGameObject>().Center.transform;
            m_HeroPowerUpEffect.transform.localPosition = Vector3.zero;
            m_HeroPowerUpEffect.Play();
        }

        GameObject slug = GameObject.FindWithTag("Slug");
        if (slug != null)
        {
            m_slugPowerUpEffect.gameObject.SetActive(true);
            m_slugPowerUpEffect.transform.parent = slug.GetComponent<MSGameObject>().Center.transform;
            m_slugPowerUpEffect.transform.localPosition = Vector3.zero;
            m_slugPowerUpEffect.Play();
        }

		DarkTonic.MasterAudio.MasterAudio.PlaySound("skill_surv_powerup");		

        GMessenger<float,string>.Broadcast("BuffIcon", 20, "AliveModePowerUp");
    }

    void Reward_DoublePoint(MSNPCInfo _info)
    {
        // A second double-point reward stops the running coroutine first, or that coroutine would
        // reset points to 1 at its own twenty-second mark. Picked at 0 and 15 seconds, points stay
        // doubled until 35, not 20. Stopping by name works because the coroutine is started by
        // name.
        if (ScoreManager.m_Instance.m_DoublePoint == 2)
            StopCoroutine("DoublePoint");
        
		DarkTonic.MasterAudio.MasterAudio.PlaySound("skill_surv_double");

		GMessenger<float, string>.Broadcast("BuffIcon", 20, "DoublePoint");

        StartCoroutine( "DoublePoint" );
        GameObject hero = GameObject.FindWithTag("Hero");
        if (hero != null)
        {
            m_DoublePointEffect.gameObject.SetActive(true);
            m_DoublePointEffect.transform.parent = hero.GetComponent<MSGameObject>().Center.transform;
            m_DoublePointEffect.transform.localPosition = Vector3.zero;
            m_DoublePointEffect.Play();
        }
        
    }

    void Reward_AddTime(MSNPCInfo _info)
    {
        // Goes through TimeDelta, so the added time obeys its cap and shows the green +20 popup.
        AliveModeTimer._instance.TimeDelta(20);

        ShowBuffEffect("Buff_Add_Time");
		
		DarkTonic.MasterAudio.MasterAudio.PlaySound("skill_surv_addtime");		

        GMessenger<float,string>.Broadcast("BuffIcon", 0, "AddTime");
    }
	
#endregion
	
	
    /// <summary>
    /// The score multiplier is 2 for twenty seconds and then 1; the effect is stopped and hidden
    /// only if it is still playing.
    /// </summary>
    IEnumerator DoublePoint()
    {
        ScoreManager.m_Instance.m_DoublePoint = 2;
        yield return new WaitForSeconds(20);
        ScoreManager.m_Instance.m_DoublePoint = 1;

        if (m_DoublePointEffect.IsPlaying)
        {
            m_DoublePointEffect.Stop();
            m_DoublePointEffect.gameObject.SetActive(false);
        }
    }

    public void ShowBuffEffect( string name )
	{
		// The effect is spawned only after the asset download finishes, at the hero's origin, and
		// the asset is unloaded only when spawning succeeded.
		StartCoroutine(AssetManager.Instance.Down("Effects/" + name, (object u) =>
		{
		    GameObject objEff = MSObjectGenerator.Instance.GenerateEffect(name);
			if(objEff != null)
			{
				objEff.transform.parent = m_HeroTransform;
				objEff.transform.localPosition = Vector3.zero;
				Resource.UnloadAsset("Effects/" + name, false);
			}                    
		},null));
	}
	
	/// <summary>
	/// Index 1 matches the attack boost and 3 immunity; index 2 does nothing here because the
	/// DoublePoint coroutine ends its own effect. With all set, hero and slug effects stop if
	/// playing; otherwise only the slug's effect is stopped.
	/// </summary>
	void OnEndBuff(bool all, int index)
	{
		switch(index)
		{
			case 1:// Attack++
				if(all)
				{
					if(m_HeroPowerUpEffect.IsPlaying)
	                {
	                    m_HeroPowerUpEffect.Stop();
	                    m_HeroPowerUpEffect.gameObject.SetActive(false);
	                }

	                if (m_slugPowerUpEffect.IsPlaying)
	                {
	                    m_slugPowerUpEffect.Stop();
	                    m_slugPowerUpEffect.gameObject.SetActive(false);
	                }
				}
				else
				{
					if(m_slugPowerUpEffect != null)
					{
						m_slugPowerUpEffect.Stop();
	                    m_slugPowerUpEffect.gameObject.SetActive(false);
					}
				}
				break;
			case 2:// Double Point
				
				break;
			case 3: // Immune
				if(all)
				{
					if(m_HeroImmuneEffect.IsPlaying)
	                {
	                    m_HeroImmuneEffect.Stop();
	                    m_HeroImmuneEffect.gameObject.SetActive(false);
	                }

	                if (m_SlugImmuneEffect.IsPlaying)
	                {
	                    m_SlugImmuneEffect.Stop();
	                    m_SlugImmuneEffect.gameObject.SetActive(false);
	                }
				}
				else
				{
					if(m_SlugImmuneEffect != null)
					{
						m_SlugImmuneEffect.Stop();
	                    m_SlugImmuneEffect.gameObject.SetActive(false);
					}	
				}
				break;
		}		
	}
	
}
