/*
 * Ranged attack state that picks one of five Shot animations from the horizontal offset to the
 * Hero-tagged character. It fires RangedWeapon from a skeleton bone, aimed by another bone's
 * rotation, and plays a particle effect on the "Event_Penqi" animation event. When the attack
 * animation completes, the owner is sent back to Stand. The hero is looked up by tag in Start and
 * again every time an animation name is chosen.
 */
using UnityEngine;
using Spine;
public class ConnonLaserAttackState : AttackState {

	private Transform hero_tran;
	[SerializeField] private ParticlePlayer attackEffect;
	// Use this for initialization
	void Start () 
	{
		MSGameObject hero = CharacterManager.Instance.CharacterList.Find(rhs => rhs.CompareTag("Hero"));
		hero_tran = hero.gameObject.transform;
	}

	protected override void OnComplete (object _sender, CompleteArgs _args)
	{
		base.OnComplete (_sender, _args);
		this.StateController.Owner.DoAction(global::StateType.Stand);
	}
	
	protected override void OnEvent(object _sender, EventTriggeredArgs _args)
	{
		base.OnEvent(_sender, _args);

		if (_args.Event.Data.Name.Contains("Event_Penqi"))
		{
			playAttackEffect();
		}
	}
	
	protected override void FireRangedWeapon()
	{
		Quaternion rotate = Quaternion.Euler(new Vector3(0.0f, 0.0f, this.StateController.Owner.MainModel.skeleton.FindBone("Weapon_Rotate").Rotation));
        m_weaponLookAtTarget.TargetTrans = this.StateController.Owner.Target.Center;
		Bone bone = this.StateController.Owner.MainModel.skeleton.FindBone("Weapon_Point1");
		// The muzzle position is the object's position plus the bone's world offset, with z fixed
		// at -40.
		Vector3 fireStartPos = new Vector3(gameObject.transform.position.x + bone.WorldX, gameObject.transform.position.y + bone.WorldY,-40);

		RangedWeapon.Fire(fireStartPos, rotate);
		// The fire rate is passed to the controller by message, and a missing receiver is not an
		// error.
		this.StateController.Owner.Controller.SendMessage("SendMessage_OnFire", RangedWeapon.FireRate,
		                                                    SendMessageOptions.DontRequireReceiver);
	}

	private void playAttackEffect()
	{
		// Adding 180 degrees turns the effect to face opposite the weapon's rotation.
		Quaternion rotate = Quaternion.Euler(new Vector3(0.0f, 0.0f, 180 + this.StateController.Owner.MainModel.skeleton.FindBone("Weapon_Rotate").Rotation));
		// The effect is attached to the owner's skeleton and follows the Weapon_Point3 bone.
		attackEffect.GetComponent<GFollowBone>()._skeletonAnimation = this.StateController.Owner.MainModel;
		attackEffect.GetComponent<GFollowBone>().FindBone("Weapon_Point3");
		attackEffect.transform.rotation = rotate;
		attackEffect.Stop();
		attackEffect.Play();
	}

	protected string getAnimationName()
	{
		string anim_name = "Shot_3";
		MSGameObject hero = CharacterManager.Instance.CharacterList.Find(rhs => rhs.CompareTag("Hero"));
		hero_tran = hero.gameObject.transform;
		if (hero_tran != null)
		{
			// Example: own x 560 and hero x 500 give an offset of 60, which is not over 100 but is
			// over 50, so "Shot_2". Offsets within 50 either way keep "Shot_3".
			if(gameObject.transform.position.x > hero_tran.position.x + 100)
			{
				anim_name = "Shot_1";
			}
			else if (gameObject.transform.position.x > hero_tran.position.x + 50)
			{
				anim_name = "Shot_2";
			}
			else if (gameObject.transform.position.x < hero_tran.position.x - 100)
			{
				anim_name = "Shot_5";
			}
			else if (gameObject.transform.position.x < hero_tran.position.x - 50)
			{
				anim_name = "Shot_4";
			}
		}
		return anim_name;
	}
	protected override void CreateAnimationName()
	{
		AnimationName = getAnimationName();
	}
}
