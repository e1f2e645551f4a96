/*
 * Shows and hides one assigned object: hidden on every enable, shown by Play and hidden by Stop.
 */
using UnityEngine;

public class UIChangeWeapon : MonoBehaviour
{
	[SerializeField]
	private GameObject m_uiChangeWeaponObj = null;

	private void OnEnable()
	{
		SetVisible(false);
	}

	public void Play()
	{
		SetVisible(true);
	}

	public void Stop()
	{
		SetVisible(false);
	}

	private void SetVisible(bool _visible)
	{
		if(m_uiChangeWeaponObj != null)
		{
			m_uiChangeWeaponObj.SetActive(_visible);
		}
	}
}
