/*
 * An MSSkill subclass that declares only an empty constructor.
 */
using UnityEngine;

public class MSSlugSkill : MSSkill 
{
	public MSSlugSkill(){}
}
