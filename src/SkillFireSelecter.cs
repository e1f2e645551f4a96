/*
 * Base that fires a skill, finishes, and holds a NextFireTime delay.
 */
using UnityEngine;

public abstract class SkillFireSelecter : MonoBehaviour {
	public float NextFireTime = 0.3f;
	public abstract void Fire(MSSkill skill);
	public abstract void Finish();
}
