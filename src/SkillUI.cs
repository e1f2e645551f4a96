/*
 * Holds four skill buttons that take skills in first-empty-slot order. It empties and hides all of
 * them when the slug changes or the current slug dies, and it shows a skill name popup.
 * PlaySkillPopup runs the in tween, FinishedIn swaps to the out tween and FinishedOut hides the
 * popup, so the three calls belong in that order.
 */
using UnityEngine;

public class SkillUI : MonoBehaviour {
    #region InspectorSettings
    [SerializeField]
    protected UISlugAutoButton _autoButton;
    [SerializeField]
    protected SkillButton _skill1Button;
    [SerializeField]
    protected SkillButton _skill2Button;
    [SerializeField]
    protected SkillButton _skill3Button;
    [SerializeField]
    protected SkillButton _skill4Button;

	[SerializeField]
	protected GameObject _skillPopup;
	[SerializeField]
	protected UITweener _skillPopupInTween;
	[SerializeField]
	protected UITweener _skillPopupOutTween;
	protected UILabel _skillNameLabel;

    #endregion

	private MSGameObject _currentSlug;

	/// <summary>
	/// The popup's first two UITweener components, in component order, replace the inspector
	/// tweens; fewer than two throws here.
	/// </summary>
	protected virtual void Awake() {
		_skill1Button.gameObject.SetActive(false);
		_skill2Button.gameObject.SetActive(false);
		_skill3Button.gameObject.SetActive(false);
		_skill4Button.gameObject.SetActive(false);

		if (_skillPopup != null) {
			_skillNameLabel = _skillPopup.GetComponentInChildren<UILabel>();
			UITweener[] ts = _skillPopup.GetComponents<UITweener>();
			_skillPopupInTween = ts[0];
			_skillPopupOutTween = ts[1];
			_skillPopup.SetActive(false);
		}
	}
	protected virtual void OnEnable() {

	}

	protected virtual void OnDisable() {

	}

	protected virtual void OnDestroy() {

	}

	/// <summary>
	/// Fills the first button whose Skill is null; when all four are taken, the skill is dropped.
	/// </summary>
	public void AddSkill(MSSkill skill) {
		if (_skill1Button.Skill == null) {
			_skill1Button.Skill = skill;
		}
		else if (_skill2Button.Skill == null) {
			_skill2Button.Skill = skill;
		}
		else if (_skill3Button.Skill == null) {
			_skill3Button.Skill = skill;
		}
		else if (_skill4Button.Skill == null) {
			_skill4Button.Skill = skill;
		}
	}

	/// <summary>
	/// Fills slots the same way as AddSkill, and subclasses may override it.
	/// </summary>
	public virtual void AddPVPSkill(MSGameObject _slugObject, MSSkill _skill)
	{
		if (_skill1Button.Skill == null) {
			_skill1Button.Skill = _skill;
		}
		else if (_skill2Button.Skill == null) {
			_skill2Button.Skill = _skill;
		}
		else if (_skill3Button.Skill == null) {
			_skill3Button.Skill = _skill;
		}
		else if (_skill4Button.Skill == null) {
			_skill4Button.Skill = _skill;
		}
	}

	/// <summary>
	/// Empties and hides every button; with null, as SlugDied passes, no slug is current.
	/// </summary>
	public void SlugChange(MSGameObject slugGo) {
		_currentSlug = slugGo;

		_skill1Button.Skill = null;
		_skill2Button.Skill = null;
		_skill3Button.Skill = null;
		_skill4Button.Skill = null;

		_skill1Button.gameObject.SetActive(false);
		_skill2Button.gameObject.SetActive(false);
		_skill3Button.gameObject.SetActive(false);
		_skill4Button.gameObject.SetActive(false);
	}

	/// <summary>
	/// Only the slug currently shown clears the buttons; deaths of other slugs are ignored.
	/// </summary>
	public void SlugDied(int lineIndex, MSGameObject slugGo) {
		if (_currentSlug != slugGo)
			return;

		SlugChange(null);
	}

    protected virtual void FireSkill(MSSkill skill)
	{
	}

	/// <summary>
	/// Sets the name, fetching the label here if Awake did not find one, and restarts the in tween
	/// from factor 0.
	/// </summary>
	public void PlaySkillPopup(string _name) {
		if (_skillPopup == null)
			return;

		_skillPopup.SetActive(true);

		if (_skillNameLabel == null)
			_skillNameLabel = _skillPopup.GetComponentInChildren<UILabel>();

		if (_skillNameLabel != null) {
			_skillNameLabel.text = _name;
		}

		_skillPopupInTween.tweenFactor = 0;
		_skillPopupInTween.enabled = true;
	}

	public void FinishedIn() {
		_skillPopupInTween.enabled = false;
		_skillPopupOutTween.tweenFactor = 0;
		_skillPopupOutTween.enabled = true;
	}

	public void FinishedOut() {
		_skillPopupOutTween.enabled = false;
		_skillPopup.SetActive(false);
	}
}
