/*
 * Abstract singleton base declaring per-line skill operations split by player side: adding a skill
 * to a unit, handling a unit change or death, and firing a slot's skill, which returns a bool.
 */
using UnityEngine;
using UnityEngine;

public abstract class SkillManager : GUnitySingleton<SkillManager>
{
	# region function
	public abstract void AddSkill(int lineIndex, MSGameObject slugObject, MSSkill skill, bool isPlayer);
	public abstract void SlugChange(int lineIndex, MSGameObject slugGo, bool isPlayer);
	public abstract void SlugDied(int lineIndex, MSGameObject slugGo, bool isPlayer);
	public abstract bool Fire(int lineIndex, MSGameObject slugObject, int slotIndex, bool isPlayer);
	# endregion
}
