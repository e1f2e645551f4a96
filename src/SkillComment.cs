/*
 * Shows a skill's description in up to two optional labels, restarting a TweenAlpha fade-in when
 * one is attached. ShowSkillComment looks the text up by id in MSSkillInfoTable, OnActiveSkill
 * takes the text directly, and HideSkillComment, also run on enable, resets the tween and sets the
 * panel alpha to 0.
 */
using UnityEngine;

/// <summary>
/// 스킬 설명을 표시
/// </summary>
public class SkillComment : MonoBehaviour
{
    public UILabel labelText;
    public UILabel labelName;

	void Awake()
	{

	}

	void OnEnable()
	{
		HideSkillComment();
	}

	void OnDisable()
	{
		

	}

	public void OnActiveSkill(string text)
	{
        if ( GetComponent<TweenAlpha>() )
        {
            GetComponent<TweenAlpha>().ResetToBeginning();
            GetComponent<TweenAlpha>().PlayForward();
        }
        if ( labelText )
        {
            labelText.text = text;
        }
	    
	}

    public void ShowSkillComment( int id )
    {
	    MSSkillInfo skillInfo = MSSkillInfoTable.Get(id);
        // An id missing from the table leaves the labels and the fade unchanged.
        if ( skillInfo != null )
		{
	        if ( GetComponent<TweenAlpha>() )
	        {
	            GetComponent<TweenAlpha>().ResetToBeginning();
	            GetComponent<TweenAlpha>().PlayForward();
	        }
	        if ( labelText )
	        {
				if( InstanceManager.GetInstance.GameState != GameStateType.GamePVP )
				{
	            	labelText.text = skillInfo.SkillComment;
				}
				else
				{
					// In PVP the name is prefixed using NGUI colour markup, where [-] closes the
					// colour.
					labelText.text = "[FFFF00]" + skillInfo.Name + ": [-]" + skillInfo.SkillComment;
				}
	        }
	        if ( labelName )
	        {
	            labelName.text = skillInfo.Name;
	        }        
		}
    }

    public void HideSkillComment()
    {
        if ( GetComponent<TweenAlpha>() )
        {
            // Resets the tween without playing it, so the panel stays hidden until a Show call
            // replays it.
            GetComponent<TweenAlpha>().ResetToBeginning();
        }
        if (GetComponent<UIPanel>())
        {
            GetComponent<UIPanel>().alpha = 0.0f;
        }
    }

}
