/*
 * Plays SoundName from Play(string) when IsEnablPlay is true, or from a hit trigger's DoAction
 * when it is false.
 */
using UnityEngine;

public class SoundPlayer : GTriggerAction
{
	/// <summary>触发播放的音效</summary>
	public string SoundName;

	/// <summary>是否直接播放,如果为fasle则在需要在合适的时机调用Play</summary>
	public bool IsEnablPlay = true;

	public void Play( string soundName )
	{
		SoundName = soundName;

		if (IsEnablPlay)
			Play();
	}

	private void Play()
	{
		// An empty name plays nothing and leaves the action unexecuted.
		if (!string.IsNullOrEmpty(SoundName))
		{
			_isExecuted = true;
			PlaySoundResult result = MasterAudio.PlaySound(SoundName);
			if (result == null)
			{
				// If the direct call returns null, retries through "skill_sound", passing
				// SoundName as the last argument.
				MasterAudio.PlaySound("skill_sound", 1f,1f,0f, SoundName);
			}
		}
	}

	public override void DoAction (Transform other)
	{
		if (!IsEnablPlay)
			Play();
	}
}
