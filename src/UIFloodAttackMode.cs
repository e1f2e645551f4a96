/*
 * A base class for UI modes that disable, or restore, a serialized set of buttons and cancel the
 * skills reserved on them. Disabling dims the child widgets to half alpha, and enabling sets them
 * back to full.
 */
using UnityEngine;


public abstract class UIFloodAttackMode : MonoBehaviour
{
	[SerializeField] protected GameObject[]		m_disableOnClicked;

	protected void CancelReserveSkills()
	{
		if(m_disableOnClicked == null)
		{
			return;
		}
		// Entries without a SkillButton are skipped.
		for(int i = 0; i < m_disableOnClicked.Length; ++i)
		{
			SkillButton skillButton = m_disableOnClicked[i].GetComponent<SkillButton>();
			if(skillButton == null)
			{
				continue;
			}
			
			skillButton.CancelReserveSkill();
		}
	}
	protected void EnableGameObjectsOnClicked(bool _enable)
	{
		if(m_disableOnClicked == null)
		{
			return;
		}
		for(int i = 0; i < m_disableOnClicked.Length; ++i)
		{
			UIButton uiButton = m_disableOnClicked[i].GetComponent<UIButton>();
			if(uiButton == null)
			{
				continue;
			}
			
			// When disabling, inactive buttons are left untouched. When enabling, every button
			// with a UIButton is restored.
			if(!_enable && !uiButton.gameObject.activeSelf)
			{
				continue;
			}
			
			UIWidget[] uiWidgets = m_disableOnClicked[i].GetComponentsInChildren<UIWidget>(true);
			for(int j = 0; j < uiWidgets.Length; ++j)
			{
				// The button's tweenTarget keeps its own alpha, so that it can be tweened.
				if(uiWidgets[j].gameObject == uiButton.tweenTarget)
				{
					continue;
				}
				
				uiWidgets[j].alpha = (_enable == true)? 1.0f : 0.5f;
			}
			
			uiButton.isEnabled = _enable;
		}
	}
}
