/*
 * Handles an enemy's death without a death clip. It notifies MSEnemyData, plays a configured
 * effect and sound, and announces the death through GMessenger and Lua. It then switches to the
 * default state, despawns the weapons and returns the owner to the "MSGameObject" pool. The empty
 * InitializeAfterLoadData and CreateAnimationName overrides skip the base skeleton caching and
 * name building.
 */
using UnityEngine;

/// <summary>
/// 角色死亡状态类。
/// </summary>
public class EffectDieState : EnemyDieState
{
    #region field.

    [SerializeField]
    private string m_effectName = string.Empty;

    #endregion

    protected override void Awake()
    {
        base.Awake();
        PreLoadEffect();
    }

    public override void InitializeAfterLoadData()
    {
    }

    protected override void CreateAnimationName()
    {
    }

    public override void BeginState()
    {
        var data = MSUtil.FindComponentInChildren_Parent<MSEnemyData>(gameObject);
        if (data != null)
        {
            data.NoticeOnDeathEnter();
        }

        // Play dying effect.
        PlayDieEffect();
        GMessenger.Broadcast("EnemyDie");
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "EnemyDie");

        GMessenger<MSGameObject>.Broadcast("OnDied", StateController.Owner);

        // Enabling the default state ends whichever state the controller reports as current, and
        // this happens before the owner is despawned.
        EnableDefaultState();

        // Destroy weapon.
        DespawnWeapons();

        SpawnManager.Despawn("MSGameObject", StateController.Owner.CachedTrans, true);
    }

    public override void EndState()
    {
    }

    #region method.

    /// <summary>
    /// To pre-cache effect object.
    /// </summary>
    private void PreLoadEffect()
    {
    }

    /// <summary>
    /// Play dying effect.
    /// </summary>
    private void PlayDieEffect()
    {
        // If this component none attached into active hierarchy,
        // it should not play effect any more.
        if (!gameObject.activeInHierarchy)
        {
            // Returning here also skips the death sound below.
            return;
        }

        if (!string.IsNullOrEmpty(m_effectName))
        {
            // The effect is spawned in the download callback, at the owner's position at that
            // moment, and its asset is unloaded right after it is placed.
            StartCoroutine(AssetManager.Instance.Down("Effects/" + m_effectName, u => {
                GameObject effect = MSObjectGenerator.Instance.GenerateEffect(m_effectName);
                if(effect != null)
                    {
                        effect.transform.position = StateController.Owner.CachedTrans.position;
                       Resource.UnloadAsset("Effects/" + m_effectName);
                    }
            }));
        }

        // 死亡音效
        if (StateController.Owner.gameObject.GetComponent<MSEnemyData>())
        {
            SoundController._instance.Get(StateController.Owner.gameObject.GetComponent<MSEnemyData>().Info.SkeletonAnimationPath, "Die");
        }
    }

    #endregion
}
