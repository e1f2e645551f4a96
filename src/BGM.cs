/*
 * Keeps a lazily found single BGM instance, and on Start asks SoundManager, if one exists, to loop
 * the in-game track at this object's position.
 */
using UnityEngine;
public class BGM : MonoBehaviour 
{
	static BGM s_instance;
	public bool sound_toggle;
	public static BGM Instance()
	{
		if(s_instance == null)
		{
			s_instance = FindObjectOfType(typeof(BGM)) as BGM;
		}
		return s_instance;
	}

	void Start () 
	{
		if(SoundManager.Instance() != null)
			SoundManager.Instance().Play(SOUND_ID.bgm_ingame, transform.position, true);
	}
	
	void Update () 
	{
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{	
	}

	public void SoundToggle()
	{
		if(sound_toggle == true)
		{
			sound_toggle = !sound_toggle;
			// Acts on this object's own AudioSource, not on the looping source that SoundManager
			// creates under itself.
			audio.Stop ();
		}
	}
}
