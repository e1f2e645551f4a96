/*
 * Plays a chain of dialogue lines, looked up by index in CharacterDialogue or, when that is null,
 * in the global dialogue table. A line whose type differs from the previous one slides the panel
 * in and fades the narrator in. Its text is then typed out in real time. After the performance and
 * wait time, the chain follows NextDialogueIndex. At the end it either starts the instance's
 * follow-up dialogue behind a camera fade, or fades out and broadcasts OnEndDialogue. Several
 * steps continue through NGUI tween callbacks that are named by string, so renaming ShowNarrator,
 * ShowText, StartNewNextDialogue, FadeOutToOnFinished or OnFinished breaks the chain.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIDialogue : MonoBehaviour
{
	/// <summary>
	/// FadeOut matches this name as a substring to zero the back panel when m_useBackPanel is
	/// false.
	/// </summary>
	const string c_backPanelName						= "BackPanel";

	[SerializeField]
	GameObject m_performDialogueObj						= null;

	[SerializeField]
	UILabel m_dialogueName								= null;

	[SerializeField]
	UISprite m_dialogueBackground						= null;
	
    [SerializeField]
	GameObject m_leftNarratorObj						= null;

	[SerializeField]
	UITexture m_leftNarratorImage						= null;

	[SerializeField]
	UILabel m_leftNarratorName							= null;

	[SerializeField]
	GameObject m_rightNarratorObj						= null;

	[SerializeField]
	UITexture m_rightNarratorImage						= null;

	[SerializeField]
	UILabel m_rightNarratorName							= null;
	
    [SerializeField]
	UILabel m_dialogueString							= null;

	[SerializeField]
	bool m_useBackPanel									= true;
	
	[SerializeField]
	UISprite m_backPanel								= null;

	[SerializeField]
	float m_textShowTime								= 1f;

	[SerializeField]
	float m_waitForNextTime								= 2f;

	/// <summary>
	/// Type 1 is the left narrator and 2 is the right. 0 means no line is shown yet, so
	/// NextDialogue and a failed LoadDialogue have nothing to fade out.
	/// </summary>
	int m_oldType										= 0;		// 자리 변경을 위해 이전 type 저장

	/// <summary>
	/// Set by StartDialogue when a follow-up dialogue exists. NextDialogue consumes it once.
	/// </summary>
	bool m_nextNewDialogue								= false;

	int m_nextDialogueID								= 0;

	float m_performTime									= 0.5f;
	float m_screenInTime								= 0.25f;
	/// <summary>
	/// The skip-lock window after each line. It is also added to m_waitForNextTime for
	/// auto-advance, which gives 3.25s by default.
	/// </summary>
	float m_totalPerformTime							= 1.25f;

	bool m_autoDestroy									= true;
	public bool AutoDestroy { set { m_autoDestroy = value; } }

	bool m_autoNext										= true;
	public bool AutoNext { private get { return m_autoNext; }set { m_autoNext = value; } }
	
	bool m_isFadingOut;
	/// <summary>
	/// Skip is ignored while this or m_isFadingOut is set.
	/// </summary>
	bool m_isPerfroming;
	/// <summary>
	/// Only when this is set does OnFinished deactivate, and possibly destroy, the object.
	/// </summary>
	bool m_isFinished;
	
	bool m_showTitle = true;

	public bool UseBackPanel
	{
		set
		{
			this.m_useBackPanel = value;
		}
	}

	DialogueInfo m_dialogueInfo = null;
	public List<DialogueInfo> CharacterDialogue { get; set; }

    /// <summary>
    /// Resets the per-run state and activates the object before loading. If the first ID is not
    /// found, m_oldType is still 0, so OnFinished runs at once without a fade and closes the
    /// object.
    /// </summary>
    public void StartDialogue(int _dialogueID, bool _isNextExist = false,bool _hasTitle = true)
    {
		m_oldType = 0;
		m_nextNewDialogue = false;
		m_nextDialogueID = 0;

		m_isFadingOut = false;
		m_isPerfroming = false;

		m_dialogueInfo = null;

		m_showTitle = _hasTitle;

		m_isFinished = false;

		gameObject.SetActive(true);

		m_backPanel.alpha = m_useBackPanel == false ? 0f : 1f;

		StopAllCoroutines();

		if(LoadDialogue(_dialogueID) == true)
		{
 			PlayTitle(m_showTitle);

			if(_isNextExist == true)
			{
				m_nextNewDialogue = true;
			}
		}
		else
		{
			m_isFinished = true;
			OnFinished();
		}
	}

	
	/// <summary>
	/// Frees assets no longer referenced, such as narrator textures from earlier lines.
	/// </summary>
	void OnDestroy()
	{
		Resources.UnloadUnusedAssets();
	}


	bool LoadDialogue(int _id)
	{
		// Cancels typing, auto-advance and perform timers left from the previous line.
		StopAllCoroutines();

		m_dialogueInfo = GetDialogue(_id);

		if(m_dialogueInfo != null)
		{
			// A change of side replays the slide-in, which reaches ShowText through ShowNarrator.
			// The same side goes straight to the text.
			if(m_oldType != m_dialogueInfo.DialogueType)
			{
				StartCoroutine(StartPerform(m_dialogueInfo.DialogueType));
			}
			else
			{
				ShowText();
			}

			SetDialogueName(m_dialogueInfo.DialogueName);

			LoadNarrator(m_dialogueInfo.DialogueType, m_dialogueInfo.NarratorName, m_dialogueInfo.NarratorImage);

            m_dialogueString.text = null;

			m_nextDialogueID = m_dialogueInfo.NextDialogueIndex;

			m_oldType = m_dialogueInfo.DialogueType;

			// Runs even when the slide-in is skipped, so skipping is always locked for
			// m_totalPerformTime after a line loads.
			StartCoroutine(OnEndPerform());

			if(AutoNext == true)
			{
				StartCoroutine(NextDialogueInDelay(m_totalPerformTime + m_waitForNextTime));
			}
			return true;
		}
		else
		{
			// An unknown next ID ends the chain, but it only fades out if something was already
			// shown.
			if(m_oldType != 0)
			{
				FadeOutToOnFinished();
			}
			return false;
		}
	}

	void SetDialogueName(string _name)
	{
		m_dialogueName.text = _name;
	}

	/// <summary>
	/// Types other than 1 and 2 leave both narrator objects as they were.
	/// </summary>
	void LoadNarrator(int _type, string _name, string _imgName)
	{
		if(_type == 1)
		{
			m_leftNarratorObj.SetActive(true);
			m_rightNarratorObj.SetActive(false);

			m_leftNarratorImage.mainTexture = GResourceManager.Load("UI/InGame/_Dialogue/" + _imgName)as Texture2D;
			m_leftNarratorImage.flip = UIBasicSprite.Flip.Horizontally;
			m_leftNarratorImage.MakePixelPerfect();

			m_leftNarratorName.text = _name;
		}
		else if(_type == 2)
		{
			m_leftNarratorObj.SetActive(false);
			m_rightNarratorObj.SetActive(true);

			m_rightNarratorImage.mainTexture = GResourceManager.Load("UI/InGame/_Dialogue/" + _imgName)as Texture2D;
			m_rightNarratorImage.flip = UIBasicSprite.Flip.Nothing;
			m_rightNarratorImage.MakePixelPerfect();

			m_rightNarratorName.text = _name;
		}
	}

	DialogueInfo GetDialogue(int _id)
	{
		// Find returns null when no entry matches, which LoadDialogue treats as the end.
		return CharacterDialogue != null ?
			CharacterDialogue.Find(rhs => rhs.DialogueIndex == _id) : GameDataManager.GetInstance.listDialogueInfo.Find(rhs => rhs.DialogueIndex == _id);
	}

	IEnumerator StartPerform(int _type)
	{
		m_isPerfroming = true;
		// Deactivates the panel for one frame before reactivating it.
		m_performDialogueObj.SetActive(false);
        yield return new WaitForEndOfFrame();

		m_performDialogueObj.SetActive(true);
		SetNarratorVisible(_type, false);

		// The slide-in and the widget fade-in run together. The narrator fades in only after the
		// slide ends.
		UITweener screenIn = ScreenIn(_type);
		screenIn.eventReceiver = gameObject;
		screenIn.callWhenFinished = "ShowNarrator";

		FadeIn();
	}

	void SetNarratorVisible(int _type, bool _visible)
	{
		if(_type == 1)
		{
			m_leftNarratorImage.alpha = _visible == true? 1f : 0f;
			m_leftNarratorImage.enabled = _visible;
		}
		else if(_type == 2)
		{
			m_rightNarratorImage.alpha = _visible == true? 1f : 0f;
			m_rightNarratorImage.enabled = _visible;
		}
	}
	
	void ShowNarrator()
	{
		SetNarratorVisible(m_dialogueInfo.DialogueType, true);
		
		TweenAlpha tween = null;
		if(m_dialogueInfo.DialogueType == 1)
		{
			tween = UITweener.Begin<TweenAlpha>(m_leftNarratorImage.cachedGameObject, m_performTime);
		}
		else if(m_dialogueInfo.DialogueType == 2)
		{
			tween = UITweener.Begin<TweenAlpha>(m_rightNarratorImage.cachedGameObject, m_performTime);
		}
		// This and HideNarrator assume the type is 1 or 2, because tween stays null for other
		// types.
		tween.ignoreTimeScale = true;
		tween.from = 0f;
		tween.to = 1f;
		tween.eventReceiver = this.gameObject;
		tween.callWhenFinished = "ShowText";
	}

	void ShowText()
	{
		StartCoroutine(ShowTextForTime());
	}

	IEnumerator ShowTextForTime()
	{
		int charCount = m_dialogueInfo.DialogueString.Length;
		int charLength = 1;
		
		//로컬라이징으로 인해 문자열 개수가 정확하지 않음으로 시간으로 맞춤
		float textStayTime = m_textShowTime / charCount;
		MasterAudio.PlaySound("e_mission_briefing");

		while(charLength <= charCount)
		{
			m_dialogueString.text = m_dialogueInfo.DialogueString.Substring(0, charLength);

			// Real time is used so the typing still runs when Time.timeScale is 0.
			float start = Time.realtimeSinceStartup;
			while(Time.realtimeSinceStartup < start + textStayTime)
			{
				yield return null;
			}

			// After the last character the full string is set, the sound stops and the coroutine
			// ends here. The loop condition is never the exit.
			++charLength;
			if(charLength > m_dialogueInfo.DialogueString.Length)
			{
				MasterAudio.StopAllOfSound("e_mission_briefing");
				m_dialogueString.text = m_dialogueInfo.DialogueString;
				yield break;
			}
		}
		MasterAudio.StopAllOfSound("e_mission_briefing");
	}

	UITweener HideNarrator()
	{
		TweenAlpha tween = null;
		if(m_dialogueInfo.DialogueType == 1)
		{
			tween = UITweener.Begin<TweenAlpha>(m_leftNarratorImage.cachedGameObject, m_performTime);
		}
		else if(m_dialogueInfo.DialogueType == 2)
		{
			tween = UITweener.Begin<TweenAlpha>(m_rightNarratorImage.cachedGameObject, m_performTime);
		}
		tween.ignoreTimeScale = true;
		tween.from = 1f;
		tween.to = 0f;

		// Locks skipping until OnFinished_FadeOut clears it.
		m_isFadingOut = true;

		return tween;
	}

	UITweener ScreenIn(int _type)
	{
		// The current position is stored as the target, and the panel is then moved one
		// widget-bounds width off to the side. Example: x 0 and width 800 make type 1 start at
		// -800 and other types start at +800.
		Vector3 destination = new Vector3(m_performDialogueObj.transform.localPosition.x, m_performDialogueObj.transform.localPosition.y, m_performDialogueObj.transform.localPosition.z);

        Bounds size = NGUIMath.CalculateRelativeWidgetBounds(m_performDialogueObj.transform);

		m_performDialogueObj.transform.localPosition = new Vector3(
			_type == 1 ? m_performDialogueObj.transform.localPosition.x - size.size.x : m_performDialogueObj.transform.localPosition.x + size.size.x,
			m_performDialogueObj.transform.localPosition.y,
			m_performDialogueObj.transform.localPosition.z);

		TweenPosition tween = TweenPosition.Begin(m_performDialogueObj, m_screenInTime, destination);
		tween.ignoreTimeScale = true;
		return tween;
	}

	void FadeIn()
	{
		// This includes the narrator images, whose visibility ShowNarrator sets afterward.
		foreach(UIWidget widget in m_performDialogueObj.GetComponentsInChildren<UIWidget>())
		{
			TweenAlpha tween = UITweener.Begin<TweenAlpha>(widget.cachedGameObject, m_performTime);
			tween.ignoreTimeScale = true;
			tween.from = 0f;
			tween.to = 1f;
		}
	}

	void FadeOutToStartNewNextDialogue()
	{
		UITweener fadeOut = FadeOut(m_performDialogueObj);
		fadeOut.eventReceiver = gameObject;
		fadeOut.callWhenFinished = "StartNewNextDialogue";
	}

	void FadeOutToOnFinished()
	{
		m_isFinished = true;
		UITweener fadeOut = FadeOut(gameObject);
		fadeOut.eventReceiver = gameObject;
		fadeOut.callWhenFinished = "OnFinished";

		m_isFadingOut = true;
	}

	/// <summary>
	/// Narrator images are left out because HideNarrator already fades them. The returned tween is
	/// the last one created. All of them share m_performTime, so its callback fires as the group
	/// ends.
	/// </summary>
	UITweener FadeOut(GameObject _subject)
	{
		TweenAlpha tween = null;
		foreach(UIWidget widget in _subject.GetComponentsInChildren<UIWidget>())
		{
			if(m_leftNarratorImage == widget || m_rightNarratorImage == widget)
			{
				continue;
			}
			else
			{
				if(m_useBackPanel == false && widget.cachedGameObject.name.Contains(c_backPanelName))
				{
					widget.alpha = 0;
					continue;
				}

				tween = UITweener.Begin<TweenAlpha>(widget.cachedGameObject, m_performTime);
				tween.ignoreTimeScale = true;
				tween.from = 1f;
				tween.to = 0f;
			}
		}
		return tween;
	}

	IEnumerator OnEndPerform()
	{
		float start = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < start + m_totalPerformTime)
		{
			yield return null;
		}

		m_isPerfroming = false;
	}

	IEnumerator NextDialogueInDelay(float _delayTiem)
	{
		float start = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < start + _delayTiem)
		{
			yield return null;
		}

		NextDialogue();
	}

	void NextDialogue()
	{
		// A positive chained index loads the next line. Otherwise, with a pending follow-up, the
		// screen goes black and the narrator and panel fade, and the run restarts with
		// CharacterDialogue cleared so lookups use the global table. With neither, a shown line
		// fades out and finishes.
		if(0 < m_nextDialogueID)
		{
			LoadDialogue(m_nextDialogueID);
		}
		else if(m_nextNewDialogue == true)
		{
			CameraFade.StartAlphaFadeOut(Color.black, m_performTime, 0f, null);

			UITweener hideNarrator = HideNarrator();
			hideNarrator.eventReceiver = gameObject;
			hideNarrator.callWhenFinished = "FadeOutToStartNewNextDialogue";

			// Reset so the follow-up's first line slides in again.
			m_oldType = 0;
			m_nextNewDialogue = false;
			CharacterDialogue = null;
		}
		else if(m_oldType != 0)
		{
			UITweener hideNarrator = HideNarrator();
			hideNarrator.eventReceiver = gameObject;
			hideNarrator.callWhenFinished = "FadeOutToOnFinished";
		}
	}

	void StartNewNextDialogue()
	{
		StartCoroutine(NewNextDialogue());
	}

	IEnumerator NewNextDialogue()
	{
		float start = Time.realtimeSinceStartup;
		// Waits a fixed 0.6s of real time before the camera fades back in.
		while(Time.realtimeSinceStartup < start + 0.6f)
		{
			yield return null;
		}
		
		//카메라 페이드 효과가 끝나면 UIDialogue 콜백이 한 번 콜된다 따라서 페이드 효과 처리만을 위한 콜백
		CameraFade.StartAlphaFadeIn(Color.black, m_performTime, 0f, OnFinished_FadeOut);

		// Restores the full alpha that FadeOut left at 0 on the panel widgets.
		ResetAlpha();
		PlayTitle(m_showTitle);

		InstanceInfo instanceInfo	= InstanceDataManager.GetInstance.SelectInstanceInfo;
		// Without a positive dialogueIndex2, the panel stays up with no line loaded.
		if (instanceInfo != null && 0 < instanceInfo.dialogueIndex2)
		{
			LoadDialogue(instanceInfo.dialogueIndex2);
		}
	}

	void PlayTitle(bool _showTitle)
	{
		// Requires a TweenPosition on the name label and on the background.
		if(_showTitle == true)
		{
			m_dialogueName.gameObject.GetComponent<TweenPosition>().PlayForward();
			m_dialogueBackground.gameObject.GetComponent<TweenPosition>().PlayForward();
		}
		else
		{
			m_dialogueName.gameObject.SetActive(false);
			m_dialogueBackground.gameObject.SetActive(false);
		}
	}

	void OnFinished_FadeOut()
	{
		m_isFadingOut = false;
	}

	void ResetAlpha()
	{
		foreach(UIWidget widget in m_performDialogueObj.GetComponentsInChildren<UIWidget>())
		{
			widget.alpha = 1f;
		}
	}

	void OnFinished()
	{
		CharacterDialogue = null;

		// Listeners are notified through both the C# messenger and Lua, even on paths that do not
		// close the object.
		GMessenger.Broadcast("OnEndDialogue");
		LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "OnEndDialogue");

		if(m_isFinished == true)
		{
			OnFinished_FadeOut();
			try
			{
				gameObject.SetActive(false);

				if(m_autoDestroy == true)
				{
					Destroy(gameObject);
				}
			}
			catch(System.Exception)
			{
			}
			// Cleared so a later OnFinished only broadcasts.
			m_isFinished = false;
		}
	}

	/// <summary>
	/// The briefing sound stops even when the skip is then ignored. An accepted skip cancels
	/// pending timers and typing and advances right away.
	/// </summary>
	public void OnClick_Skip()
    {
			MasterAudio.StopAllOfSound("e_mission_briefing");
			if(m_isPerfroming == true)
            {
                return;
            }

            if(m_isFadingOut == true)
            {
                return;
            }

            StopAllCoroutines();
            
			MasterAudio.PlaySound("lobby_skip");
			
            NextDialogue();
    }
}
