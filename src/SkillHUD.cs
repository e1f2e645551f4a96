/*
 * Keeps one owner's row of skill icons in step with messenger events. AddSkill gives a skill to
 * the first free child item. OnFireSkill shows that item and adds it to the horizontal sorter, and
 * the item's finish callback removes it from the sorter again. Listeners are added in OnEnable and
 * removed in OnDisable, which also resets the HUD. A slug change clears the item array and reads
 * the children again, while a slug death only clears it.
 */
using UnityEngine;

/// <summary>
/// 技能HUD计数，控制技能HUD的显示
/// </summary>
public class SkillHUD : MonoBehaviour
{
    public bool OnlyShowBuff = false;

    private SkillHUDItem[] _items;
	private GUISortHorizontalGroup _uiSorter;

	private MSGameObject _owner;

	void OnEnable ()
	{
		GMessenger<MSSkill>.AddListener ("OnFireSkill", OnFireSkill);
		GMessenger<int, MSGameObject, MSSkill>.AddListener ("AddSkill", OnAddSkill);
        GMessenger<int, MSGameObject>.AddListener("OnSlugChange", OnSlugChange);
        GMessenger<int, MSGameObject>.AddListener("OnSlugDied", OnSlugDiedMessage);

		_owner = GComponentUtil.GetComponentInParent<MSGameObject> (transform);
	}

	void OnDisable ()
	{
		GMessenger<MSSkill>.RemoveListener ("OnFireSkill", OnFireSkill);
		GMessenger<int, MSGameObject, MSSkill>.RemoveListener ("AddSkill", OnAddSkill);
        GMessenger<int, MSGameObject>.RemoveListener("OnSlugChange", OnSlugChange);
        GMessenger<int, MSGameObject>.RemoveListener("OnSlugDied", OnSlugDiedMessage);

		Reset ();
	}

	public void Init ()
	{
		if (_items == null || _items.Length == 0) {
			_items = GetComponentsInChildren<SkillHUDItem> ();
			_uiSorter = GetComponent<GUISortHorizontalGroup> ();
		}
	}

	private void OnAddSkill (int lineIndex, MSGameObject owner, MSSkill skill)
	{
		// A skill is taken when the owner matches or when this HUD sits under a "Hero"-tagged
		// object. IconWhether 0 is never shown, and IconWhether 1 is skipped on the hero HUD.
		if (owner == _owner || _owner.tag == "Hero") {
			if(skill.Property.IconWhether == 0 || (_owner.tag == "Hero" && skill.Property.IconWhether == 1))
				return;

			if (_items == null || _items.Length <= 0)
				Init ();

			// The first item with no skill gets this one. If every item already holds a skill, the
			// skill gets no icon.
			for (int i = 0; i < _items.Length; i++) {
				if (_items [i] != null && _items [i].Skill == null) {
					_items [i].Skill = skill;
					_items [i].OnFinished = this.OnFinished;
					break;
				}
			}
		}
	}

	private void OnFireSkill (MSSkill skill)
	{
		// There is no owner check here: items are matched by skill reference, so only a HUD
		// holding this exact skill reacts.
		if(skill.Property.IconWhether == 0)
			return;

		if (_items == null || _items.Length <= 0)
			Init ();

		foreach (SkillHUDItem item in _items) {
			if (item.Skill == skill) {
				// The item goes into the sorter only while its icon is invisible, so firing again
				// while it is shown restarts it without a second sorter entry.
				if (!item.IsOn) {
					_uiSorter.AddItem (item.gameObject, true);
				}
				item.On ();
				break;
			}
		}
	}

	private void OnFinished (SkillHUDItem endItem)
	{
		if (_items != null) {
			foreach (SkillHUDItem item in _items) {
				if (item == endItem) {
					_uiSorter.RemoveItem (item.gameObject, true);
					break;
				}
			}
		}
	}

	private void OnSlugChange (int lineIndex, MSGameObject slugGo)
	{
		if (slugGo == _owner || _owner.tag == "Hero") {
			Reset ();
			Init ();
		}

	}
	private void OnSlugDiedMessage (int lineIndex, MSGameObject slugGo)
	{
		if (slugGo == _owner || _owner.tag == "Hero") {
			Reset ();
		}
	}

	/// <summary>
	/// The sorter is cleared only when items were loaded, so a HUD that never ran Init never
	/// touches a null sorter. The items keep their Skill values, and Init reads the same children
	/// again.
	/// </summary>
	private void Reset ()
	{
		if (_items != null) {
			_items = null;
			_uiSorter.Clear ();
		}
	}
}
