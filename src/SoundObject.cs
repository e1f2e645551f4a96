/*
 * Plays soundName through MasterAudio each time the object is enabled, unless the name is empty.
 */
using UnityEngine;

public class SoundObject : MonoBehaviour
{
    public string soundName;

    void OnEnable()
    {
        if (string.IsNullOrEmpty(soundName) == false)
        {
            MasterAudio.PlaySound(soundName);
        }
    }
}
