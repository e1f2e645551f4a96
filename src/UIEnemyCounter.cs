/*
 * Shows kills out of total enemies for the current sector, driven entirely by GMessenger events.
 * Listeners are added on enable and removed on disable with the same handlers. The counter stays
 * hidden until the mission start animation completes, and hides again when the game clears or
 * fails.
 */
using UnityEngine;

public class UIEnemyCounter : MonoBehaviour
{
	[SerializeField]
	UILabel m_titleText							= null;

	[SerializeField]
	UILabel m_countText							= null;

	[SerializeField]
	UISprite m_background						= null;

	int m_enemyCount							= 0;

	int m_totalEnemyCount						= 0;

	void OnEnable()
	{
		// Each AddListener here needs a matching RemoveListener in OnDisable, or a disabled
		// counter keeps receiving events.
		GMessenger<int>.AddListener("OnOpenSectorEnemyCount", GMessenger_OnOpenSectorEnemyCount);
		GMessenger.AddListener("EnemyDie", GMessenger_EnemyDie);
		GMessenger.AddListener("OnMissionStartAnimCompleted", GMessnger_OnMissionStartAnimCompleted);
		GMessenger<UIPopupMissionAlarm.State>.AddListener("EndGame", GMessenger_OnEndGame);
		SetUp();
	}

	void OnDisable()
	{
		GMessenger<int>.RemoveListener("OnOpenSectorEnemyCount", GMessenger_OnOpenSectorEnemyCount);
		GMessenger.RemoveListener("EnemyDie", GMessenger_EnemyDie);
		GMessenger.RemoveListener("OnMissionStartAnimCompleted", GMessnger_OnMissionStartAnimCompleted);
		GMessenger<UIPopupMissionAlarm.State>.RemoveListener("EndGame", GMessenger_OnEndGame);
	}

	void SetUp()
	{
		if(m_titleText != null)
		{
			// The title comes from the string table by this ID.
			m_titleText.text = GameDataManager.GetInstance.GetStringTermDBInfo(15001);
		}
		
		SetCounterVisible(false);
	}

	void SetCounterVisible(bool _visible)
	{
		if(m_titleText != null)
		{
			m_titleText.enabled = _visible;
		}

		if(m_countText != null)
		{
			m_countText.enabled = _visible;
		}

		if(m_background != null)
		{
			m_background.enabled = _visible;
		}
	}

	/// <summary>
	/// A new sector resets kills, so opening a 12-enemy sector shows "0/12".
	/// </summary>
	void GMessenger_OnOpenSectorEnemyCount(int _enemyCount)
	{
		m_totalEnemyCount											= _enemyCount;
		m_enemyCount												= 0;
		UpdateCountText();
	}

	/// <summary>
	/// Counts up from zero with no cap. Three deaths in that sector show "3/12".
	/// </summary>
	void GMessenger_EnemyDie()
	{
		++m_enemyCount;
		UpdateCountText();

	}

	/// <summary>
	/// Disables the scale tween and rewinds it to its start, so the next UpdateCountText replays it
	/// from the beginning.
	/// </summary>
	public void FinishScale()
	{
		m_countText.gameObject.GetComponent<TweenScale>().enabled		= false;
		m_countText.gameObject.GetComponent<TweenScale>().tweenFactor	= 0f;
	}

	public void UpdateCountText()
	{
		if(m_countText != null)
		{
			// Requires a TweenScale on the count label, which pulses on every change.
			m_countText.gameObject.GetComponent<TweenScale>().PlayForward();
			m_countText.text = GetEnemyCountText();
		}
	}

	string GetEnemyCountText()
	{
		return m_enemyCount + "/" + m_totalEnemyCount;
	}
	
	void GMessnger_OnMissionStartAnimCompleted()
	{
		SetCounterVisible(true);
	}

	void GMessenger_OnEndGame(UIPopupMissionAlarm.State _state)
	{
		// Other end states leave the counter visible.
		switch(_state)
		{
		case UIPopupMissionAlarm.State.Clear:
		case UIPopupMissionAlarm.State.Failed:
			SetCounterVisible(false);
			break;
		}
	}
}
