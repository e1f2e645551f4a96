/*
 * Forces the local rotation back to identity every frame, cancelling rotation inherited from
 * elsewhere.
 */
using UnityEngine;

public class GKeepRotation : MonoBehaviour
{
	private Transform 					_cachedTrans;
	private void Awake()
	{
		_cachedTrans						= transform;
	}

	private void Update()
	{
		_cachedTrans.localRotation			= Quaternion.identity;
	}
}
