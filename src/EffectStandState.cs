/*
 * Loops the stand animation and, while the owner is alive, spawns the effect named by the parent's
 * IStateEffect. The effect is loaded through AssetManager and placed one unit back on z from the
 * owner. The spawned object is kept in m_effectObj, so a repeated BeginState does not spawn a
 * second copy once it exists. StopStandEffect despawns it and also runs from
 * InitializeAfterLoadData.
 */
using UnityEngine;
using Spine;

/// <summary>
/// Effect목적으로 사용하는 Stand상태 클래스
/// </summary>
public class EffectStandState : MSState
{
    private IStateEffect m_stateEffect;
    private GameObject m_effectObj;

    protected override void Awake()
    {
        StateType = StateType.Stand;

        m_stateEffect = GComponentUtil.GetInterfaceInParent<IStateEffect>(transform);
    }

    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();

        StopStandEffect();
    }

    public override void BeginState()
    {
        PlayAnimation();

        if (!StateController.Owner.IsDead)
        {
            PlayStandEffect();
        }
    }

    public override void EndState()
    {
    }

    protected override void PlayAnimation()
    {
        ChangeAnimation(0, m_animationName, true, false);
    }

    private void PlayStandEffect()
    {
        if (m_stateEffect != null && !string.IsNullOrEmpty(m_stateEffect.EffectName1) && null == m_effectObj)
        {
            StartCoroutine(AssetManager.Instance.Down("Effects/" + m_stateEffect.EffectName1, (object u) =>
            {
                m_effectObj = MSObjectGenerator.Instance.GenerateEffect(m_stateEffect.EffectName1);

                Vector3 pos = StateController.Owner.CachedTrans.position;
                pos.z -= 1;
                m_effectObj.transform.position = pos;

                Resource.UnloadAsset("Effects/" + m_stateEffect.EffectName1);
            }));
        }
    }

    public void StopStandEffect()
    {
        if (m_effectObj != null)
        {
            SpawnManager.DespawnEffect(m_effectObj.transform);
            // Cleared so that the next PlayStandEffect can spawn a fresh effect.
            m_effectObj = null;
        }
    }
}
