/*
 * Awake preloads one instance of each configured effect name that is not empty. OnSetInfo
 * broadcasts "BloodFrenzy" with the power percent, min and max damage divided by 100, both effect
 * names and the source object, leaving the effect itself to listeners.
 */
using UnityEngine;

/// <summary>
/// Blood message 브로드캐스트
/// </summary>
public class SkillBloodFrenzy : MonoBehaviour
{
	public string bloodFrenzyKillEffect = string.Empty;
	public string bloodFrenzyEffect = string.Empty;

	void Awake()
	{
		if (!string.IsNullOrEmpty(bloodFrenzyKillEffect))
			SpawnManager.PreloadEffect(bloodFrenzyKillEffect, 1);
		if (!string.IsNullOrEmpty(bloodFrenzyEffect))
			SpawnManager.PreloadEffect(bloodFrenzyEffect, 1);
	}

    void OnSetInfo(MSSkill info)
    {
        GMessenger<int,float,float,string,string,IGBaseicState>.Broadcast("BloodFrenzy", info.Property.PowerPercent, info.Property.MinDamage/100, info.Property.MaxDamage/100, bloodFrenzyKillEffect, bloodFrenzyEffect, info.SourceObject);        
    }
}
