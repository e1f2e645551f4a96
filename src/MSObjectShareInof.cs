using UnityEngine;

/// <summary>
/// Values the states and actions of one object share: the time scale its animations play at
/// (slow and time-change effects lower it) and the colour its skeleton is tinted back to after a
/// hit flash (frost, slow and time-zero effects change it).
/// </summary>
public class MSObjectShareInof : MonoBehaviour
{
    public float OrignalTimeScale = 1.0f;
    public Color OrignalColor = Color.white;
}
