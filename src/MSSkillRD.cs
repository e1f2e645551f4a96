/*
 * An MSSkill subclass with an empty constructor and empty Start and Update methods.
 */
using UnityEngine;

public class MSSkillRD : MSSkill
{
	public MSSkillRD(){}

	void Start () {
	}
	void Update () {
	}
}
