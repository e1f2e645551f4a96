/*
 * Shows a short on-screen system message when GMessenger broadcasts either an ID, whose text is
 * looked up in the string table, or a ready string, and hides it 1.5 seconds later. Listeners are
 * added in OnEnable and removed in OnDisable, so messages arrive only while the object is active.
 * A new message while one is showing cancels the pending hide and restarts the 1.5 s timer.
 */
using System.Collections;
using UnityEngine;

public class UISystemMessage : MonoBehaviour
{

	[SerializeField]
	private GameObject m_uiObj;
	
	[SerializeField]
	private UILabel m_systemMessageText;

	[SerializeField]
	private UISprite m_systemMessageBackground;

	private bool m_isShowing;



	void OnEnable()
	{
        GMessenger<int>.AddListener("InGameSystemMessage", ShowSystemMessage);
		GMessenger<string>.AddListener("InGameSystemMessage_WithString", ShowSystemMessage_withString);
		HideSystemMessage();
		m_isShowing = false;
	}

	void OnDisable()
	{
        GMessenger<int>.RemoveListener("InGameSystemMessage", ShowSystemMessage);
		GMessenger<string>.RemoveListener("InGameSystemMessage_WithString", ShowSystemMessage_withString);
	}

	void ShowSystemMessage(int _messageID)
	{
		if (m_uiObj != null)
		{
			m_uiObj.SetActive(true);
			if (m_systemMessageText != null)
			{
				m_systemMessageText.text = GameDataManager.GetInstance.GetStringDBInfo(_messageID);
				// The background gets a 10-unit margin around the label; for example, a 200×30
				// label gives a 210×40 background.
				m_systemMessageBackground.width = m_systemMessageText.width + 10;
				m_systemMessageBackground.height = m_systemMessageText.height + 10;
			}
			// StopAllCoroutines is enough here because the hide timer is the only coroutine this
			// class starts.
			if (m_isShowing)
			{
				StopAllCoroutines();
			}
			StartCoroutine(HideSystemMessageInDelay());
			m_isShowing = true;
		}
	}

	IEnumerator HideSystemMessageInDelay()
	{
		// WaitForSeconds uses scaled time, so a paused game keeps the message on screen.
		yield return new WaitForSeconds(1.5f);
		HideSystemMessage();
	}

	void HideSystemMessage()
	{
		if (m_uiObj != null)
		{
			m_uiObj.SetActive(false);
			m_isShowing = false;
		}
	}
	
	void ShowSystemMessage_withString(string _message)
	{
		if (m_uiObj != null)
		{
			m_uiObj.SetActive(true);
			if (m_systemMessageText != null)
			{
				m_systemMessageText.text = _message;
				m_systemMessageBackground.width = m_systemMessageText.width + 10;
				m_systemMessageBackground.height = m_systemMessageText.height + 10;
			}
			if (m_isShowing)
			{
				StopAllCoroutines();
			}
			StartCoroutine(HideSystemMessageInDelay());
			m_isShowing = true;
		}
	}
}
