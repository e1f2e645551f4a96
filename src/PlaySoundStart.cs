/*
 * Adds nothing to SoundPlayer; only its component type differs.
 */
using UnityEngine;

public class PlaySoundStart : SoundPlayer
{
}
