/*
 * Marker property attribute with no data or logic of its own; it only tags a field.
 */
using UnityEngine;

public class EnumFlagsAttribute : PropertyAttribute
{
	public EnumFlagsAttribute()
	{

	}
}
