/*
 * When MasterAudio.Instance is null in Awake, instantiates the Sound/NewMasterAudio resource and
 * keeps the new copy in AudioObject.
 */
using UnityEngine;
public class SoundStart : MonoBehaviour
{
    public GameObject AudioObject;

	void Awake ()
    {
	    if (MasterAudio.Instance == null)
        {
            var old = GResourceManager.Load("Sound/NewMasterAudio");
            AudioObject = Instantiate(old) as GameObject;
        }
	}
}
