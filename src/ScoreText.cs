using UnityEngine;

/// <summary>
/// The HUD text that shows score numbers over an object (ScoreFont plays into it). It is a HUDText
/// of its own type so that ScoreFont finds it and not the damage HUDText beside it.
/// </summary>
public class ScoreText : HUDText
{
}
