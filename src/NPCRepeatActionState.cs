/*
 * Repeat-action state for NPCs. It plays a sequence of animations, each a set number of times,
 * parsed from the parent IActionAnimationInfo's RepeatAniName. BeginState resets all counts and
 * plays the first entry. Each Complete of the current animation either picks the next play through
 * SetCurAnimationName or, after the last entry reaches its count, restarts the sequence and calls
 * the NPC controller's RepeatActionOnRelease. "Event_Action" Spine events trigger a sound, and
 * EndState unhooks both handlers and broadcasts "AliveReleasePrisoner".
 */
using UnityEngine;
using Spine;
using System.Collections.Generic;


/// <summary>
/// One step of the sequence: the animation name, how many plays of it have been started (CurNum)
/// and how many are wanted (MaxNum).
/// </summary>
public class NPCRepeatAction
{
    private string m_aniName;
    private int m_curNum;
    private int m_maxNum;

    public NPCRepeatAction(string _aniName, int _curNum, int _maxNum)
    {
        m_aniName = _aniName;
        m_curNum = _curNum;
        m_maxNum = _maxNum;
    }

    public string AniName
    {
        get { return m_aniName; }
        set { m_aniName = value; }
    }

    public int CurNum
    {
        get { return m_curNum; }
        set { m_curNum = value; }
    }

    public int MaxNum
    {
        get { return m_maxNum; }
        set { m_maxNum = value; }
    }
}

/// <summary>
/// NPC반복 동작 상태 클래스
/// </summary>
public class NPCRepeatActionState : MSState
{
    private IActionAnimationInfo m_actionAnimInfo;
    private List<NPCRepeatAction> m_repeatActionList;
    private int m_curRepeatAction;
    private MSNPCData m_msNPCData;
    
    protected override void Awake()
    {
        StateType = StateType.RepeatAcion;

        m_repeatActionList = new List<NPCRepeatAction>();
        m_curRepeatAction = 0;
    }

    void OnDestroy()
    {
        m_repeatActionList.Clear();
        m_repeatActionList = null;
    }
    protected override void OnEnable()
    {

        base.OnEnable();
    }
    public void OnComplete(object _sender, CompleteArgs _args)
    {

        // Completes of other animations are ignored by matching the sender's name against the
        // current step.
        if (_sender.ToString().Contains(m_animationName))
        {

            if(IsAnimationEnd()) {
                AnimationEnd_OnRelease();
            }
            else                {
                SetCurAnimationName();
                PlayAnimation();
            }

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
            return;
        }

        m_repeatActionList.Clear();
        string aniString = m_actionAnimInfo.RepeatAniName;
        if (string.IsNullOrEmpty(aniString))
        {
            return;
        }

        // The format is name|count pairs. For example, "Idle|2|Wave|1" gives two entries: Idle
        // twice, then Wave once. An odd field count leaves the list empty, and a non-numeric count
        // makes int.Parse throw.
        string[] aniKeyValue = aniString.Split('|');
        int keyValueCount = aniKeyValue.Length;
        if (keyValueCount % 2 != 0)
        {
            return;
        }

        for (int i = 0; i < keyValueCount / 2; ++i)
        {
            string aniName = string.Empty;
            int curNum = 0;
            int maxNum = 0;

            aniName = aniKeyValue[i * 2];
            maxNum = int.Parse(aniKeyValue[i * 2 + 1]);

            NPCRepeatAction temp = new NPCRepeatAction(aniName, curNum, maxNum);
            m_repeatActionList.Add(temp);
        }

        // Reached only when parsing succeeds. AnimationEnd_OnRelease skips the controller call
        // while this is null.
        m_msNPCData = MSUtil.FindComponentInChildren_Parent<MSNPCData>(gameObject);
    }

    // 가장 중요한 부분 complete 이벤트 구성, 
    // i번째 배열이 완료 되어서 i+1번째를 play하고 현재 목록중 가장 큰 i가 max일때 end Release 
    public override void BeginState()
    {
        m_skeletonAnim.state.Complete -= OnComplete;
        m_skeletonAnim.state.Complete += OnComplete;

        m_skeletonAnim.state.Event -= this.Event;
        m_skeletonAnim.state.Event += this.Event;



        for (int i = 0; i < m_repeatActionList.Count; ++i)
        {
            NPCRepeatAction npcRepeatAction = m_repeatActionList[i];
            npcRepeatAction.CurNum = 0;
        }
        // Counts and index must be zeroed before SetCurAnimationName, because it increments the
        // count of the entry it picks.
        m_curRepeatAction = 0;
        SetCurAnimationName();

        PlayAnimation();


       
    }

    public override void EndState()
    {
        m_skeletonAnim.state.Complete -= OnComplete;

        m_skeletonAnim.state.Event -= this.Event;

        GMessenger<MSNPCInfo>.Broadcast("AliveReleasePrisoner", this.GetComponent<MSNPCData>().Info);
    }

    /// <summary>
    /// Plays once rather than looping so that every play raises Complete and the step counting in
    /// OnComplete can advance. The sound is looked up by the NPC's skeleton path and the animation
    /// name.
    /// </summary>
    protected override void PlayAnimation()
    {
        // Loop이어야 하지만... 코드상 문제로 인해 false로 들어간다.
        ChangeAnimation(0, m_animationName, false, true);

        if (SoundController._instance != null)
        {
            SoundController._instance.Get(this.GetComponent<MSNPCData>().Info.SkeletonAnimationPath, m_animationName);
        }
    }

    // 현재 애니메이션 이름을 RepeatAction에서 가져오고, 빼주고..
    private void SetCurAnimationName()
    {
        if (m_repeatActionList.Count <= 0)
        {
            return;
        }

        // check stack num, 스텍 뺄 수 없을 때 까지
        while (m_repeatActionList[m_curRepeatAction].CurNum >= m_repeatActionList[m_curRepeatAction].MaxNum)
        {
            // check final stack
            if (m_curRepeatAction >= m_repeatActionList.Count - 1)
            {
                // Every entry is full, so counts and index go back to zero and the loop re-checks
                // entry 0. Traced with Idle|2|Wave|1, successive calls pick Idle, Idle, Wave, then
                // reset and pick Idle again.
                for (int i = 0; i < m_repeatActionList.Count; ++i)
                {
                    NPCRepeatAction tmp = m_repeatActionList[i];
                    tmp.CurNum = 0;
                }
                m_curRepeatAction = 0;
                continue;
            }

            m_curRepeatAction++;
        }

        NPCRepeatAction npcRepeatAction = m_repeatActionList[m_curRepeatAction];
        // Incremented when chosen, so CurNum counts plays started, including the one about to
        // play.
        npcRepeatAction.CurNum++;

        m_animationName = npcRepeatAction.AniName;
    }

    // RepeatActionList를 돌면서 max일때, 끝났는지 확인
    private bool IsAnimationEnd()
    {
        // True right after the last entry's final play completes, because its CurNum already
        // equals MaxNum.
        if (m_curRepeatAction >= m_repeatActionList.Count - 1 && m_repeatActionList[m_curRepeatAction].CurNum >= m_repeatActionList[m_curRepeatAction].MaxNum)
        {
            return true;
        }
        

        return false;
    }
    private void AnimationEnd_OnRelease()
    {
            // All counts are full here, so SetCurAnimationName resets the sequence and playback
            // restarts at the first entry before the controller is told.
            SetCurAnimationName();

            PlayAnimation();


        if (m_msNPCData == null)
        {
            return;
        }

        MSNPCController controller =
            MSUtil.FindComponentInChildren_Parent<MSNPCController>(gameObject);
        if (controller == null)
        {
            return;
        }

        controller.RepeatActionOnRelease();

    }
}
