/*
 * Empty subclass of MSObject used as the base for skills such as GSlugSkill.
 */
using UnityEngine;

public class GSkill : MSObject 
{
	
}
