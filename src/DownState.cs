/*
 * Handles falling: while active it lowers locomotion gravity to 1700, loops the Down clip, and
 * switches to the default state once locomotion reports grounded. EndState sets gravity to 2000.
 */
using UnityEngine;
using Spine;

public class DownState : MSState 
{
	protected override void Awake() 
	{ 
		StateType = StateType.Down; 
	}
	
	public override void InitializeAfterLoadData() 
	{
		base.InitializeAfterLoadData();
		
		m_locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
	}
	
	public override void BeginState() 
	{
		m_locomotion.gravity = 1700f;
		PlayAnimation();
	}
	
	public override void EndState() 
	{
		m_locomotion.gravity = 2000f;
	}
	
	protected override void PlayAnimation() 
	{
		ChangeAnimation(0, "Down", true);
	}
	
	/// <summary>
	/// Polled every frame while the component is enabled, so the state ends on the first grounded
	/// frame.
	/// </summary>
	private void Update()
	{
		if (m_locomotion.IsGrounded)
		{
			EnableDefaultState();
		}
	}
}
