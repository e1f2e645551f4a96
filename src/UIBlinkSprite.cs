/*
 * Flashes a sprite object on and off while blinking is active. Update shows the sprite once every
 * 1 / m_blinkCountPerSecond seconds and hides it again after m_blinkingDuration. StartBlink and
 * StopBlink switch this per-frame loop on and off, and an optional coroutine ends it after a
 * delay.
 */
using UnityEngine;
using System.Collections;

public class UIBlinkSprite : MonoBehaviour
{
	[SerializeField]
	GameObject m_blinkSpriteObj = null;

	[SerializeField]
	int m_blinkCountPerSecond = 3;

	[SerializeField]
	float m_blinkingDuration = 0.1f;
	
	bool m_isBlinking = false;

	/// <summary>
	/// True while the sprite is shown. Update uses it to time how long the sprite stays visible.
	/// </summary>
	bool m_startBlinking = false;

	float m_blinkingTimeElapsed = 0.0f;

	float m_duration = 0.0f;

	float m_timeElapsed = 0.0f;

	void OnEnable()
	{
		// Starts each enable from a hidden, idle state.
		StopBlink();
	}

	/// <summary>
	/// The flash period is set here, so changes to m_blinkCountPerSecond apply on the next call.
	/// For example, 3 gives a period of 0.333s.
	/// </summary>
	public void StartBlink(float _autoStopDuration = 0.0f)
	{
		m_duration = 1.0f / (float)m_blinkCountPerSecond;
		m_isBlinking = true;

		if (0.0f < _autoStopDuration)
		{
			// This cancels an earlier auto-stop, so only the newest delay applies.
			StopAllCoroutines();
			StartCoroutine(AutoStop(_autoStopDuration));
		}
	}

	IEnumerator AutoStop(float _delay)
	{
		yield return new WaitForSeconds(_delay);

		StopBlink();
	}

	public void StopBlink()
	{
		SetBlinkSpriteVisible(false);
		m_startBlinking = false;
		m_blinkingTimeElapsed = 0.0f;
		m_timeElapsed = 0.0f;
		m_isBlinking = false;
	}
	
	void Update()
	{
		if (m_isBlinking == false)
			return;

		m_timeElapsed += Time.deltaTime;

		// m_timeElapsed is reset each time the sprite is shown, so flashes start one period apart.
		// With defaults the sprite is visible 0.1s out of every 0.333s.
		if (m_duration <= m_timeElapsed)
		{
			SetBlinkSpriteVisible(true);
			m_timeElapsed = 0.0f;
		}

		if (m_startBlinking == true)
		{
			m_blinkingTimeElapsed += Time.deltaTime;

			if (m_blinkingDuration <= m_blinkingTimeElapsed)
			{
				SetBlinkSpriteVisible(false);
				m_blinkingTimeElapsed = 0.0f;
			}
		}
	}

	void SetBlinkSpriteVisible(bool _visible)
	{
		if (m_blinkSpriteObj != null)
		{
			m_blinkSpriteObj.SetActive(_visible);
			// The flag is only set when the object exists, so a missing sprite never starts the
			// hide timer.
			m_startBlinking = _visible;
		}
	}
}
