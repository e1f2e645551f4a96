/*
 * Records the colliders inside this object's trigger and, when PageDown is pressed, passes each
 * enabled one's object and tag to GLog.LogEditor.
 */
using UnityEngine;
using System.Collections.Generic;


public class GTriggerChecker : MonoBehaviour {

	List<Collider> _triggerObjects = new List<Collider>();
	
	void OnTriggerEnter(Collider other) {
		_triggerObjects.Add (other);
	}
	
	void OnTriggerExit(Collider other) {
		_triggerObjects.Remove (other);
	}
	
	void OnGUI()
	{
		if(Input.GetKeyDown(KeyCode.PageDown))
		{
			foreach(Collider c in _triggerObjects)
			{
				if(c.enabled)
				{
					GLog.LogEditor("object : {0}, tags : {1}", c.gameObject, c.tag);
				}
			}
		}
	}
}
