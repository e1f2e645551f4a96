/*
 * Base for components that belong to an MSGameObject. Awake finds the owner on this object or a
 * parent and exposes it as Owner, so a subclass that overrides Awake has to call base.Awake first
 * or Owner stays null. The static helpers spawn an effect through MSObjectGenerator and place it,
 * or despawn one through SpawnManager.
 */
using UnityEngine;

/// <summary>
/// MSObjectコンポーネント基底クラス
/// </summary>
public abstract class MSComponent : MonoBehaviour
{
    private MSGameObject m_owner;

    /// <summary>
    /// オーナーオブジェクト
    /// </summary>
    public MSGameObject Owner { get { return m_owner; } }

    protected MSComponent()
    {
    }

    protected virtual void Awake()
    {
        m_owner = MSUtil.FindComponentInChildren_Parent<MSGameObject>(gameObject);
    }

    protected virtual void OnDestroy()
    {
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    /// <summary>
    /// エフェクト再生
    /// </summary>
    /// <returns>再生したエフェクトトランスフォーム</returns>
    protected static Transform PlayEffect(string _effectName, Vector3 _targetPos, Transform _parent = null)
    {
        if (string.IsNullOrEmpty(_effectName))
        {
            return null;
        }

        // Returns null both for an empty name and when the generator yields nothing, so callers
        // must check the result.
        GameObject effect = MSObjectGenerator.Instance.GenerateEffect(_effectName);
        if (effect == null)
        {
            return null;
        }

        Transform hitEffectTrans = effect.transform;
		// With a parent, _targetPos is taken as a local offset; without one, it is a world
		// position.
		if (_parent != null)
		{
			hitEffectTrans.parent = _parent;
			hitEffectTrans.localPosition = _targetPos;
		}
		else
		{
			hitEffectTrans.position = _targetPos;
		}

        return hitEffectTrans;
    }

    /// <summary>
    /// エフェクト停止
    /// </summary>
    protected static void StopEffect(Transform _effectTrans)
    {
        if (_effectTrans == null)
        {
            return;
        }

        SpawnManager.DespawnEffect(_effectTrans);
    }

}
