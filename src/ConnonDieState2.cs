/*
 * Death state: it stops locomotion, pauses the owner's controller, loops the "Die" animation, and
 * sets m_isDead the first time a Die animation reports completion.
 */
using UnityEngine;
using Spine;
public class ConnonDieState2 : EnemyDieState {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	protected override void CreateAnimationName()
	{
		m_animationName = "Die";
	}
	
	
	protected override void PlayAnimation()
	{
		if(null != m_locomotion)
		{
			m_locomotion.Stop();
		}
		StateController.Owner.PauseController();
		ChangeAnimation(0,"Die",true);
	}
	
	protected override void OnComplete(object _sender, CompleteArgs _args)
	{
		// Completions from other animations are ignored.
		if(! _sender.ToString().Contains("Die")) return;
		
		if (m_isDead) return; // 防止多次死亡
		
        m_isDead = true;
	}

}
