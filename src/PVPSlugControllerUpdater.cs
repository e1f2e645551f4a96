/*
 * Empties the base after-load initialization; Locomotion checks for this type.
 */
using UnityEngine;

public class PVPSlugControllerUpdater : SlugControllerUpdater
{
	protected override void Broadcast_InitializeAfterDataLoad()
	{
	}
}
