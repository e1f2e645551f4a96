/*
 * Attack state for a mine-dropping turret. Each fire spawns a mine enemy at a Spine bone, tags it
 * with the current sector count from Lua, parents it beside the turret, and sends the ranged
 * weapon from that point toward a spot below and to one side. mine_count spreads successive shots
 * within one animation 170 units apart. It is reset when the animation completes and the owner
 * returns to Stand.
 */
using UnityEngine;
using Spine;

/// <summary>
/// 포탈 대포같은 놈
/// </summary>
public class ConnonMineAttackState : AttackState
{
    private Transform hero_tran = null;
    private int mine_count;

    public ConnonMineAttackState()
    { }

    void Start()
    {
    }

    protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
    {
        base.OnComplete(_sender, _args);
        StateController.Owner.DoAction(StateType.Stand);
        // With the count reset here, the next attack animation starts its spread again from the
        // first offset.
        mine_count = 0;
    }

    protected override void FireRangedWeapon()
    {
        var mine = MSObjectGenerator.Instance.GenerateMSEnemy(10101122);
        Spine.Bone bone = StateController.Owner.MainModel.skeleton.FindBone("Weapon_Point1");
        var firePos = new UnityEngine.Vector3(transform.position.x + bone.WorldX, transform.position.y + bone.WorldY, -10);
        mine.transform.position = firePos;
        mine.GetComponent<MSGameObject>().CurSectorID = System.Convert.ToInt32(LuaScriptMgr.Instance.CallLuaFunction("StageLoadManager.GetSectorCount")[0]);
        mine.transform.parent = this.transform.parent;
        mine.name = mine.name.Replace("(Clone)", string.Empty);
        mine.GetComponent<MSGameObject>().MainModel.state.SetAnimation(0, "StandShot_Front_", true);

        var ownBoneRote = UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0f, 0f, 0));

        int revers = 1;
        if (StateController.Owner.name == "Right_Mine_Turret")
        {
            revers = -1;
        }

        // On the left turret (revers 1), shots 0, 1 and 2 land at firePos.x -250, -80 and +90. The
        // right turret mirrors these to +250, +80 and -90. Every target is 500 below the fire
        // point.
        var tagetPos = new UnityEngine.Vector3(firePos.x - (revers * 80) + ((mine_count - 1) * 170 * revers), firePos.y - 500, -10f);
        RangedWeapon.TargetPosition = tagetPos;
        RangedWeapon.StartPosition = firePos;
        MSUtil.FindComponentInChildren_Parent<GPositionSetter>(mine).enabled = true;//이거 없으면 슈팅무기 위치 설정 안됨
        GPositionSetter.SetPosition<MSWeapon>(mine, RangedWeapon, firePos, ownBoneRote);
        mine_count++;
    }

    protected string getAnimationName()
    {
        var resName = "Shot_1";

        if (this.StateController.Owner.name == "Right_Mine_Turret")
        {
            resName = "Shot_5";
        }

        return resName;
    }

    protected override void CreateAnimationName()
    {
        AnimationName = getAnimationName();
    }
}
