/*
 * Shows a popup with the skill name whenever a buff is activated in survival mode and passes the
 * buff's description on to other listeners. Each BuffIcon message maps the buff name to one pair
 * of inspector strings, broadcasts the description as a SkillIndex message and writes the name
 * into the popup label. The popup then plays its first tween in. FinishedIn switches to the second
 * tween to play the popup out, and FinishedOut hides it again, so the three steps run in that
 * order.
 */
using UnityEngine;

/** 
 * SurvivalmodeBuffString.cs
 * 생존 모드에서 능력 아이템들이 On, Off 되어질때 나오는 스킬 명 표시 함수
 */

/*********************************************************************************************/
/********************************* Start of SurvivalmodeBuffString class *********************************/
/*********************************************************************************************/
public class SurvivalmodeBuffString : MonoBehaviour
{
/*************************************************************************************************/
/********************************* Start of Public Parameters *********************************/
/*************************************************************************************************/
    public string m_PowerupSkillName;
    /// <summary>
    /// Each skill pairs a name shown in the popup with a description that DisplaySkill sends out as
    /// a SkillIndex message.
    /// </summary>
    public string m_PowerupExplain;
    public string m_DoublePointSkillName;
    public string m_DoublePointExplain;
    public string m_ImmuneSkillName;
    public string m_ImmuneExplain;
    public string m_FullHPSkillName;
    public string m_FullHPExplain;
    public string m_AddTimeSkilName;
    public string m_AddtimeExplain;
/*************************************************************************************************/
/********************************* End of Public Parameters *********************************/
/*************************************************************************************************/
    
    
/*************************************************************************************************/
/********************************* Start of Private Parameters *********************************/
/*************************************************************************************************/
	[SerializeField] protected GameObject _skillPopup; // Drag 됨 -- "SkillNamePopup" Object
    /// <summary>
    /// Serialized, but Awake replaces it with the popup's first UITweener component.
    /// </summary>
    [SerializeField] protected UITweener _skillPopupInTween; // Drag 됨 -- "SkillNamePopup" Object
    /// <summary>
    /// Likewise replaced in Awake, with the popup's second UITweener component.
    /// </summary>
    [SerializeField] protected UITweener _skillPopupOutTween; // Drag 됨 -- "SkillNamePopup" Object
	protected UILabel _skillNameLabel; // 스킬 명 표시되는 라벨
/*************************************************************************************************/
/********************************* End of Private Parameters *********************************/
/*************************************************************************************************/
    
    
/*************************************************************************************************/
/********************************* Start of Local Function *********************************/
/*************************************************************************************************/
    private void Awake()
    {
        if (_skillPopup != null)
		{
            _skillNameLabel = _skillPopup.GetComponentInChildren<UILabel>();
            
			// The popup needs at least two UITweener components, and their component order decides
			// which one plays in and which one plays out.
			UITweener[] _tween = _skillPopup.GetComponents<UITweener>();
			
			_skillPopupInTween = _tween[0];
			_skillPopupOutTween = _tween[1];
            
			// Hidden until the first buff message arrives.
			_skillPopup.SetActive(false);
        }
    }
    
    private void OnEnable()
    {
        GMessenger<float, string>.AddListener("BuffIcon", DisplaySkill);
    }

    private void OnDisable()
    {
        GMessenger<float, string>.RemoveListener("BuffIcon", DisplaySkill);
    }

    void Start()
    {
    }
	
	void Update()
	{
		
	}
	
	/// <summary>
	/// Listens to the same BuffIcon message as the HUD icons but covers five names, including
	/// AddTime and FullHP, which have no HUD icon.
	/// </summary>
	void DisplaySkill(float _duration, string name)
	{
        // Stays null for a name not listed below; in that case no SkillIndex message is sent, but
        // the popup below is still shown.
        string skillName = null;
        
        switch ( name )
        {
	    case "Immune":
            GMessenger<string>.Broadcast("SkillIndex", m_ImmuneExplain);
            skillName = m_ImmuneSkillName;
	        break;
	    case "AliveModePowerUp":
            GMessenger<string>.Broadcast("SkillIndex", m_PowerupExplain);
            skillName = m_PowerupSkillName;
	        break;
	    case "DoublePoint":
            GMessenger<string>.Broadcast("SkillIndex", m_DoublePointExplain);
            skillName = m_DoublePointSkillName;
	        break;
	    case "AddTime":
            GMessenger<string>.Broadcast("SkillIndex", m_AddtimeExplain);
            skillName = m_AddTimeSkilName;
	        break;
	    case "FullHP":
            GMessenger<string>.Broadcast("SkillIndex", m_FullHPExplain);
            skillName = m_FullHPSkillName;
	        break;
        }
	
        if (_skillPopup != null)
        {
            // Every message reactivates the popup and restarts the in-tween from factor 0, so a
            // new buff starts the display again from the beginning.
            _skillPopup.SetActive(true);

            if (_skillNameLabel != null)
            {
                _skillNameLabel.text = skillName;
            }

			_skillPopupInTween.tweenFactor = 0f;
            _skillPopupInTween.enabled = true;
        }
    }
    
    /// <summary>
    /// Second step of the popup cycle: disables the in-tween and starts the out-tween from its
    /// beginning.
    /// </summary>
    public void FinishedIn()
    {
        _skillPopupInTween.enabled = false;
		
        _skillPopupOutTween.tweenFactor = 0f;
        _skillPopupOutTween.enabled = true;
    }
    
    /// <summary>
    /// Last step: disables the out-tween and hides the popup until the next buff message.
    /// </summary>
    public void FinishedOut()
    {
        _skillPopupOutTween.enabled = false;
        _skillPopup.SetActive(false);
    }
/*************************************************************************************************/
/********************************* End of Local Function *********************************/
/*************************************************************************************************/
}
/*********************************************************************************************/
/********************************* End of SurvivalmodeBuffString class *********************************/
/*********************************************************************************************/
