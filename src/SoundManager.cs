/*
 * Plays clips chosen by SOUND_ID from a serialized array, creating one GameObject with an
 * AudioSource for each call. Non-looping sounds are destroyed after their clip's length. A master
 * volume is kept in PlayerPrefs under "Sound"; Awake reads it, and isSoundPlay pushes it to every
 * child AudioSource.
 */
using UnityEngine;
public class SoundManager : MonoBehaviour 
{
	static SoundManager s_instance;

	[SerializeField] private AudioClip[] m_arrayAudioClip = null;
	private Transform m_MyTransform = null;
	private float m_fVolume = 1;

	private bool sound_toggle = false;

	public static SoundManager Instance()
	{
		if(s_instance == null)
		{
			s_instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
		}
		return s_instance;
	}
	
	void Awake()
	{
		// Awake overwrites the cached instance, so the last manager to wake becomes the one
		// Instance returns.
		s_instance = this;
		m_MyTransform = transform;
		
		m_fVolume = PlayerPrefs.GetFloat("Sound");

		// GetFloat yields 0 for a missing key, so a first run uses full volume 1.
		if (m_fVolume == 0)
		{
			m_fVolume = 1;
		}

		var arrAudioSource = m_MyTransform.GetComponentsInChildren<AudioSource >();
		for (int i = 0 ; i < arrAudioSource.Length ; ++i)
		{
			arrAudioSource[i].volume = m_fVolume;
		}
	}
	public AudioSource Play(SOUND_ID audioId, Transform emitter, bool loop)
	{
		return Play(audioId, emitter, 1, 1, loop);
	}	
	public AudioSource Play(SOUND_ID audioId, Transform emitter, float volume, bool loop)
	{
		return Play(audioId, emitter, volume, 1, loop);
	}	
	
	public AudioSource Play(SOUND_ID audioId, Transform emitter, float volume, float pitch, bool loop)
	{
		// The enum value is used directly as an array index, so it must fall inside
		// m_arrayAudioClip.
		AudioClip soundClip = m_arrayAudioClip[(int)audioId];		
		var soundObject = new GameObject("Audio: " + soundClip.name);
		soundObject.transform.position = emitter.position;
		// Parenting to the emitter makes the sound follow it and vanish if the emitter is
		// destroyed.
		soundObject.transform.parent = emitter;
		var Audio = soundObject.AddComponent<AudioSource>();
		Audio.clip = soundClip;
		
		Audio.volume = m_fVolume; //Sound Volume
		
		Audio.pitch = pitch;
		Audio.loop = loop;
		Audio.Play();
		if(loop == false)
		{
			Destroy(soundObject, soundClip.length);
		}
		
		return Audio;		
	}
	// Do not change the volume of this function
	public AudioSource Play(SOUND_ID audioId, Vector3 point, bool loop)
	{
		return Play(audioId, point, 1, 1, loop);
	}	

	public AudioSource Play(SOUND_ID audioId, Vector3 point, float volume, bool loop)
	{
		return Play(audioId, point, volume, 1, loop);
	}	
	
	public AudioSource Play(SOUND_ID audioId, Vector3 point, float volume, float pitch, bool loop)
	{
		AudioClip soundClip = m_arrayAudioClip[(int)audioId];		
		
		if(soundClip)
		{
			var soundObject = new GameObject("Audio: " + soundClip.name);
			soundObject.transform.position = point;
			// Parented under the manager, so isSoundPlay later reaches this source and sets its
			// volume.
			soundObject.transform.parent = m_MyTransform;
			var Audio = soundObject.AddComponent<AudioSource>();
			Audio.clip = soundClip;
			Audio.volume = volume;
			Audio.pitch = pitch;
			Audio.loop = loop;
			Audio.Play();
			if(loop == false)
			{
				Destroy(soundObject, soundClip.length);
			}
			
			return Audio;		
		}

		// Returned when the array slot holds no clip.
		return null;
	}	
	public AudioSource PlaySchedule(SOUND_ID audioId, Vector3 point, float playTime)
	{
		AudioClip soundClip = m_arrayAudioClip[(int)audioId];		
		
		if(soundClip)
		{
			var soundObject = new GameObject("Audio: " + soundClip.name);
			soundObject.transform.position = point;
			soundObject.transform.parent = m_MyTransform;
			var Audio = soundObject.AddComponent<AudioSource>();
			Audio.clip = soundClip;
			Audio.volume = 1;
			Audio.pitch = 1;
			Audio.loop = true;
			// playTime serves both as the start time on the audio DSP clock and as the number of
			// seconds until the object is destroyed.
			Audio.PlayScheduled(playTime);
			Destroy(soundObject, playTime);
			return Audio;		
		}
		
		return null;
	}
	public void Stop(AudioSource audioSource)
	{
		// Destroys the whole host object, so pass only sources created by these Play methods.
		Destroy(audioSource.gameObject);
	}

	public void isSoundPlay(bool bPlay)
	{
		if (bPlay)
		{
			m_fVolume = 1f;			
		}
		else
		{
			// -1 is nonzero, so Awake keeps it; AudioSource clamps volume to the range 0 to 1,
			// which leaves sources silent.
			m_fVolume = -1f;
		}		

		PlayerPrefs.SetFloat("Sound", m_fVolume);

		// Update to object
		var arrAudioSource = m_MyTransform.GetComponentsInChildren<AudioSource>();
		for (int i = 0; i < arrAudioSource.Length; ++i)
		{
			arrAudioSource[i].volume = m_fVolume;
		}
	}
}
