/*
 * Drives a Spine-animated battlefield turret through a fixed animation chain and ties its weapon
 * and particle effects to animation events. Init plays the init animation. Completion callbacks
 * then advance init to ready, and ready to shot, enabling fire at that step. During shot, events
 * whose name contains "Event_Shot" fire the weapon, and "Event_Effect" events spawn the current
 * animation's effect. Death and TimeOut stop firing and play their own animation, and the turret
 * despawns when that animation completes, or at once if it has no name.
 */
using UnityEngine;
using System.Collections;
using Spine;

/// <summary>
/// 战场技能攻击动画控制器（如激光机枪）
/// </summary>
public class MSSkillTurretController : MSSkillControllerBase
{
    /// <summary>
    /// 骨骼动画组件
    /// </summary>
    SkeletonAnimation m_skeletonAni;
    /// <summary>
    /// 销毁实例脚本
    /// </summary>
    GObjectDespawner _despawner;
    /// <summary>
    /// 子弹发射器
    /// </summary>
    MSWeapon m_weapon;
    /// <summary>
    /// 当前动画类型
    /// </summary>
    AniInfo m_curAniInfo;
    /// <summary>
    /// 动画实例类
    /// </summary>
    [System.Serializable]
    public class AniInfo 
    {
        public bool IsLoop;
        public string aniName;
        public string effectsName;
        /// <summary>
        /// Caps the number of effect spawns per enable; -1 means unlimited.
        /// </summary>
        public int effectMaxNum;
        /// <summary>
        /// Holds only the most recently spawned effect, because each new spawn overwrites the
        /// reference.
        /// </summary>
        [HideInInspector]
        public GameObject effectsObject;
        /// <summary>
        /// Counts spawn attempts since the last OnEnable, which resets it.
        /// </summary>
        [HideInInspector]
        public int effectCurNum;
        /// <summary>
        /// This offset is added in world space and is not rotated with the turret.
        /// </summary>
        public Vector3 offsetPos = Vector3.zero;
    }
    /// <summary>
    /// 初始化动画
    /// </summary>
    public AniInfo m_initAniInfo;
    /// <summary>
    /// 准备动画
    /// </summary>
    public AniInfo m_readAniInfo;
    /// <summary>
    /// 进行动画
    /// </summary>
    public AniInfo m_shotAniInfo;
    /// <summary>
    /// 死亡动画
    /// </summary>
    public AniInfo m_deathAniInfo;
    /// <summary>
    /// 超时动画
    /// </summary>
    public AniInfo m_timeOutAniInfo;
    /// <summary>
    /// 动画数组
    /// </summary>
    AniInfo[] m_allAniInfo = new AniInfo[5];

    #region Function

    void Awake()
    {
        m_skeletonAni = GetComponentInChildren<SkeletonAnimation>();
        _despawner = GetComponent<GObjectDespawner>();
        // The array holds the same AniInfo objects as the fields, so counters and effect
        // references changed through the array are seen through the fields too.
        m_allAniInfo[0] = m_initAniInfo;
        m_allAniInfo[1] = m_readAniInfo;
        m_allAniInfo[2] = m_shotAniInfo;
        m_allAniInfo[3] = m_deathAniInfo;
        m_allAniInfo[4] = m_timeOutAniInfo;
    }

    void OnEnable()
    {
        if (m_skeletonAni == null)
        {
            m_skeletonAni = GetComponentInChildren<SkeletonAnimation>();
        }
        if (_despawner == null)
        {
            _despawner = GetComponent<GObjectDespawner>();
        }
        if (m_skeletonAni != null && m_skeletonAni.state != null)
        {
            // The handlers are added here and removed in OnDisable, so each enable leaves exactly
            // one subscription per handler.
            m_skeletonAni.state.Complete += OnComplete;
            m_skeletonAni.state.Event += OnEvent;
        }
        for (int i = 0; i < m_allAniInfo.Length; i++)
        {
            m_allAniInfo[i].effectCurNum = 0;
        }
    }

    void OnDisable()
    {
        if (m_skeletonAni != null)
        {
            m_skeletonAni.state.Complete -= OnComplete;
            m_skeletonAni.state.Event -= OnEvent;
        }
        for (int i = 0; i < m_allAniInfo.Length; i++)
        {
            // The timeout effect is not despawned here and keeps its reference. Every other live
            // effect is despawned and its reference cleared.
            if (m_allAniInfo[i].effectsObject != null && m_allAniInfo[i] != m_timeOutAniInfo)
            {
                m_allAniInfo[i].effectsObject.GetComponent<GObjectDespawner>().Despawn();
                m_allAniInfo[i].effectsObject = null;
            }
        }
    }

    /// <summary>
    /// 战场机枪初始化函数
    /// </summary>
    public override void Init()
    {
        m_weapon = GetComponentInChildren<MSWeapon>();
        // The weapon may not exist yet as a child. FindWeapon polls at the end of each frame until
        // one appears, and firing calls are skipped until then.
        StartCoroutine(FindWeapon());
        // This starts the chain; OnComplete moves on from the init animation to the next one.
        PlayAni(m_initAniInfo);
    }

    /// <summary>
    /// 战场机枪死亡函数
    /// </summary>
    public override void Death()
    {
        // Without a death animation nothing would complete to trigger the despawn in OnComplete,
        // so the turret despawns at once.
        if (string.IsNullOrEmpty(m_deathAniInfo.aniName))
        {
            _despawner.Despawn();
            return;
        }
        PlayAni(m_deathAniInfo);
        if (m_weapon != null)
            m_weapon.DisableFire();
    }

    /// <summary>
    /// 战场机枪超时函数
    /// </summary>
    public override void TimeOut()
    {
        // Works the same way as Death, but with the timeout animation.
        if (string.IsNullOrEmpty(m_timeOutAniInfo.aniName))
        {
            _despawner.Despawn();
            return;
        }
        PlayAni(m_timeOutAniInfo);
        if (m_weapon != null)
            m_weapon.DisableFire();
    }

    /// <summary>
    /// 切换战场机枪动画
    /// </summary>
    /// <param name="_aniInfo"></param>
    public void PlayAni(AniInfo _aniInfo)
    {
        // Unnamed animations are ignored, so the current state and effects stay as they are.
        if (m_skeletonAni == null || string.IsNullOrEmpty(_aniInfo.aniName)) return;
        // Leaving shot, even to replay shot, despawns the tracked shot effect.
        if (m_curAniInfo == m_shotAniInfo && m_shotAniInfo.effectsObject != null)
        {
            m_shotAniInfo.effectsObject.GetComponent<GObjectDespawner>().Despawn();
            m_shotAniInfo.effectsObject = null;
        }
        m_curAniInfo = _aniInfo;
        // Plays on track 0, replacing whatever animation is running there.
        m_skeletonAni.state.SetAnimation(0, _aniInfo.aniName, _aniInfo.IsLoop);
    }

    /// <summary>
    /// 动画局部回调函数
    /// </summary>
    protected virtual void OnComplete(object _sender, CompleteArgs _args)
    {
        // The sender's string is compared with the animation names. Death and timeout are checked
        // first, so if they share a name with init or ready, the despawn wins. Completion of the
        // shot animation matches no branch and changes nothing.
        if (_sender.ToString() == m_timeOutAniInfo.aniName || _sender.ToString() == m_deathAniInfo.aniName)
        {
            _despawner.Despawn();
            return;
        }
        if (_sender.ToString() == m_initAniInfo.aniName)
        {
            PlayAni(m_readAniInfo);
            return;
        }
        if (_sender.ToString() == m_readAniInfo.aniName)
        {
            // Fire is enabled only when ready completes, just before shot starts.
            if (m_weapon != null)
                m_weapon.EnableFire();
            PlayAni(m_shotAniInfo);
            return;
        }
    }

    /// <summary>
    /// 动画事件回调函数
    /// </summary>
    protected virtual void OnEvent(object _sender, EventTriggeredArgs _args)
    {
        if (m_skeletonAni != null && m_weapon != null && _sender.ToString() == m_shotAniInfo.aniName && _args.Event.Data.Name.Contains("Event_Shot"))
        {
            // rotation.y is a quaternion component, which is exactly 1 only for a 180° turn about
            // Y. The quaternion (0,1,0,0) gives Left, and any other value, such as the unrotated
            // (0,0,0,1), gives Right.
            MSDirection dirction = transform.rotation.y == 1f ? MSDirection.Left : MSDirection.Right;
            m_weapon.Fire(dirction);
        }
        // Effects follow whichever animation is current, not just shot.
        if (m_curAniInfo.aniName == _sender.ToString() && _args.Event.Data.Name.Contains("Event_Effect"))
            PlayEffects(m_curAniInfo);
    }

    public IEnumerator FindWeapon()
    {
        while (m_weapon == null)
        {
            yield return new WaitForEndOfFrame();
            m_weapon = GetComponentInChildren<MSWeapon>();
        }
    }

    private void PlayEffects(AniInfo _aniInfo)
    {
        // With effectMaxNum 2, the first two events pass and the third returns here. The counter
        // rises even when effectsName is empty.
        if (_aniInfo.effectMaxNum != -1 && _aniInfo.effectCurNum >= _aniInfo.effectMaxNum) return;
        _aniInfo.effectCurNum++;
        if (!string.IsNullOrEmpty(_aniInfo.effectsName))
        {
            // The effect is spawned and placed only in the download callback, so the turret's
            // position and rotation are read at that time.
            GCoroutine.GetInstance.StartCoroutine(AssetManager.Instance.Down("Effects/" + _aniInfo.effectsName, 
                (u) => 
                {
                    _aniInfo.effectsObject = MSObjectGenerator.Instance.GenerateEffect(_aniInfo.effectsName);//生成粒子
                    if (_aniInfo.effectsObject != null)
                    {
                        Vector3 pos = gameObject.transform.position;
                        pos += _aniInfo.offsetPos;
                        _aniInfo.effectsObject.transform.localRotation = gameObject.transform.localRotation;
                        _aniInfo.effectsObject.transform.position = pos;
                        Resource.UnloadAsset("Effects/" + _aniInfo.effectsName, false);
                    }
                }, null));
        }
    }

    #endregion
}
