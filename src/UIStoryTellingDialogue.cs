/*
 * Plays a chain of dialogue entries with sliding top and bottom bars, a narrator portrait and
 * typed-out text. StartDialogue hides the UI and starts DelayStartDialogue, which waits out any
 * Wait message box and StartDelay, resets state and calls LoadDialogue. Each loaded entry moves on
 * to its NextDialogueIndex through NextDialogueInDelay or OnClick_Skip. Tween end callbacks named
 * by string drive the closing sequence, and OnFinished broadcasts OnEndDialogue to listeners and
 * to Lua. Entries come from CharacterDialogue when it is set, otherwise from the global dialogue
 * list.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIStoryTellingDialogue : MonoBehaviour
{
	/// <summary>
	/// Widgets whose names contain this are set to alpha 0 instead of being tweened when the back
	/// panel is off.
	/// </summary>
	private const string c_backPanelName = "BackPanel";
	private const string c_ShowNarrator = "ShowNarrator";
	/// <summary>
	/// The next three strings name methods of this class that are called by name, as tween
	/// callbacks or through string-based StartCoroutine and StopCoroutine, so renaming a method
	/// means updating its constant.
	/// </summary>
	private const string c_OnFinished = "OnFinished";
	private const string c_FadeOutToStartNewNextDialogue = "FadeOutToStartNewNextDialogue";
	private const string c_ShowTextForTime = "ShowTextForTime";

	// Inspector
	[SerializeField]
	private GameObject m_performDialogueObj;
	[SerializeField]
	private UILabel m_dialogueName;
	[SerializeField]
	private UISprite m_dialogueBackground;
	[SerializeField]
	private GameObject m_leftNarratorObj;
	[SerializeField]
	private UITexture m_leftNarratorImage;
	[SerializeField]
	private UILabel m_leftNarratorName;
	[SerializeField]
	private GameObject m_rightNarratorObj;
	[SerializeField]
	private UITexture m_rightNarratorImage;
	[SerializeField]
	private UILabel m_rightNarratorName;
	[SerializeField]
	private UILabel m_dialogueString;
	[SerializeField]
	private UISprite m_backPanel;

	[SerializeField]
	private GameObject m_top;
	[SerializeField]
	private GameObject m_bottom;
	[SerializeField]
	private Transform m_topPosition;
	[SerializeField]
	private Transform m_bottomPosition;
	[SerializeField]
	private bool m_useBackPanel = true;
	[SerializeField]
	private float m_textShowTime = 1f;

	/// <summary>
	/// DialogueType of the last loaded entry. 0 means none yet, which makes the next load play the
	/// full perform-in and makes a failed load skip the closing fade.
	/// </summary>
	private int m_oldType = 0;
	/// <summary>
	/// Set when the caller says another dialogue follows. NextDialogue uses it once the
	/// NextDialogueIndex chain ends, to fade to black and start the follow-on dialogue.
	/// </summary>
	private bool m_nextNewDialogue = false;
	/// <summary>
	/// Index of the next linked entry; 0 or less ends the chain.
	/// </summary>
	private int m_nextDialogueID = 0;
	/// <summary>
	/// While either of these is true, OnClick_Skip ignores clicks.
	/// </summary>
	private bool m_isFadingOut = false;
	private bool m_isPerfroming = false;
	/// <summary>
	/// Set once closing has begun. OnFinished hides the object only when this is set, and
	/// NextDialogue will not start a second close.
	/// </summary>
	private bool m_isFinished = false;
	private DialogueInfo m_dialogueInfo;
	private float m_performTime = 0.5f;
	private float m_screenInTime = 0.35f;
	/// <summary>
	/// Added to WaitForNextTime to give the auto-advance delay: with the default 10, the next entry
	/// loads 11.25 s after this one.
	/// </summary>
	private float m_totalPerformTime = 1.25f;
	private bool m_isShowingText = false;
	private bool m_autoDestroy = true;
    private bool m_autoNext = true;
	private bool m_showTitle = true;

	/// <summary>
	/// Extra wait in unscaled seconds before the dialogue appears; 0 or less skips it.
	/// </summary>
	public float StartDelay { get; set; }
	public bool AutoDestroy { set { m_autoDestroy = value; } }
	/// <summary>
	/// When false, entries advance only through OnClick_Skip.
	/// </summary>
	public bool AutoNext { private get { return m_autoNext; } set { m_autoNext = value; } }
	public bool UseBackPanel { set { m_useBackPanel = value; } }
	public float WaitForNextTime { get; set; }

	/// <summary>
	/// Restarts from scratch: coroutines left over from a previous dialogue are stopped before the
	/// delayed start. _isNextExist enables the follow-on dialogue once this chain ends.
	/// </summary>
	public void StartDialogue(int _dialogueID, bool _isNextExist = false, bool _hasTitle = true, float _waitForNextTime = 10f)
	{
		WaitForNextTime = _waitForNextTime;
		SetUIVisible(false);
		gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(DelayStartDialogue(_dialogueID, _isNextExist, _hasTitle));
	}

	private void SetUIVisible(bool _visible)
	{
		if (m_performDialogueObj != null)
		{
			m_performDialogueObj.SetActive(_visible);
		}
		if (m_dialogueName != null)
		{
			m_dialogueName.gameObject.SetActive(_visible);
		}
		if (m_dialogueBackground != null)
		{
			m_dialogueBackground.gameObject.SetActive(_visible);
		}
		if (m_backPanel != null)
		{
			m_backPanel.gameObject.SetActive(_visible);
		}
		if (m_top != null)
		{
			m_top.SetActive(_visible);
		}
		if (m_bottom != null)
		{
			m_bottom.SetActive(_visible);
		}
	}

	private IEnumerator DelayStartDialogue(int _dialogueID, bool _isNextExist, bool _hasTitle)
	{
		while (UIMsgBoxManager.GetInstance.IsMsgBoxExist(MsgBoxStyle.Wait))
		{
			yield return null;
		}
		// Timed with realtimeSinceStartup, so a Time.timeScale of zero does not stall the wait.
		if (0f < StartDelay)
		{
			var startTime = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < startTime + StartDelay)
			{
				yield return null;
			}
		}
		SetUIVisible(true);

		m_oldType = 0;
		m_nextNewDialogue = false;
		m_nextDialogueID = 0;
		m_isFadingOut = false;
		m_isPerfroming = false;
		m_dialogueInfo = null;
		m_showTitle = _hasTitle;
		m_isFinished = false;
		m_isShowingText = false;

		// Without the back panel, the panel is hidden at once and its tween target is zeroed;
		// TryFadeBackPanel then leaves it untouched.
		if (m_useBackPanel)
		{
			FadeBackPanel(0f, 1f);
		}
		else
		{
			var tweenAlpha = m_backPanel.GetComponent<TweenAlpha>();
			tweenAlpha.to = 0f;
			m_backPanel.alpha = 0f; 
		}

		// This also stops the running coroutine. The lines below still run to the end, because no
		// further yield follows.
		StopAllCoroutines();

		if (LoadDialogue(_dialogueID))
		{
			PlayTitle(m_showTitle);
			StartScreenIn(string.Empty);
			if (_isNextExist)
			{
				m_nextNewDialogue = true;
			}
		}
		else
		{
			// An unknown ID ends the dialogue at once, and m_isFinished makes OnFinished hide the
			// object.
			m_isFinished = true;
			OnFinished();
		}
	}

	private void OnDestroy()
	{
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// When set, entries are looked up here and each entry's own DialogueName becomes the title. It
	/// is cleared when a dialogue finishes or hands over to the follow-on dialogue.
	/// </summary>
	public List<DialogueInfo> CharacterDialogue { get; set; }

	/// <summary>
	/// Returns false when no entry has the ID. Stopping coroutines first cancels the previous
	/// entry's timers and typing.
	/// </summary>
	private bool LoadDialogue(int _id)
	{
		StopAllCoroutines();

		m_dialogueInfo = GetDialogue(_id);
		
		if (m_dialogueInfo != null)
		{
            // A change of type replays the panel fade-in and the narrator fade, which ends in
            // ShowText. For example, a left narrator (1) followed by a right one (2) plays the
            // perform-in, while 1 followed by 1 goes straight to the text.
            if (m_oldType != m_dialogueInfo.DialogueType)
            {
                StartCoroutine(StartPerform(m_dialogueInfo.DialogueType));
            }
            else
            {
                ShowText();
            }

			SetDialogueName(CharacterDialogue == null ?
				GUnitySingleton<GameStatus>.instance.GetStageNameByDialogueIndex2(_id) : m_dialogueInfo.DialogueName);
			LoadNarrator(m_dialogueInfo.DialogueType, m_dialogueInfo.NarratorName, m_dialogueInfo.NarratorImage);
			// Cleared so the previous line does not show before the typing starts.
			m_dialogueString.text = null;
			m_nextDialogueID = m_dialogueInfo.NextDialogueIndex;
			m_oldType = m_dialogueInfo.DialogueType;

			PlayStartSound();

			StartCoroutine(OnEndPerform());
            if (AutoNext)
            {
                StartCoroutine(NextDialogueInDelay(m_totalPerformTime + WaitForNextTime));
            }
			return true;
		}
		else
		{
			// A missing next entry after at least one shown entry starts the closing fade; when
			// nothing has been shown, the caller handles the end.
			if (m_oldType != 0)
			{
				FadeOutToOnFinished();
			}
		}
		return false;
	}

	private void PlayStartSound()
    {
        if (string.IsNullOrEmpty(m_dialogueInfo.StartSound))
        {
            return;
        }
        MasterAudio.PlaySound(m_dialogueInfo.StartSound);
    }

	private void SetDialogueName(string _name)
	{
		m_dialogueName.text = _name;
	}

	/// <summary>
	/// Type 1 shows the left portrait mirrored and type 2 shows the right one unmirrored; other
	/// types leave both as they were.
	/// </summary>
	private void LoadNarrator(int _type, string _name, string _imgName)
	{
		if (_type == 1)
		{
			m_leftNarratorObj.SetActive(true);
			m_rightNarratorObj.SetActive(false);
			m_leftNarratorImage.mainTexture = GResourceManager.LoadAssetBundle<Texture2D>("Assets/AssetDatabase/UI/DialogueTextures/", _imgName, "png");
			m_leftNarratorImage.flip = UITexture.Flip.Horizontally;
			m_leftNarratorImage.MakePixelPerfect();
			m_leftNarratorName.text = _name;
		}
		else if (_type == 2)
		{
			m_leftNarratorObj.SetActive(false);
			m_rightNarratorObj.SetActive(true);
			m_rightNarratorImage.mainTexture = GResourceManager.LoadAssetBundle<Texture2D>("Assets/AssetDatabase/UI/DialogueTextures/", _imgName, "png");
			m_rightNarratorImage.flip = UITexture.Flip.Nothing;
			m_rightNarratorImage.MakePixelPerfect();
			m_rightNarratorName.text = _name;
		}
	}

	private DialogueInfo GetDialogue(int _id)
	{
        // Find returns the first entry with a matching index, or null when none matches.
        return CharacterDialogue != null ? CharacterDialogue.Find(rhs => rhs.DialogueIndex == _id)
            : GameDataManager.GetInstance.listDialogueInfo.Find(rhs => rhs.DialogueIndex == _id);
	}

	/// <summary>
	/// Switching the object off and on with a frame in between restarts it before the widget
	/// fade-in.
	/// </summary>
	private IEnumerator StartPerform(int _type)
	{
		m_isPerfroming = true;
		
		m_performDialogueObj.SetActive(false);
		yield return new WaitForEndOfFrame();
		m_performDialogueObj.SetActive(true);

		SetNarratorVisible(_type, false);

		FadeIn();
	}

	private void SetNarratorVisible(int _type, bool _visible)
	{
		if (_type == 1)
		{
			m_leftNarratorImage.enabled = _visible;
		}
		else if (_type == 2)
		{
			m_rightNarratorImage.enabled = _visible;
		}
	}

	private void ShowNarrator()
	{
		SetNarratorVisible(m_dialogueInfo.DialogueType, true);

		TweenAlpha tween = null;
		if (m_dialogueInfo.DialogueType == 1)
		{
			m_leftNarratorImage.alpha = 0f;
			tween = TweenAlpha.Begin(m_leftNarratorImage.cachedGameObject, m_performTime);
		}
		else if (m_dialogueInfo.DialogueType == 2)
		{
			m_rightNarratorImage.alpha = 0f;
			tween = TweenAlpha.Begin(m_rightNarratorImage.cachedGameObject, m_performTime);
		}
		tween.ignoreTimeScale = true;
		tween.from = 0f;
		tween.to = 1f;
		tween.eventReceiver = gameObject;
		// When the portrait fade ends, the tween calls ShowText on this object by name, so typing
		// starts only after the narrator has appeared.
		tween.callWhenFinished = "ShowText";
	}

	private void ShowText()
    {
		StartCoroutine(c_ShowTextForTime);
    }

    private IEnumerator ShowTextForTime()
    {
        m_isShowingText = true;

		MasterAudio.PlaySound("e_mission_briefing");

		// Each visible character waits m_textShowTime / length seconds; for example, 40 characters
		// with the default 1 s wait 0.025 s each.
		int m_charLength = m_dialogueInfo.DialogueString.Length;
        int m_curCharLen = 1;
        float m_showSpeed = m_textShowTime / m_charLength;
		bool m_isEventDialogueColor = false;

		// Grows the shown prefix one character at a time; markup characters are added without
		// waiting.
		while (m_curCharLen <= m_charLength)
        {
            m_dialogueString.text = m_dialogueInfo.DialogueString.Substring(0, m_curCharLen);
            var length = m_dialogueString.text.Count();
			switch (m_dialogueString.text[length - 1])
			{
				// A backslash never ends a step on its own, because the character after it is
				// added before the wait.
				case '\\':
					if (NextText(ref m_curCharLen) == false)
					{
						m_isShowingText = false;
						yield break;
					}
					continue;

				// From [ up to the matching ], every character is added without a wait, so a
				// markup tag never shows half-typed; the ] itself falls through to the normal
				// wait.
				case '[':
					m_isEventDialogueColor = true;
					if (NextText(ref m_curCharLen) == false)
					{
						m_isShowingText = false;
						yield break;
					}
					continue;

				case ']':
					m_isEventDialogueColor = false;
					break;

				default:
					if (m_isEventDialogueColor)
					{
						if (NextText(ref m_curCharLen) == false)
						{
							m_isShowingText = false;
							yield break;
						}
						continue;
					}
					break;
			}

            var startTime = Time.realtimeSinceStartup;
            while (Time.realtimeSinceStartup < startTime + m_showSpeed)
            {
                yield return null;
            }

			// Past the last character, NextText shows the full string and the typing sound is
			// stopped here.
			if (NextText(ref m_curCharLen) == false)
			{
				MasterAudio.StopAllOfSound( "e_mission_briefing");
				m_isShowingText = false;
				yield break;
			}
        }
        MasterAudio.StopAllOfSound( "e_mission_briefing");
		m_isShowingText = false;
	}

	/// <summary>
	/// Advances the prefix length. At the end it shows the complete string and returns false so the
	/// caller stops.
	/// </summary>
	private bool NextText(ref int _charLength)
	{
		++_charLength;
		if (_charLength <= m_dialogueInfo.DialogueString.Length)
		{
			return true;
		}
		ShowCurWholeText();
		return false;
	}

	/// <summary>
	/// Fades the current portrait out and marks fading so skip clicks are ignored; callers may hook
	/// the end of the returned tween.
	/// </summary>
	private UITweener HideNarrator()
	{
		TweenAlpha tween = null;
		if (m_dialogueInfo.DialogueType == 1)
		{
			tween = TweenAlpha.Begin(m_leftNarratorImage.cachedGameObject, m_performTime);
		}
		else if (m_dialogueInfo.DialogueType == 2)
		{
			tween = TweenAlpha.Begin(m_rightNarratorImage.cachedGameObject, m_performTime);
		}
		tween.ignoreTimeScale = true;
		tween.from = 1f;
		tween.to = 0f;
		m_isFadingOut = true;

		return tween;
	}
	
	private void StartScreenIn(string _onFinished)
	{
		// Only the top bar's tween carries the finish callback, so the follow-up fires once.
		var tweenPosition = ScreenIn(m_top.transform, m_topPosition, true);
		tweenPosition.eventReceiver = this.gameObject;
		tweenPosition.callWhenFinished = _onFinished;

		ScreenIn(m_bottom.transform, m_bottomPosition, false);

		TryFadeBackPanel(0f, 1f);
	}

	private UITweener ScreenIn(Transform _targetTrans, Transform _arrivePosition, bool _isTop)
	{
		if (_targetTrans == null)
		{
			return null;
		}
		if (_arrivePosition == null)
		{
			return null;
		}

		// Places the bar one widget height beyond its rest position (above for the top bar, below
		// for the bottom) and tweens it back. For example, a 100-unit-tall top bar resting at y =
		// 300 starts at y = 400.
		var arrivePosition = new Vector3(_arrivePosition.localPosition.x, _arrivePosition.localPosition.y, _arrivePosition.localPosition.z);

		var widgetBound = NGUIMath.CalculateRelativeWidgetBounds(_targetTrans);
		_targetTrans.localPosition = new Vector3(arrivePosition.x,
			_isTop ? arrivePosition.y + widgetBound.size.y : arrivePosition.y - widgetBound.size.y,
			arrivePosition.z);

		var tweenPosition = TweenPosition.Begin(_targetTrans.gameObject, m_screenInTime, arrivePosition);
		tweenPosition.ignoreTimeScale = true;
		return tweenPosition;
	}

	private UITweener ScreenOut(Transform _targetTrans, bool _isTop)
	{
		if (_targetTrans == null)
		{
			return null;
		}

		// Moves the bar from its current position by one widget height off the screen, the reverse
		// of ScreenIn.
		var widgetBound = NGUIMath.CalculateRelativeWidgetBounds(_targetTrans);
		var targetPosition = new Vector3(_targetTrans.localPosition.x,
			_isTop ? _targetTrans.localPosition.y + widgetBound.size.y : _targetTrans.localPosition.y - widgetBound.size.y,
			_targetTrans.localPosition.z);

		var tweenPosition = TweenPosition.Begin(_targetTrans.gameObject, m_screenInTime, targetPosition);
		tweenPosition.ignoreTimeScale = true;
		return tweenPosition;
	}

	private void FadeIn()
	{
		// Every widget under the panel fades from 0 to 1, and the narrator fade then starts
		// alongside.
		foreach (var obj in m_performDialogueObj.GetComponentsInChildren<UIWidget>())
		{
			TweenAlpha tween = TweenAlpha.Begin(obj.cachedGameObject, m_performTime);
			tween.ignoreTimeScale = true;
			tween.from = 0f;
			tween.to = 1f;
		}
		ShowNarrator();
	}

	/// <summary>
	/// Reached from StartScreenOut once the bars have left. When the panel fade ends,
	/// StartNewNextDialogue begins the follow-on dialogue.
	/// </summary>
	private void FadeOutToStartNewNextDialogue()
	{
		UITweener tween = FadeOut(m_performDialogueObj);
		tween.eventReceiver = this.gameObject;
		tween.callWhenFinished = "StartNewNextDialogue";
	}

	/// <summary>
	/// Closing chain: the panel fades out, then the bars slide out, then OnFinished runs, each step
	/// started by the previous tween's end callback.
	/// </summary>
	private void FadeOutToOnFinished()
	{
		m_isFinished = true;

		UITweener tween = FadeOut(m_performDialogueObj);
		tween.eventReceiver = this.gameObject;
		tween.callWhenFinished = "StartScreenOutThenOnFinished";
		m_isFadingOut = true;
	}

	private void StartScreenOutThenOnFinished()
	{
		StartScreenOut(c_OnFinished);
	}

	private void StartScreenOut(string _onFinished)
	{
		var tweenPosition = ScreenOut(m_top.transform, true);
		tweenPosition.eventReceiver = this.gameObject;
		tweenPosition.callWhenFinished = _onFinished;

		ScreenOut(m_bottom.transform, false);

		TryFadeBackPanel(1f, 0f);
	}

	private UITweener FadeOut(GameObject _subject)
	{
		TweenAlpha tween = null;
		// Narrator portraits are skipped because HideNarrator fades them separately. The returned
		// tween is the last one started, or null when nothing was tweened.
		foreach (var obj in _subject.GetComponentsInChildren<UIWidget>())
		{
			if (m_leftNarratorImage == obj || m_rightNarratorImage == obj)
			{
				continue;
			}
			if (m_useBackPanel == false && obj.cachedGameObject.name.Contains(c_backPanelName))
			{
				obj.alpha = 0;
			}
			else
			{
				tween = TweenAlpha.Begin(obj.cachedGameObject, m_performTime);
				tween.ignoreTimeScale = true;
				tween.from = 1f;
				tween.to = 0f;
			}
		}
		return tween;
	}

	/// <summary>
	/// Clears m_isPerfroming after m_performTime real seconds so skip clicks work again.
	/// </summary>
	private IEnumerator OnEndPerform()
	{
		var startTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < startTime + m_performTime)
		{
			yield return null;
		}
		m_isPerfroming = false;
	}
	
	private IEnumerator NextDialogueInDelay(float _delayTiem)
	{
		var startTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < startTime + _delayTiem)
		{
			yield return null;
		}
		NextDialogue();
	}

	/// <summary>
	/// Tries three cases in order: load the linked entry; else, if another dialogue was promised,
	/// fade to black, slide the bars out and switch to it; else close, unless nothing was shown or
	/// closing has already begun.
	/// </summary>
	private void NextDialogue()
	{
		if (0 < m_nextDialogueID)
		{
			LoadDialogue(m_nextDialogueID);
		}
		else if (m_nextNewDialogue)
		{
			CameraFade.StartAlphaFadeOut(Color.black, m_performTime, 0f, null);
			HideNarrator();
			StartScreenOut(c_FadeOutToStartNewNextDialogue);
			
			// Reset so the follow-on's first entry plays the full perform-in and is read from the
			// global list; follow-on entries wait 3 s.
			m_oldType = 0;
			m_nextNewDialogue = false;
			CharacterDialogue = null;
			WaitForNextTime = 3.0f;
		}
		else if (m_oldType != 0 && m_isFinished == false)
		{
			var tween = HideNarrator();
			tween.eventReceiver = this.gameObject;
			tween.callWhenFinished = "FadeOutToOnFinished";
		}
	}

	private void StartNewNextDialogue()
	{
		StartCoroutine(NewNextDialogue());
	}
	
	private IEnumerator NewNextDialogue()
	{
		// Fixed 0.6 s real-time pause after the panel fade, before the screen fades back in.
		const float delayTime = 0.6f;

		var startTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < startTime + delayTime)
		{
			yield return null;
		}

		CameraFade.StartAlphaFadeIn(Color.black, m_performTime, 0f, OnFinished_FadeOut);
		ResetAlpha();
		PlayTitle(m_showTitle);
		// The follow-on dialogue is the selected instance's dialogueIndex2; without a selected
		// instance or a positive index, nothing more loads.
		if (InstanceDataManager.GetInstance.SelectInstanceInfo != null &&
		    0 < InstanceDataManager.GetInstance.SelectInstanceInfo.dialogueIndex2 &&
			LoadDialogue(InstanceDataManager.GetInstance.SelectInstanceInfo.dialogueIndex2))
		{
			StartScreenIn(string.Empty);
		}
	}

	private void PlayTitle(bool _showTitle)
	{
		if (_showTitle)
		{
			// Plays the title widgets' own tweens; without a title, both widgets are hidden for
			// this dialogue.
			m_dialogueName.gameObject.GetComponent<TweenPosition>().PlayForward();
			m_dialogueBackground.gameObject.GetComponent<TweenPosition>().PlayForward();
		}
		else
		{
			m_dialogueName.gameObject.SetActive(false);
			m_dialogueBackground.gameObject.SetActive(false);
		}
	}

	private void OnFinished_FadeOut()
	{
		m_isFadingOut = false;
	}

	private void ResetAlpha()
	{
		foreach (var obj in m_performDialogueObj.GetComponentsInChildren<UIWidget>())
		{
			obj.alpha = 1f;
		}
	}

	/// <summary>
	/// Always broadcasts the end to GMessenger listeners and to Lua. Only a finished dialogue also
	/// hides itself and resets, so the next StartDialogue begins from a clean state.
	/// </summary>
	private void OnFinished()
	{
		CharacterDialogue = null;
		GMessenger.Broadcast("OnEndDialogue");
		LuaScriptMgr.Instance.CallLuaFunction ("ViewEvent.Brocast", "OnEndDialogue");
		if (m_isFinished)
		{
			OnFinished_FadeOut();
			try
			{
				gameObject.SetActive(false);
			}
			catch (System.Exception) { }
			m_isFinished = false;
			// Back panel use goes back to on for the next dialogue, whatever the caller chose.
			UseBackPanel = true;
		}
	}

	/// <summary>
	/// A click is ignored during the perform-in or fade-out, completes the text while it is typing,
	/// and otherwise advances as the timer does.
	/// </summary>
	public void OnClick_Skip()
	{
		MasterAudio.StopAllOfSound( "e_mission_briefing");
		if (m_isPerfroming || (m_isFadingOut))
		{
			return;
		}
		else if(m_isShowingText)
		{
			// Stopping by name works because ShowText started the coroutine with the same string.
			StopCoroutine(c_ShowTextForTime);
			ShowCurWholeText();
			m_isShowingText = false;
		}
		else
		{
			MasterAudio.PlaySound("lobby_skip");
			NextDialogue();
		}
	}

	private void ShowCurWholeText()
	{
		m_dialogueString.text = m_dialogueInfo.DialogueString;
	}

	/// <summary>
	/// Used by the bar slide-in and slide-out; DelayStartDialogue calls FadeBackPanel directly
	/// instead.
	/// </summary>
	private void TryFadeBackPanel(float _from, float _to)
	{
		if (m_useBackPanel == false)
		{
			return;
		}
		FadeBackPanel(_from, _to);
	}

	private void FadeBackPanel(float _from, float _to)
	{
		// Reuses the back panel's own TweenAlpha and restarts it from the beginning, so a fade
		// already under way starts over with the new range.
		TweenAlpha tween = m_backPanel.GetComponent<TweenAlpha>();
		tween.from = _from;
		tween.to = _to;
		tween.duration = m_screenInTime;
		tween.ResetToBeginning();
		tween.PlayForward();
	}
}
