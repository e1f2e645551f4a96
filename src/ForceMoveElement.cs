/*
 * Unity component holding one public serialized float value named force.
 */
using UnityEngine;

public class ForceMoveElement : MonoBehaviour {

	public float	force;
}
