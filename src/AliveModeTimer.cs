/*
 * Counts play time up each frame against a deadline, EndTime, and shows what is left on a bar.
 * When time runs out it shows a "Time Over" label. Other scripts reach it through the static
 * _instance: they set the budget with ResetTime or TimeDelta and release the clock with TimeStart.
 * Once elapsed time meets EndTime, Update stops itself, starts the MissionFailed coroutine on
 * AliveModeManager once, and stays idle afterwards. Under ten seconds left it switches the game
 * music to its fast form, and back again if added time lifts it above ten.
 */
using UnityEngine;

public class AliveModeTimer : MonoBehaviour {

    public static AliveModeTimer _instance;
    public UILabel TimerLabel;
    [HideInInspector]
    public float EndTime;
    public UILabel m_DeltaTime;
    public UITweener m_ScaleTween;

    /// <summary>
    /// Seconds left, EndTime minus elapsed; zero or negative once time has run out.
    /// </summary>
    public float _lastTime;

    /// <summary>
    /// Filled as seconds left over 120, so 60 seconds left shows half a bar.
    /// </summary>
    public UIProgressBar m_Timer;

    private float m_ElapsedTime;
    [SerializeField]
    private bool startOnLoad;
    public bool timeStop = true;

    /// <summary>
    /// Set once time runs out and not cleared anywhere in this class, so ResetTime alone does not
    /// make Update count again.
    /// </summary>
    bool m_bFailed = false;
    bool m_bFastSound = false;
    /// <summary>
    /// Seconds left on the previous frame, compared with the current value to spot a climb back
    /// above ten.
    /// </summary>
    float m_previousTime = 0.0f;

	public GameObject m_DebuffMissile;
	public GameObject m_DebuffText;

    void Start()
    {
        _instance = this;

        // Invoke calls TimeStart by name one second after Start.
        if (startOnLoad)
            Invoke("TimeStart", 1.0f);

        // Begins stopped, with a full bar and no time budget.
        EndTime = 0;
		m_bFailed = false;
        timeStop = true;
        m_Timer.value = 1.0f;
    }

    public float TimeElapsed
    {
        get { return m_ElapsedTime; }
    }

    public void SetUIVisible(bool _visible)
    {
        TimerLabel.gameObject.SetActive(_visible);
        TimerLabel.color = Color.white;
    }

    public void TimeStart()
    {
        timeStop = false;
	}

    public void TimeStop()
    {
        timeStop = true;
    }

    void Update()
    {
        if (timeStop == true)
            return;

        if (m_bFailed)
            return;

        m_ElapsedTime += Time.deltaTime;

        // With EndTime still 0, the first counted frame already lands here, so a budget must be
        // set before the clock is started.
        if (EndTime <= m_ElapsedTime)
        {
            timeStop = true;
            TimerLabel.color = Color.red;
            TimerLabel.text = "Time Over";
            AliveModeManager.m_Instance.StartCoroutine("MissionFailed");

                m_bFailed = true;
            _lastTime = EndTime - m_ElapsedTime;
            m_Timer.value = _lastTime / 120.0f;
        }
        else
        {
            _lastTime = EndTime - m_ElapsedTime;

            if (!m_bFastSound && _lastTime < 10.0f)
            {
                SoundController._instance.GameBgmStart(true);
                m_bFastSound = true;
            }

            // Exactly 10 seconds matches neither test. Worked: with 5 left, TimeDelta(20) gives 25
            // on the next frame; previous 5 < 10 and 25 > 10, so the normal music returns and the
            // fast switch can fire again later.
            if (m_previousTime < 10.0f && _lastTime > 10.0f && m_bFastSound)
            {
                m_bFastSound = false;
                SoundController._instance.GameBgmStart(false);
            }

            m_previousTime = _lastTime;
            m_Timer.value = _lastTime / 120.0f;
        }
    }

    /// <summary>
    /// Adds or removes seconds: elapsed drops, and the part that would take it below zero raises
    /// the end instead, so +20 with 30 left gives 50 left, unless the 125 cap cuts it short.
    /// </summary>
    public void TimeDelta(int _time)
    {
        // Worked: EndTime 120 and elapsed 10, then +20, gives elapsed -10, so EndTime becomes 130,
        // is capped to 125, and elapsed becomes 0, leaving a gain of 15, not 20. With -15 at 70
        // elapsed, elapsed becomes 85 and EndTime is unchanged.
        m_ElapsedTime -= _time;

        if (m_ElapsedTime < 0)
        {
            EndTime -= m_ElapsedTime;
            m_ElapsedTime = 0;
        }

        if (EndTime > 125)
            EndTime = 125;

        // The popup runs only when a delta label is set; the tween restarts from its beginning on
        // each call, so back-to-back changes replay it.
        if( m_DeltaTime != null )
        {
            m_ScaleTween.gameObject.SetActive(true);
            m_ScaleTween.tweenFactor = 0;
            m_ScaleTween.enabled = true;
            m_ScaleTween.ResetToBeginning();
            m_ScaleTween.PlayForward();
            if (_time >= 0)
            {
                m_DeltaTime.color = Color.green;
                // Negative values already carry their minus sign from ToString, so only gains get
                // a prefix.
                m_DeltaTime.text = "+" + _time.ToString();
            }
            else
            {
                m_DeltaTime.color = Color.blue;
                m_DeltaTime.text = _time.ToString();
            }
        }
    }

    public void ShowEndDeltaTime()
    {
        m_ScaleTween.tweenFactor = 0;
        m_ScaleTween.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets a fresh budget capped at 125 and zeroes elapsed time; the running flag is left as it
    /// was.
    /// </summary>
    public void ResetTime(int _time = 0)
    {
        EndTime = _time;

        if (EndTime > 125)
            EndTime = 125;

        m_ElapsedTime = 0;
    }

	/// <summary>
	/// Rewinds the text's alpha tween without playing it, and replays the missile's position tween
	/// from its start.
	/// </summary>
	public void ShowDebuffTime()
	{
		if(m_DebuffText != null)
		{ 
			TweenAlpha tween = m_DebuffText.GetComponent<TweenAlpha>();
			tween.ResetToBeginning();
		}

		if(m_DebuffMissile != null)
		{
			TweenPosition t = m_DebuffMissile.GetComponent<TweenPosition>();
			if(t != null)
			{
				t.ResetToBeginning();
				t.PlayForward();
			}
		}	
	}

	/// <summary>
	/// Plays the text's alpha tween forward from where ShowDebuffTime rewound it.
	/// </summary>
	public void HideDebuffTime()
	{
		if(m_DebuffText != null)
		{
			TweenAlpha tween = m_DebuffText.GetComponent<TweenAlpha>();
			tween.PlayForward();
		}
	}
}
