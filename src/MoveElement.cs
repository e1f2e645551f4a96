/*
 * Pairs a world position with a float force in one value struct.
 */
using UnityEngine;

public struct MoveElement
{
	public Vector3 position;

	public float force;
}
