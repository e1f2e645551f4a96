/*
 * Gives a sortable item its Size; the horizontal group reads only Size.x.
 */
using UnityEngine;

public class GUISortItem : MonoBehaviour 
{
	public Vector2 Size;
}
