/*
 * Scrolls a set of cloud objects leftwards each physics step and wraps each one back to a shared
 * start x once it passes the end x.
 */
using UnityEngine;
using System.Collections.Generic;

public class CloundManager : MonoBehaviour {

	public GameObject StartPos;
	public GameObject EndPos;
	public List<GameObject> Clounds = new List<GameObject>();
	public List<float> CloundSpeed = new List<float>();
	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {

		for(int i = 0; i < Clounds.Count ; i ++)
		{
			// Clounds and CloundSpeed are paired by index. A speed of 0.5 with a 0.02 s fixed step
			// moves the cloud 1 unit left.
			Clounds[i].transform.Translate(-CloundSpeed[i] * Time.fixedDeltaTime * 100,0,0);
			if(Clounds[i].transform.position.x < EndPos.transform.position.x)
			{
				Clounds[i].transform.position = new Vector3(StartPos.transform.position.x,Clounds[i].transform.position.y,Clounds[i].transform.position.z);
			}
		}
		
	}

	public void resetClound()
	{
	}

	/// <summary>
	/// Every call overwrites the StartPos and EndPos that all clouds share.
	/// </summary>
	public void addClound (GameObject _startPos, GameObject _endPos, GameObject _clound,float _cloundSpeed)
	{
		StartPos = _startPos;
		EndPos = _endPos;
		Clounds.Add(_clound);
		CloundSpeed.Add(_cloundSpeed);
	}
}
