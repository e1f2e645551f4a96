/*
 * Stand state for a cannon that picks Idle_L, Idle_R or Idle_T from the hero's position, using the
 * same 100-unit band as the attack state.
 */
using UnityEngine;

public class ConnonStandState : StandState
{
	#region implemented abstract members of StandState
	private Transform hero_tran;

	private void Start(){
		MSGameObject hero = CharacterManager.Instance.CharacterList.Find (rhs => rhs.CompareTag ("Hero"));
		hero_tran = hero != null ? hero.gameObject.transform : null;
	}

	void Update ()
	{
		// Each frame compares the current animation name with the one for the hero's position and
		// calls PlayAnimation when they are equal.
		changeAnimation ();
	}

	protected override void PlayAnimation ()
	{
		ChangeAnimation (0, m_animationName, true);
	}
	protected void changeAnimation(){
		if (string.Equals (m_animationName, getAnimationName ())) {
			this.PlayAnimation ();
		}
	}

	protected string getAnimationName(){
		string anim_str = "Idle_T";
		// If no Hero-tagged character is found, the cannon uses Idle_T.
		MSGameObject hero = CharacterManager.Instance.CharacterList.Find (rhs => rhs.CompareTag ("Hero"));
		hero_tran = hero != null ? hero.gameObject.transform : null;
		if (hero_tran != null) {
			if(this.transform.position.x > hero_tran.position.x + 100){
				anim_str = "Idle_L";
			}else if(this.transform.position.x < hero_tran.position.x -100){
				anim_str = "Idle_R";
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
