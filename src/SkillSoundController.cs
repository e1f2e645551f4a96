/*
 * Holds a list of sound names set on the component.
 */
using UnityEngine;

public class SkillSoundController : MonoBehaviour 
{
	public string[] SoundNames;
	
	public string GetStartSound()
	{
		if(SoundNames != null)
		{
			foreach(string str in SoundNames)
			{

			}
		}
		
		return null;
	}
}
