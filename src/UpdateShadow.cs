/*
 * Activates the serialized shadow object each time this component is enabled. Nothing happens if
 * no shadow object is assigned or it is already active.
 */
using UnityEngine;

public class UpdateShadow : MonoBehaviour
{
	[SerializeField]
	GameObject m_shadowObj = null;

	void OnEnable()
	{
		ShowShadow();
	}

	void ShowShadow()
	{
		if (m_shadowObj != null)
		{
			if (m_shadowObj.activeSelf == false)
			{
				m_shadowObj.SetActive(true);
			}
		}
	}
	void HideShadow()
	{
		if (m_shadowObj != null)
		{
			if (m_shadowObj.activeSelf == true)
			{
				m_shadowObj.SetActive(false);
			}
		}
	}
}
