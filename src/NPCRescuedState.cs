/*
 * Rescued (victory) state for NPCs. It plays the rescue animation named by the parent
 * IActionAnimationInfo, RescuedAniCount times, then resumes the owner's controller. Each Complete
 * of that animation lowers m_repeatCount and replays it until the count reaches zero.
 * "Event_Action" Spine events trigger a sound. Both handlers are attached in BeginState and
 * removed in EndState.
 */
using UnityEngine;
using Spine;

/// <summary>
/// NPC구출 상태 클래스
/// </summary>
public class NPCRescuedState : MSState
{
    private IActionAnimationInfo m_actionAnimInfo;
    private int m_repeatCount;      // 구출 시 애니메이션 재생 횟수, 0이 되면 구출 애니메이션을 종료 한다.

    protected override void Awake()
    {
        StateType = StateType.Victory;
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        m_repeatCount = 0;
    }

    public void OnComplete(object _sender, CompleteArgs _args)
    {
        if (_sender.ToString().Contains(m_animationName))
        {
            // 반복 횟수를 체크하고, GameObject가 끼는 경우를 방지하기 위해서 N회 후에는 State종료처리
            if (--m_repeatCount <= 0)
            {
                // Worked example: a RescuedAniCount of 3 plays the animation three times, and the
                // third completion drops the count to 0 and resumes the controller. A count of 0
                // or less still plays once, since the first completion already goes to zero or
                // below.
                StateController.Owner.ResumeController(null);
                return;
            }

            PlayAnimation();
        }
    }
    public void Event(object sender, Spine.EventTriggeredArgs e)
    {
        switch (e.Event.Data.Name)
        {
            case "Event_Action":
                {
                    if (GetComponent<MSNPCData>())
                    {
						SoundController._instance.GetEvent(GetComponent<MSNPCData>().Info.SkeletonAnimationPath,"Enable");
					}					
                }
                break;
        }
    }

    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();
      
        m_actionAnimInfo = GComponentUtil.GetInterfaceInParent<IActionAnimationInfo>(transform);
        if (m_actionAnimInfo == null)
        {
        }
    }

    protected override void CreateAnimationName()
    {
        // Needs InitializeAfterLoadData to have run and found the interface, since
        // m_actionAnimInfo is read without a check.
        m_animationName = m_actionAnimInfo.RescuedAniName;
    }
    
    public override void BeginState()
    {
        m_skeletonAnim.state.Complete -= OnComplete;
        m_skeletonAnim.state.Complete += OnComplete;
        m_skeletonAnim.state.Event -= this.Event;
        m_skeletonAnim.state.Event += this.Event;

        m_repeatCount = m_actionAnimInfo.RescuedAniCount;

        PlayAnimation();
    }

    public override void EndState()
    {
        m_skeletonAnim.state.Complete -= OnComplete;
        m_skeletonAnim.state.Event -= this.Event;
    }


    protected override void PlayAnimation()
    {
        // Loop이어야 하지만... 코드상 문제로 인해 false로 들어간다.
        ChangeAnimation(0, m_animationName, false, true);

        if (SoundController._instance != null)
        {
            SoundController._instance.Get(this.GetComponent<MSNPCData>().Info.SkeletonAnimationPath, m_animationName);
        }
    }
}
