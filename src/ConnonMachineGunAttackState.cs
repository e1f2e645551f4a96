/*
 * Attack state for a machine-gun turret: it picks the shot animation from the owner's name, fires
 * the ranged weapon from a Spine bone whenever the base state calls FireRangedWeapon, and puts the
 * owner back into Stand once the animation completes.
 */
using UnityEngine;

public class ConnonMachineGunAttackState : AttackState
{
    public ConnonMachineGunAttackState()
    { }

    void Start()
    {
        
    }

    protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
    {
        base.OnComplete(_sender, _args);
        StateController.Owner.DoAction(StateType.Stand);
    }

    protected string getAnimationName()
    {
        var resName = "Shot_1";

        if (this.StateController.Owner.name == "Right_MachineGun_Turret")
        {
            resName = "Shot_5";
        }

        return resName;
    }

    protected override void FireRangedWeapon()
    {
        // The aim angle is the Weapon_Rotate bone's rotation, applied around the z axis.
        var ownBoneRote = UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0f, 0f, StateController.Owner.MainModel.skeleton.FindBone("Weapon_Rotate").Rotation));

        if (StateController.Owner.Target != null)
            m_weaponLookAtTarget.TargetTrans = StateController.Owner.Target.Center;
        Spine.Bone bone = StateController.Owner.MainModel.skeleton.FindBone("Weapon_Point1");
        // The bone's WorldX and WorldY are added to the turret's position as offsets, and z is
        // fixed at -40.
        var firePos = new UnityEngine.Vector3(transform.position.x + bone.WorldX
            , transform.position.y  + bone.WorldY, -40f);
        RangedWeapon.Fire(firePos, ownBoneRote);

        // With DontRequireReceiver, no error is raised when the controller has no
        // SendMessage_OnFire handler.
        StateController.Owner.Controller.SendMessage("SendMessage_OnFire", RangedWeapon.FireRate,
            SendMessageOptions.DontRequireReceiver);
    }

    protected override void CreateAnimationName()
    {
        AnimationName = getAnimationName();
    }
}
