/*
 * Preloads one instance of the configured bullet once its asset download finishes. OnSetInfo
 * broadcasts PassiveBullet with the bullet name, power percent, search flag, damage range and
 * object tag.
 */
using UnityEngine;

public class SkillPassiveTickBullet : MonoBehaviour
{
    public string bulletName;
    public bool isSearchTarget = false;
	void Awake()
	{
		if( !string.IsNullOrEmpty( bulletName ) )
		{
			StartCoroutine( AssetManager.Instance.Down("Bullets/" + bulletName, delegate( object u ){			
				SpawnManager.PreloadBullet(bulletName, 1);
               } ,null ) );
		}
	}
    
    private void OnSetInfo( MSSkill info )
    {
        GMessenger<string, int, bool, int, int, EObjectTags>.Broadcast("PassiveBullet", bulletName, info.Property.PowerPercent, isSearchTarget, info.Property.MinDamage, info.Property.MaxDamage, info.State.ObjectTag);
    }
}
