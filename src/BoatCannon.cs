/*
 * Controller for a boss cannon that targets the hero. Fire forces an attack and then pauses the
 * controller, so the owner must resume it before the next shot; setStand returns the cannon to
 * standing.
 */
using UnityEngine;
using Spine;

public class BoatCannon : FixedIdleController
{
	public SkeletonAnimation skeletonAnim;
	#region implemented abstract members of FixedIdleController
	
	protected override void ChangeTarget ()
	{
		Owner.Target = CharacterManager.Instance.CharacterList.Find (rhs => rhs.CompareTag ("Hero"));
	}
	
	protected override void UpdateAI ()
	{
	}

	protected override void OnDisable ()
	{
	}

	public void Fire(){
		this.Owner.DoAction(StateType.Attack);
		this.Owner.DoForceAction(StateType.Attack);
		this.Owner.PauseController();
	}

	public void setStand(){
		this.Owner.DoAction(StateType.Stand);
	}
	#endregion
}
