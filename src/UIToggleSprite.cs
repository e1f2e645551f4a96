/*
 * Flips the assigned sprite's visibility on each click and does nothing when no sprite is
 * assigned.
 */
using UnityEngine;

public class UIToggleSprite : MonoBehaviour
{	
	[SerializeField]
	private UISprite m_toggleImg;

	public void OnClick_Toggle()
    {
		if (m_toggleImg != null)
		{
			m_toggleImg.enabled = !m_toggleImg.enabled;
		}    
    }
}
