/*
 * Plays a hit reaction: on entry it tints every owner skeleton toward red and schedules a colour
 * restore 0.2 seconds later. It also shakes the owner if it stands still on the ground, and may
 * play a hit sound for heroes. The scheduled restore and OnDisable both resume the owner's
 * controller unless the owner is tagged Hero, and EndState and OnDisable both stop the shake.
 */
using UnityEngine;
using Spine;

public class DamagedState : MSState 
{
    /// <summary>
    /// CancelInvoke finds the pending call by this name, so it must stay equal to the method name
    /// and to the literal passed to Invoke in PlayFlashEffect.
    /// </summary>
    private const string c_stopFlashEffectByInvoke = "StopFlashEffectByInvoke";
	
	protected MSObjectShareInof m_shareInfo;
	
	protected Bone m_headupBone;
	protected float m_originalHeadupRotation;
	
	public Bone HeadupBone 
	{
		get { return m_headupBone; }
	}
	
	public float OriginalHeadupRotation 
	{
		get { return m_originalHeadupRotation; }
	}
	
	protected override void Awake() 
	{ 
		StateType = StateType.Damaged; 
	}
	
	protected override void OnEnable()
	{
		base.OnEnable();
		
		// Resets the colours whenever the component is enabled, so the owner does not start
		// tinted.
		StopFlashEffect();
	}
	
	protected override void OnDisable()
	{
		base.OnDisable();
		
		StopShake();
		
		//血量見底還要Resume可能會出錯
		ResumeControllerExceptHero();
	}
	
	public override void InitializeAfterLoadData() 
	{
		base.InitializeAfterLoadData();
		
		m_locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
		m_shareInfo = MSUtil.FindComponentInChildren_Parent<MSObjectShareInof>(gameObject);
	}
	
	//播放受擊
	protected override void CreateAnimationName() { }
	
	public override void BeginState() 
	{
        // A new hit while a tint is still pending cancels the old restore, so the 0.2-second timer
        // counts from this hit and the new flash is not ended early.
        StopAllCoroutines();
        //還在閃通常代表中斷 先取消Invoke
        CancelInvoke(c_stopFlashEffectByInvoke);
        StopFlashEffect();
		
		PlayFlashEffect();//播放閃效果
		ShakeOnStand();		//慢慢震動的效果
		
		if(GetComponent<MSHeroData>())
		{
			// The integer Range excludes the upper bound, giving 1 to 100, and values 1 to 69 pass
			// the check.
			int _sound = Random.Range(1, 101);
			if(_sound < 70)//70%機率
				SoundController._instance.Get(GetComponent<MSHeroData>().Info.SkeletonAnimationPath, "Hit");
		}
		
		StateController.Owner.EnemyBeDamaged();
	}
	
	private void PlayFlashEffect()
	{
		if(StateController.Owner == null || StateController.Owner.ModelList == null)
			return;
		for(int i = 0; i<StateController.Owner.ModelList.Count; i++)
		{
			SkeletonAnimation skeAnimation = StateController.Owner.ModelList[i];
			skeAnimation.skeleton.G = 0.4f;
			skeAnimation.skeleton.B = 0.1f;
			skeAnimation.skeleton.R = 1f;
		}
		Invoke("StopFlashEffectByInvoke", 0.2f);
	}
	
    private void StopFlashEffectByInvoke()
    {
        StopFlashEffect();
        ResumeControllerExceptHero();
    }
	//轉回原色 
	private void StopFlashEffect()
	{
		if(StateController.Owner == null || StateController.Owner.ModelList == null)
			return;
		for(int i = 0; i<StateController.Owner.ModelList.Count; i++)
		{
			SkeletonAnimation skeAnimation = StateController.Owner.ModelList[i];
			// Only red, green and blue are restored from OrignalColor; alpha is never touched
			// here.
			skeAnimation.skeleton.G = m_shareInfo.OrignalColor.g;
			skeAnimation.skeleton.B = m_shareInfo.OrignalColor.b;
			skeAnimation.skeleton.R = m_shareInfo.OrignalColor.r;
		}
	}
	
	private void ResumeControllerExceptHero()
	{
		if(!StateController.Owner.CompareTag("Hero"))
			StateController.Owner.ResumeController();
	}
	
	public override void EndState() 
	{
		StopShake();
	}
	
	private void ShakeOnStand()
	{
		// With locomotion, the shake happens only when the owner is not moving and is grounded;
		// without locomotion it always happens.
		if(m_locomotion != null)
		{
			if(m_locomotion.IsMoving())
				return;
			
			if(m_locomotion.IsGrounded)
			{
				Shake();
			}		
		}
		else
		{
			Shake();
		}
	}
	
	private void Shake()
	{
		ActionShake shakeScript = StateController.Owner.ComponentsObject.GetComponent<ActionShake>();
		if(shakeScript != null)
		{
			shakeScript.Shake();
		}
	}
	
	private void StopShake()
	{
		ActionShake shakeScript = StateController.Owner.ComponentsObject.GetComponent<ActionShake>();
		if(shakeScript != null)
		{
			shakeScript.Stop();
		}

	}
}
