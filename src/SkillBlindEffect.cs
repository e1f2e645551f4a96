/*
 * Holds only a public integer ID; the class has no behaviour of its own.
 */
using UnityEngine;

public class SkillBlindEffect : MonoBehaviour {
	public int ID;
}
