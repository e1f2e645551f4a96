/*
 * Idle state for a turret that chooses one of five looping stand animations from its horizontal
 * offset to the hero, whom it finds in CharacterManager's list by the Hero tag. Update runs
 * changeAnimation every frame, and changeAnimation calls PlayAnimation whenever the stored
 * animation name equals the name currently chosen.
 */
using UnityEngine;
using Spine;

public class ConnonStandState2 : StandState
{
    private Transform hero_tran = null;

    public ConnonStandState2()
    { }

    void Start()
    {
        var address = CharacterManager.Instance.CharacterList.Find(rhs => rhs.CompareTag("Hero"));
        if (address != null)
        {
            hero_tran = address.gameObject.transform;
        }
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
        if(string.Equals(m_animationName, getAnimationName()) == true)
        {
            PlayAnimation();
        }
    }

    protected string getAnimationName()
    {
        var resName = "Stand_3";

        // The hero is looked up again on every call. If none is found, the last transform that was
        // found stays in use.
        var address = CharacterManager.Instance.CharacterList.Find(rhs => rhs.CompareTag("Hero"));
        if (address != null)
        {
            hero_tran = address.gameObject.transform;
        }

        if (hero_tran != null)
        {
            // The offset is turret x minus hero x. Above 100 gives Stand_1, above 50 gives
            // Stand_2, below -100 gives Stand_5 and below -50 gives Stand_4. Anything from -50 to
            // 50 inclusive keeps Stand_3. For example, 70 gives Stand_2, and exactly 100 also
            // gives Stand_2.
            if (this.transform.position.x > hero_tran.position.x + 100)
            {
                resName = "Stand_1";
            }
            else if (this.transform.position.x > hero_tran.position.x + 50)
            {
                resName = "Stand_2";
            }
            else if (this.transform.position.x < hero_tran.position.x - 100)
            {
                resName = "Stand_5";
            }
            else if (this.transform.position.x < hero_tran.position.x - 50)
            {
                resName = "Stand_4";
            }
        }

        return resName;
    }

    protected override void CreateAnimationName()
    {
        AnimationName = getAnimationName();
    }
}
