using UnityEngine;
using System.Collections;

using System.Linq;

/// <summary>
/// <para>컷신이 재생되고 대화문과 함께 텍스트가 표시되는 로직이다.</para>
/// </summary>
public class CutScene : MonoBehaviour 
{
	[SerializeField] private CutSceneDirector m_cutSceneDirector = null;
	[SerializeField] private UILabel m_uiLabelText               = null;

    [SerializeField] private float m_textShowTime   = 1f;

	/// <summary>텍스트의 최종 후에 대기하는 시간</summary>
	[SerializeField] private float m_waitTimeForNext = 5f;

    /// <summary>대사의 시작값</summary>
	[SerializeField] private int m_dialogueStartIndex = 0;

    private DialogueInfo m_dialogueInfo = null;

	/// <summary>
	/// Setting this to false always starts the wait before the next dialogue line.
	/// </summary>
	private bool IsShowingText { get { return m_isShowingText; } set { 
        m_isShowingText = value; 
        if(!m_isShowingText){ 
            StartCoroutine(DelayShowText()); } } }
	private bool m_isShowingText = false;
	private bool m_isPlaying     = false;
	private bool m_isSkipMsgBoxOpen = false;

	
	void OnEnable()
    {
		SetUILabelTextEnabled(false);
        m_isShowingText = false;
        m_isPlaying     = false;
		m_isSkipMsgBoxOpen = false;
    }

    /// <summary>
    /// <para>OnDisable 시 하는것</para>
    /// </summary>
    void OnDisable() 
    {
        StopAllCoroutines();
    }

	void SetUILabelTextEnabled(bool _enable)
	{
        if (m_uiLabelText == null)
        {
            return;
        }
		m_uiLabelText.enabled = _enable;
	}

	/// <summary>
	/// <para>OnStartCutScene 애니메이션에 박혀 있는 Events</para>
	/// </summary>
	public void OnShowText()
	{
	}

    IEnumerator DelayShowText()
    {
        yield return new WaitForSeconds(m_waitTimeForNext);

        if(m_dialogueInfo == null)
        {
            yield break;
        }

        ShowText(m_dialogueInfo.NextDialogueIndex);
    }

	bool ShowText(int _dialogueIndex)
	{
		m_dialogueInfo = GetDialogue(_dialogueIndex);
		
        if(m_dialogueInfo == null)
        {
            // No dialogue found with this index ends the cutscene, so a missing NextDialogueIndex
            // ends the dialogue sequence.
            OnCutSceneFinished();
            return false;
        }

		SetUILabelTextEnabled(true);
		
		// Stops any pending DelayShowText or earlier typing coroutine, so only one line is ever
		// typed at a time.
		StopAllCoroutines();
		StartCoroutine(ShowTextForTime());

		return true;
	}

	DialogueInfo GetDialogue(int _id)
	{
		return GameDataManager.GetInstance.listDialogueInfo.Find(rhs => rhs.DialogueIndex == _id);
	}
    
	IEnumerator ShowTextForTime()
	{
        if(m_uiLabelText == null)
        {
            yield break;
        }

		IsShowingText    = true;

		// 한 글자에 얼마나 쇼잉할 건가
		int charLength   = m_dialogueInfo.DialogueString.Length;
		int currentIndex = 1;

		// The typing time is spread evenly over the characters: 1 second for 20 characters is 0.05
		// seconds each. An empty string skips the loop, so IsShowingText stays true and no next
		// line follows.
		float delayTime = m_textShowTime / charLength;

		bool noDelay = false;
		float targetTime = 0f;

		while(currentIndex <= charLength)
		{
			m_uiLabelText.text = m_dialogueInfo.DialogueString.Substring(0, currentIndex);

			switch(m_uiLabelText.text[m_uiLabelText.text.Count() - 1])
			{
				// A backslash is typed out with no delay.
				case '\\':
				{
                    if(NextWord(ref currentIndex) == false)
                    {
                        IsShowingText = false;
                        yield break;
                    }
				}
				continue;
				// Text from '[' up to ']' appears at once with no per-character delay, which also
				// leaves the brackets visible.
				case '[':
				{
					noDelay = true;
                    if(NextWord(ref currentIndex) == false)
                    {
                        IsShowingText = false;
                        yield break;
                    }
				}
				continue;
				case ']':
				{
					noDelay = false;
				}
				break;
                default:
				{
					if(noDelay)
					{
                        if(NextWord(ref currentIndex) == false)
                        {
                            IsShowingText = false;
                            yield break;
                        }
						continue;
					}
				}
                break;
			}

            // Uses real time, so typing keeps going when timeScale is zero.
            targetTime = Time.realtimeSinceStartup + delayTime;
			while(Time.realtimeSinceStartup < targetTime)
            {
				yield return null;
            }

            if(NextWord(ref currentIndex) == false)
            {
                IsShowingText = false;
                yield break;
            }
		}
	}

	bool NextWord(ref int _charLength)
	{
		// Moving past the last character shows the whole line and reports false, which the caller
		// takes as the end of the line.
		if(++_charLength > m_dialogueInfo.DialogueString.Length)
		{
            ShowCurWholeText();
			return false;
		}
        return true;
	}

	void ShowCurWholeText()
	{
        if(m_uiLabelText == null)
        {
            return;
        }
		m_uiLabelText.text = m_dialogueInfo.DialogueString;
	}

	// 스킵 버튼
    public void OnClick_Skip()
    {
    }
	
	void OpenSkipMsgBox()
	{
		UIMsgBoxManager.GetInstance.AddMsgBox(
			MsgBoxStyle.OKCancel,
			GameDataManager.GetInstance.GetStringDBInfo(1),
			GameDataManager.GetInstance.GetStringDBInfo(90994),
			GameDataManager.GetInstance.GetStringTermDBInfo(10901),
			new GCallback(OnClick_OKCancelOnSkipMsgBox));

		// OpenSkipMsgBox is the only place this flag is set to true.
		m_isSkipMsgBoxOpen = true;
	}

	void OnClick_OKCancelOnSkipMsgBox()
	{
		OnCutSceneFinished();
	}

	public void OnCutSceneFinished()
	{
        if(m_cutSceneDirector == null)
        {
            return;
        }

		m_cutSceneDirector.NextCutScene();
	}
}
