/*
 * On enable, waits a random time between _minTime and _maxTime, finds the character whose ID
 * matches _targetID, sends it one randomly chosen MoveElement through a "ForceMove" message, then
 * schedules the next wait. The cycle repeats while the object stays active.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ForceMoveController : MonoBehaviour
{
	public int		_sectorID		= 0;

	public int		_targetID		= 0;

	public float	_minTime		= 0.0f;
	public float	_maxTime		= 0.0f;

	public GameObject[]	_moveElementObjs;

	public MoveElement[]	_moveElements;

	void OnEnable()
	{
		SetForceMoveTime();
	}

	private void SetForceMoveTime()
	{
		float	forceMoveTime	= UnityEngine.Random.Range(_minTime, _maxTime);
		StartCoroutine(ForceMoveTime( forceMoveTime));
	}

	private IEnumerator ForceMoveTime( float _delayTime )
	{
		yield return new WaitForSeconds(_delayTime);

		MSGameObject targetObj	= CharacterManager.Instance.CharacterList.Find(rhs => rhs.ID == _targetID);
		if( targetObj != null )
		{
			if( _moveElements != null )
			{
				// The integer overload of Random.Range excludes its upper bound, so the index runs
				// from 0 to Length - 1.
				int selectedIndex	= UnityEngine.Random.Range(0, _moveElements.Length);

				// RequireReceiver makes Unity log an error when nothing on the object handles
				// ForceMove.
				targetObj.ComponentsObject.SendMessage("ForceMove", _moveElements[selectedIndex], SendMessageOptions.RequireReceiver);
			}
		}

		SetForceMoveTime();
	}
}
