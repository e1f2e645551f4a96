/*
 * Attack state for a cannon that chooses its attack animation by which side of the hero the cannon
 * is on, and returns the owner to Stand when that animation completes.
 */
using UnityEngine;
using Spine;

public class ConnonAttackState : AttackState
{
	private Transform hero_tran;
	#region implemented abstract members of AttackState

	private void Start(){
		MSGameObject hero = CharacterManager.Instance.CharacterList.Find (rhs => rhs.CompareTag ("Hero"));
		hero_tran = hero.gameObject.transform;
	}

	protected override void OnComplete (object _sender, CompleteArgs _args)
	{
		base.OnComplete (_sender, _args);
		this.StateController.Owner.DoAction(StateType.Stand);
	}

	protected string getAnimationName(){
		string anim_str = "Attack_T";
		MSGameObject hero = CharacterManager.Instance.CharacterList.Find (rhs => rhs.CompareTag ("Hero"));
		hero_tran = hero.gameObject.transform;
		if (hero_tran != null) {
			// A 100-unit band around the hero gives Attack_T. For example, a cannon at x 500 with
			// the hero at 350 gives 500 > 450, so Attack_L.
			if(this.transform.position.x > hero_tran.position.x + 100){
				anim_str = "Attack_L";
			}else if(this.transform.position.x < hero_tran.position.x -100){
				anim_str = "Attack_R";
			}
		}
		return anim_str;
	}
	
	protected override void CreateAnimationName ()
	{
		this.AnimationName = getAnimationName();
	}
	#endregion
}
