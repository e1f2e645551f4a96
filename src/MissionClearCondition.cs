/*
 * Empty base type that marks a component as a mission clear condition.
 */
using UnityEngine;

public class MissionClearCondition : MonoBehaviour {
	
}
