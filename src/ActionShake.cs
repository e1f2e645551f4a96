/*
 * Shakes the owner's Spine skeletons along x with HOTween tweeners, or its particle systems when
 * it has no skeletons. Awake builds one TweenParms that every target reuses.
 * Broadcast_InitializeAfterDataLoad fills the target list, so it must run before Shake. Tweeners
 * are not auto-killed: each one pauses when a step completes, and IsComplete counts paused
 * tweeners as done, so Shake can start again. Stop puts each target back at the local position
 * saved when its shake began.
 */
using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// 震动动作
/// </summary>
public class ActionShake : MSComponent
{
    [SerializeField] private float m_time = 0.2f;
    [SerializeField] private float m_rangeX = 10f;

    TweenParms m_shakeTweenParam;
    Target[] m_targets;

    /// <summary>
    /// Only the first target's tweener is checked, so this is false before any shake, after Stop,
    /// and once that tweener has paused.
    /// </summary>
    public bool IsShaking
    {
        get { return m_targets != null && m_targets.Length > 0 && m_targets[0].shakeTweener != null &&
            !m_targets[0].shakeTweener.isPaused;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // Owner is dereferenced inside this call, so it must be available as soon as base.Awake
        // returns.
        CreateDefaultShake();
    }
    void Broadcast_InitializeAfterDataLoad()
    {
        SetUpTargets();
    }

    private void SetUpTargets()
    {
        if (Owner == null)
            return;
        SkeletonAnimation[] skeletons = Owner.GetComponentsInChildren<SkeletonAnimation>();
        if (skeletons != null && skeletons.Length > 0)
        {
            m_targets = new Target[skeletons.Length];
            // Target is a struct, so writing through the array index stores into the element
            // itself; a write to a copied local would be lost.
            for (int i = 0; i < m_targets.Length; ++i)
                m_targets[i].trans = skeletons[i].gameObject.transform;
        }
        else
        {
            // GetComponentsInChildren returns an empty array when nothing matches, so m_targets
            // can end up with zero entries.
            ParticleSystem[] particles = Owner.GetComponentsInChildren<ParticleSystem>();
            if (particles != null)
            {
                m_targets = new Target[particles.Length];
                for (int i = 0; i < m_targets.Length; ++i)
                    m_targets[i].trans = particles[i].transform;
            }
        }
    }
    // temp function
    private void CreateDefaultShake()
    {
        m_shakeTweenParam = new TweenParms();
        var v = Owner.CachedTrans.position;
        v.x += m_rangeX;
        m_shakeTweenParam.Prop("position", v).AutoKill(false);
        m_shakeTweenParam.OnStepComplete(OnFinishShake);
    }
    
    private void OnFinishShake()
    {
        // Pausing keeps each tweener alive, so IsComplete treats it as finished and Stop or the
        // next Shake can still kill it.
        Pause();
    }
    public void Shake()
    {
        if (!IsComplete())
            return;

        if (m_targets != null)
        {
            for (int i = 0; i < m_targets.Length; ++i)
            {
                var v = m_targets[i].trans.position;
                // The target is the current world x plus m_rangeX; for example, 100 becomes 110
                // with the default of 10.
                v.x += m_rangeX;

                m_shakeTweenParam.Prop("position", v);
                // The position is saved so Stop can put the target back where this shake started.
                m_targets[i].originLocalPosition = m_targets[i].trans.localPosition;
                if (m_targets[i].shakeTweener != null)
                    m_targets[i].shakeTweener.Kill();
                m_targets[i].shakeTweener = HOTween.Shake(m_targets[i].trans, m_time, m_shakeTweenParam, 0.1f, 0.12f);
            }
        }
    }

    private void Pause()
    {
        if(m_targets != null)
        {
            for (int i = 0; i < m_targets.Length; ++i)
                m_targets[i].shakeTweener.Pause();
        }
    }

    public void Stop()
    {
        if (m_targets != null)
        {
            for (int i = 0; i < m_targets.Length; ++i)
            {
                if (m_targets[i].shakeTweener != null)
                {
                    m_targets[i].trans.localPosition = m_targets[i].originLocalPosition;
                    m_targets[i].shakeTweener.Kill();
                    m_targets[i].shakeTweener = null;
                }
            }
        }
    }

    /// <summary>
    /// Returns true when there are no targets or when every tweener is null, complete or paused.
    /// </summary>
    public bool IsComplete()
    {
        if (m_targets != null)
        {
            for (int i = 0; i < m_targets.Length; ++i)
            {
                if (m_targets[i].shakeTweener != null &&
                    !m_targets[i].shakeTweener.isComplete && !m_targets[i].shakeTweener.isPaused)
                {
                    return false;
                }
            }
        }
        return true;
    }

    struct Target
    {
        public Transform trans;
        public Tweener shakeTweener;
        public Vector3 originLocalPosition;
    }
}
