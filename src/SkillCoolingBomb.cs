/*
 * An empty MSSkill subclass that Unity requires to sit alongside a CurveMoveState.
 */
using UnityEngine;

[RequireComponent(typeof(CurveMoveState))]
public class SkillCoolingBomb : MSSkill{
	public SkillCoolingBomb(){}
}
