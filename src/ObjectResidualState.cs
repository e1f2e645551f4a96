/*
 * Acts as the Victory state for a destroyed object whose remains stay in place. BeginState loops
 * the Die_Stand animation and spawns the configured residual effect at the owner's position.
 */
using Holoville.HOTween;
using UnityEngine;

public class ObjectResidualState : MSState
{
	protected override void Awake()
	{
		base.Awake();
		StateType = StateType.Victory;
	}

	private MSObjectData m_msObjectData = null;

	public override void InitializeAfterLoadData()
	{
		base.InitializeAfterLoadData();

		// This must run before BeginState, because PlayResidualEffect reads the cached object
		// data.
		m_msObjectData = MSUtil.FindComponentInChildren_Parent<MSObjectData>(gameObject);
	}

	public override void BeginState()
	{
        PlayAnimation();
        PlayResidualEffect();

    }

    public override void EndState()
    {
       
    }

    protected override void PlayAnimation()
    {
        ChangeAnimation(0, "Die_Stand", true);
    }

    private void PlayResidualEffect()
    {
        // With no residual effect configured, only the looping animation is played.
        if (string.IsNullOrEmpty(m_msObjectData.Info.ResidualEffect))
            return;
        GameObject tDieEff = MSObjectGenerator.Instance.GenerateEffect(m_msObjectData.Info.ResidualEffect);
        if (tDieEff == null) return;

        Vector3 tPos = StateController.Owner.CachedTrans.position;
        // For example, an owner at z 10 gets its effect at z 9.
        tPos.z -= 1f; // Behind terrain

        tDieEff.transform.position = tPos;
    }
}
