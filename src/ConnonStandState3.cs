/*
 * Idle state that loops Stand_2 for owners named Right_Mine_Turret or Right_MachineGun_Turret and
 * Stand_1 for any other owner, rechecking from Update every frame.
 */
using UnityEngine;

public class ConnonStandState3 : StandState
{
    public ConnonStandState3()
    { }

    void Start()
    {
      
    }

    void Update()
    {
        changeAnimation();
    }

    protected override void PlayAnimation()
    {
        ChangeAnimation(0, m_animationName, true);
    }

    //애니메이션이 다 끝나서 업데이트 상으로 갈아타줘야할때만
    protected void changeAnimation()
    {
        // PlayAnimation runs only while the stored animation name matches the one chosen for this
        // owner.
        if (string.Equals(m_animationName, getAnimationName()))
        {
            PlayAnimation();
        }
    }

    protected string getAnimationName()
    {
        var resName = "Stand_1";

        if (this.StateController.Owner.name == "Right_Mine_Turret" || this.StateController.Owner.name == "Right_MachineGun_Turret")
        {
            resName = "Stand_2";
        }

        return resName;
    }

    protected override void CreateAnimationName()
    {
        AnimationName = getAnimationName();
    }
}
