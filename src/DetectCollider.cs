/*
 * Calls Action whenever a collider tagged EnemyBody enters this trigger.
 */
using UnityEngine;

public class DetectCollider : MonoBehaviour {

	public System.Action Action;
	void OnTriggerEnter(Collider other) {
		if (other.collider.tag == "EnemyBody" && Action != null)
			Action();
	}
}
