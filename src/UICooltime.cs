/*
 * Counts a cooldown down frame by frame and shows it on a label and, if assigned, on a radial
 * sprite fill. Begin stores the duration and callback and starts the UpdateCooltime coroutine. The
 * coroutine hides the widgets when time runs out and then invokes the callback. Pause freezes the
 * countdown and adds up paused time, which Resume returns and clears.
 */
using UnityEngine;
using System.Collections;

public class UICooltime : MonoBehaviour
{
	[SerializeField]
	UILabel m_cooltimeLabel = null;

	[SerializeField]
	UISprite m_cooltimeSprite = null;

	float m_coolTime			= 0.0f;
	float m_leftCoolTime		= 0.0f;

	bool m_pauseCooltime		= false;
	/// <summary>
	/// Paused seconds are summed since the last Resume, so the caller can extend other timers by
	/// the same amount.
	/// </summary>
	float m_pausedTime			= 0.0f;

	public delegate void OnFinished();
	OnFinished onFinished		= null;

	void OnEnable()
	{
		Hide();
	}

	public UISprite CoolSprite
	{
		get
		{
			return this.m_cooltimeSprite;
		}
	}
	public float LeftTime
	{
		get
		{
			return m_leftCoolTime;
		}
	}
	public UILabel CoolLabel
	{
		get
		{
			return this.m_cooltimeLabel;
		}
	}

	public void ChangeLabelColor(Color _color)
	{
		if(m_cooltimeLabel == null)
		{
			return;
		}
		m_cooltimeLabel.color = _color;
	}

	/// <summary>
	/// Nothing happens without a label, and the callback is not stored either. A coolTime of zero
	/// or less skips the loop, so the widgets hide and the callback runs on the first step.
	/// </summary>
	public void Begin(float _coolTime, OnFinished _onFinished = null)
	{
		if(m_cooltimeLabel == null)
		{
			return;
		}

		// Cancels a countdown already running, so the old one cannot finish and hide the new one.
		StopAllCoroutines();

		this.onFinished		= _onFinished;

		m_coolTime			= _coolTime;
		m_leftCoolTime		= _coolTime;

		Show();

		StartCoroutine(UpdateCooltime());
	}

	public void Pause()
	{
		m_pauseCooltime = true;
	}
	
	public float Resume()
	{
		m_pauseCooltime = false;
		float pausedTime = m_pausedTime;
		m_pausedTime = 0.0f;

		return pausedTime;
	}

	public void Stop()
	{
		Hide();
	}

	IEnumerator UpdateCooltime()
	{
		while(0.0f < m_leftCoolTime)
		{
			if (m_pauseCooltime == true)
			{
				m_pausedTime += Time.deltaTime;
				yield return null;
				continue;
			}

			m_leftCoolTime -= Time.deltaTime;
			// The label rounds up. 2.3s left shows "3", and a last frame that overshoots to -0.006
			// shows "0".
			m_cooltimeLabel.text = Mathf.CeilToInt(m_leftCoolTime).ToString();

			if(m_cooltimeSprite != null)
			{
				// Fill is the fraction remaining. For example, 2.3 of 5 seconds gives 0.46.
				m_cooltimeSprite.fillAmount = m_leftCoolTime / m_coolTime;
			}

			yield return null;
		}

		Hide();

		if(onFinished == null)
		{
			yield break;
		}

		// Clearing before the call keeps one Begin from firing its callback twice.
		OnFinished finished = onFinished;
		onFinished = null;

		finished();
	}

	/// <summary>
	/// The sprite is only toggled when the label exists, because of the early return.
	/// </summary>
	void Show()
	{
		if(m_cooltimeLabel == null)
		{
			return;
		}
		m_cooltimeLabel.enabled = true;

		if(m_cooltimeSprite == null)
		{
			return;
		}
		m_cooltimeSprite.enabled = true;
	}

	void Hide()
	{
		if(m_cooltimeLabel == null)
		{
			return;
		}
		m_cooltimeLabel.enabled = false;

		if(m_cooltimeSprite == null)
		{
			return;
		}
		m_cooltimeSprite.enabled = false;
	}
}
