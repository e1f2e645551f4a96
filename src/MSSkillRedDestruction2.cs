/*
 * An MSSkill subclass that declares only an empty constructor.
 */
using UnityEngine;

public class MSSkillRedDestruction2 : MSSkill {
	public MSSkillRedDestruction2(){}
}
