/*
 * Same shape as Boom: an explosion reference plus a trigger check for a parent named Ground.
 */
using UnityEngine;

public class Boomsmall : MonoBehaviour {
	public GameObject explore;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter( Collider other)
	{			
		if( other.collider.transform.parent.gameObject.name == "Ground")
		{
		}
	}
}
