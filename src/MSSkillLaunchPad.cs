/*
 * Subclass of MSSkill with no added members; it behaves exactly like MSSkill.
 */
using UnityEngine;

public class MSSkillLaunchPad : MSSkill
{
}
