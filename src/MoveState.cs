/*
 * Move state that loops its clip on track 0 and plays a movement sound chosen by which data
 * component the object carries. It also shakes the camera when the main skeleton fires an event
 * whose name contains "Event_Shake".
 */
using UnityEngine;
using Spine;

public class MoveState : MSState
{
    private string moveSound = string.Empty;

    protected override void Awake()
    {
        StateType = StateType.Move;
    }

    public override void BeginState()
    {
        PlayAnimation();
    }

    public override void EndState()
    {
    }

    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();
        // The Event hook is attached only when the skeleton has an AnimationState. Removing it
        // first avoids a second subscription on reload.
        if (m_skeletonAnim.state!=null)
        {
            m_skeletonAnim.state.Event -= OnEvent;
            m_skeletonAnim.state.Event += OnEvent;
        }
      

    }

    protected virtual void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
    {
        if (_args.Event.Data.Name.Contains("Event_Shake"))
        {
            CameraShake._instance.Shake(CameraShake.Axis.Both, 0.03f, 0.05f);
        }
    }

    protected override void PlayAnimation()
    {
        ChangeAnimation(0, m_animationName, true);

        if (GetComponent<MSSlugData>())
        {
            // An empty moveSound means it has not been read yet, so MSSlugData is consulted again
            // on each play until it yields a name.
            if (moveSound == string.Empty)
            {
                moveSound = GetComponent<MSSlugData>().Info.MoveSound;
            }
            if(moveSound!=string.Empty)
            MasterAudio.PlaySound(moveSound);
        }

        if (GetComponent<MSEnemyData>())
        {
            SoundController._instance.Get(GetComponent<MSEnemyData>().Info.SkeletonAnimationPath, "Enable");
        }
        if (GetComponent<MSNPCData>())
        {
            SoundController._instance.Get(GetComponent<MSNPCData>().Info.SkeletonAnimationPath, "Die");
        }
    }
}
