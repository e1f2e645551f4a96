using UnityEngine;

/// <summary>
/// Marks the part of a waypoint chaser that turns toward its target. SkillMagicChaserParticlePad
/// finds these under the pad and sets their local rotation: identity to face right, 180 degrees
/// about Y to face left.
/// </summary>
public class GWapointRotation : MonoBehaviour
{
}
