/*
 * Runs an enemy's escape. It plays a looping move animation and sets IsTraceAI on the owner's
 * ChangeAIDamagedState so the owner is not switched to the trace AI. After five seconds it returns
 * the owner to the "MSGameObject" pool and raises the same death notices EnemyDieState raises. A
 * coroutine carries the delay, and OnDisable stops it, so a state disabled early never despawns
 * the owner or marks it dead.
 */
using UnityEngine;

// 逃走状态 - 一般死亡都调用他
public class EscapeState : MSState
{

    protected override void Awake()
    {
        StateType = global::StateType.Escape;
    }


    protected override void OnDisable()
    {
		// Cancels the pending DspawnInDelayTime, so leaving the state within five seconds skips
		// both the despawn and the death notices.
		StopAllCoroutines();
    }

    protected override void CreateAnimationName()
    {
		m_animationName = "Move_Front_";
	}

	public override void BeginState()
	{
		if(IgnoreGameObjectManger.Instance)
		{
			IgnoreGameObjectManger.Instance.IgnoreCameraBlockCollisions(this.StateController.Owner ,true);
		}
		PlayAnimation();
		BlockChangeToTraceAI();
		StartCoroutine(DspawnInDelayTime(5.0f));        
	}

    // 阻止切换到追踪AI
	private void BlockChangeToTraceAI()
	{
		ChangeAIDamagedState tmpChangeToTraceAI = StateController.Owner.GetComponent<ChangeAIDamagedState>();
		if (tmpChangeToTraceAI != null)
		{
			tmpChangeToTraceAI.IsTraceAI = true;
		}
	}

	// 逃跑一段时间之后销毁
	private System.Collections.IEnumerator DspawnInDelayTime(float _delayTime)
	{
		yield return new WaitForSeconds(_delayTime);

		// 销毁对象，归还到对象池内
		SpawnManager.Despawn("MSGameObject", StateController.Owner.CachedTrans, true);

		// 销毁对象之后，会造成还生存在对象池的敌人没有被释放，弄个死亡的函数调用
		MakeAsDead();
	}
	
	private void MakeAsDead()
	{
		// Keeps the death notices from being sent twice when the owner has already died some other
		// way.
		if (StateController.Owner.IsDead == true)
			return;

		MSEnemyData tmpEnemyData = MSUtil.FindComponentInChildren_Parent<MSEnemyData>(gameObject);
		if (tmpEnemyData != null)
		{
			tmpEnemyData.NoticeOnDeathEnter();
		}

		// 角色死亡
		StateController.Owner.GameObjectData.HP = 0;

		// 敌人死亡指引回调
		GMessenger.Broadcast("EnemyDie");
		LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "EnemyDie");
        //浮空状态下死亡，要正常执行UI逻辑
        GMessenger<MSGameObject>.Broadcast("OnDied", StateController.Owner);
	}

    public override void EndState()
    {
    }

    protected override void PlayAnimation()
	{
		ChangeAnimation(0, m_animationName, true, false);
	}
}
