/*
 * Shows a blind overlay for a skill. Init finds or creates a blind effect object under the
 * directing point, finds or adds a GRenderQueueSetter on the root, and leaves the effect hidden.
 * When the component is enabled, DoOn calls ShowBlind, which switches the setter on and activates
 * the effect and the serialized blind object. A coroutine then waits BlindTime seconds and calls
 * Off, and DoOff reverses those steps. Init has to run first, because ShowBlind and DoOff do
 * nothing while _objectRenderQueue is null.
 */
using UnityEngine;
using System.Collections;

public class DirectingBlind : SkillDirecting
{
    /// <summary>
    /// Seconds the blind stays shown before Off, measured in scaled game time.
    /// </summary>
    [SerializeField]
    public float BlindTime = 1.0f;

    /// <summary>
    /// This class never reads it; the subclasses use it as the fade duration of their color tweens.
    /// </summary>
    [SerializeField]
    public float FadeOutTime = 0.5f;

    [SerializeField]
    protected GameObject _blindObject = null;
    protected GameObject _blindEffect = null;

    GRenderQueueSetter _objectRenderQueue;

    string blindEffectPrefabName = "FX_Skill_StartEffect";
    /// <summary>
    /// A null or empty value resets the name to the default. The name is used to match an existing
    /// effect and to generate a new one.
    /// </summary>
    public string BlindEffectPrefabName
    {
        get
        {
            return blindEffectPrefabName;
        }
        set
        {
            if (!string.IsNullOrEmpty(value))
            {
                blindEffectPrefabName = value;
            }
            else
            {
                blindEffectPrefabName = "FX_Skill_StartEffect";
            }
        }
    }

    void OnEnable()
    {
        DoOn();
    }

    public override void Init(GameObject rootGo)
    {
        base.Init(rootGo);

        // The effect lookup runs only when the root has a directing point; otherwise _blindEffect
        // keeps whatever it held before.
        if (_directingPoint != null)
        {
            _blindEffect = null;
            // The first pass matches by ID, and the true argument makes it include inactive
            // children.
            SkillBlindEffect[] childrenBlindEffect = rootGo.GetComponentsInChildren<SkillBlindEffect>(true);
            foreach (SkillBlindEffect blindEffect in childrenBlindEffect)
            {
                if (blindEffect != null && blindEffect.ID == ID)
                {
                    _blindEffect = blindEffect.gameObject;
                    break;
                }
            }

            //将_blindEffect改为取自于 StartSkillEffect 组件里面的Effect队列
            StartSkillEffect startSkillEffect = rootGo.GetComponentInChildren<StartSkillEffect>();
            // A name match in the StartSkillEffect list replaces the object found by ID. The ID
            // match is kept only when no entry in that list has the prefab name.
            if( startSkillEffect != null && startSkillEffect.Effect != null)
            {
                foreach( GameObject effect in startSkillEffect.Effect)
                {
                    if( effect.name == BlindEffectPrefabName)
                    {
                        _blindEffect = effect;
                        break;
                    }
                }
            }

            // When neither lookup finds an effect, one is generated. It gets a SkillBlindEffect
            // with this ID and the prefab name, so a later Init finds it by either lookup. It is
            // placed at the directing point's origin and added to the StartSkillEffect list.
            if (_blindEffect == null)
            {
                _blindEffect = MSObjectGenerator.Instance.GenerateEffect(BlindEffectPrefabName);
                if (_blindEffect != null)
                {
                    SkillBlindEffect blindEffect = GComponentUtil.AddComponentIfNotContain<SkillBlindEffect>(_blindEffect);
                    blindEffect.ID = ID;

                    _blindEffect.name = BlindEffectPrefabName;
                    _blindEffect.transform.parent = _directingPoint.transform;
                    _blindEffect.transform.localPosition = Vector3.zero;
                    if ( _blindEffect.GetComponent<ParticaleAnimator>() == null)
                        _blindEffect.AddComponent<ParticaleAnimator>();
                    if ( startSkillEffect != null)
                        startSkillEffect.Effect.Add(_blindEffect);
                }
            }
        }

        // The effect stays active only while the render queue setter is found and reset; it is
        // hidden again afterwards until ShowBlind.
        if (_blindEffect != null) _blindEffect.SetActive(true);

        // When no setter exists in the root hierarchy, one is added to the root object itself.
        _objectRenderQueue = _rootObject.GetComponentInChildren<GRenderQueueSetter>();

        if (_objectRenderQueue == null)
        {
            _objectRenderQueue = _rootObject.AddComponent<GRenderQueueSetter>();
        }

        if (_objectRenderQueue != null)
        {
            _objectRenderQueue.ResetRenderQueueObject();
        }

        if (_blindEffect != null) _blindEffect.SetActive(false);
    }

    protected IEnumerator DelayOff(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        Off();
    }

    /// <summary>
    /// With no render queue setter nothing is shown, not even the blind object.
    /// </summary>
    protected void ShowBlind()
    {
        if (_objectRenderQueue == null)
        {
            return;
        }

        _objectRenderQueue.On();

        if (_blindEffect != null) _blindEffect.SetActive(true);
        if (_blindObject != null) _blindObject.SetActive(true);
    }

    protected override void DoOn()
    {
        ShowBlind();
        StartCoroutine(DelayOff(BlindTime));
    }

    /// <summary>
    /// Mirrors ShowBlind; it returns early under the same null condition.
    /// </summary>
    protected override void DoOff()
    {
        if (_objectRenderQueue == null)
        {
            return;
        }
        _objectRenderQueue.Off();

        if (_blindEffect != null) _blindEffect.SetActive(false);
        if (_blindObject != null) _blindObject.SetActive(false);
    }
}
