/*
 * An MSSkill subclass that declares only an empty constructor.
 */
using UnityEngine;

public class MSSkillMegaPunch : MSSkill {

	public MSSkillMegaPunch(){}
}
