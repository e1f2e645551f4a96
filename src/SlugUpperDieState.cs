/*
 * Upper-body death state. It plays the "Die" clip on track 0 and reports itself ended every time
 * it is asked, so the controller never waits on it.
 */
using UnityEngine;

public class SlugUpperDieState : SlugUpperState
{
    public SlugUpperDieState()
    {
        m_stateType = StateType.Die;
    }

    public override void Init()
    {

    }

    public override void CreateAnimationName()
    {

    }

    public override void BeginState()
    {
        SlugObjectUpper.ChangeAnimation(0, "Die", false, false);
    }

    public override void EndState()
    {

    }

    public override bool IsEndState()
    {
        return true;
    }
}
