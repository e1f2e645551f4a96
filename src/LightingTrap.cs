/*
 * A lightning trap that cycles on its own while enabled. An on phase turns on its trigger collider
 * and the S5_01_Lighting effect for AttackDurationTime seconds. An off phase then hides both for
 * AttackInterval seconds, and the two phases keep alternating. Start replaces both times with the
 * trap data's values, and disabling the object calls DeActiveTrap, which stops the cycle and the
 * effect.
 */
using UnityEngine;
using System.Collections;

public class LightingTrap : GObjectTrap
{
    // if you want to spawn trap, this numbers is time.
    public float AttackInterval = 4.0f;
    // This is attacking duration time.
    public float AttackDurationTime = 5.0f;
    public bool EnableTrap;

    private GameObject m_trapEffectRoot;

    void Awake()
    {
        m_trapCollider = GetComponent<BoxCollider>();
        // Made a trigger so entering colliders reach the base OnTriggerEnter.
        m_trapCollider.isTrigger = true;
        m_trapEffectRoot = transform.Find("S5_01_Lighting").gameObject;
    }

    public override void Start()
    {
        StopAllCoroutines();
        base.Start();
        AttackInterval = TrapData.IntervalTime;
        AttackDurationTime = TrapData.AttackDuration;
        // OnEnable has already called ActiveTrap; its cycle was stopped above so only one runs.
        ActiveTrap();
    }

    public override void OnEnable(){
        ActiveTrap();
    }

    public override void OnDisable(){
        DeActiveTrap();
    }

    public override void ActiveTrap()
    {
        base.ActiveTrap();
        EnableTrap = true;
        StartCoroutine(ActiveLightingTrap(true));
    }

    public override void DeActiveTrap()
    {
        base.DeActiveTrap();
        EnableTrap = false;
        StopAllCoroutines();
        StopParticleEffect(m_trapEffectRoot);
    }

    /// <summary>
    /// Each phase starts the next as a new coroutine instead of looping, so StopAllCoroutines ends
    /// the cycle. With interval 4 and duration 5, the trap is live 5 s of every 9.
    /// </summary>
    private IEnumerator ActiveLightingTrap(bool isActive)
    {
        if (EnableTrap)
        {
            if (!isActive)
            {
                m_trapCollider.enabled = isActive;
                m_trapEffectRoot.SetActive(isActive);
                // The status is set directly here, so the activation events fire only from
                // ActiveTrap and DeActiveTrap, not on each phase change.
                m_trapStatus = TrapStatus.WAIT_FOR_ACTIVE;
                yield return new WaitForSeconds(AttackInterval);
                StartCoroutine(ActiveLightingTrap(true));
            }
            else
            {
                m_trapCollider.enabled = isActive;
                m_trapEffectRoot.SetActive(isActive);
                PlayParticleEffect(m_trapEffectRoot);
                m_trapStatus = TrapStatus.ACTIVING;
                yield return new WaitForSeconds(AttackDurationTime);
                StartCoroutine(ActiveLightingTrap(false));
            }
        }
        else
        {
            StopAllCoroutines();
            StopParticleEffect(m_trapEffectRoot);
        }
    }

    private void PlayParticleEffect(GameObject effectRoot)
    {
        // Activates the root first, since particle systems on an inactive object do not play.
        effectRoot.SetActive(true);
        ParticleSystem[] particles = effectRoot.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particles.Length; i++)
        {
            if (!particles[i].isPlaying)
            {
                particles[i].Play();
            }
        }
    }

    private void StopParticleEffect(GameObject effectRoot)
    {
        ParticleSystem[] particles = effectRoot.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particles.Length; i++)
        {
            if (!particles[i].isPlaying)
            {
                particles[i].Stop();
            }
        }
        effectRoot.SetActive(false);
    }
}
