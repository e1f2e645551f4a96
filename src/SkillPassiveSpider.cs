/*
 * Prepares a passive spider bullet and announces the skill. Awake downloads the bullet asset,
 * creates one instance, puts it away (disabled or pooled) and releases the asset. OnSetInfo
 * broadcasts PassiveSpider with the skill and the bullet name.
 */
using UnityEngine;

public class SkillPassiveSpider : MonoBehaviour
{
    public string bulletName;

    void Awake()
    {
		// An empty name skips loading entirely.
		if( !string.IsNullOrEmpty( bulletName ) )
		{
			StartCoroutine( AssetManager.Instance.Down("Bullets/" + bulletName, delegate( object u ){
					var bullet = MSObjectGenerator.Instance.GenerateBullet(bulletName);
					if(bullet != null)
					{
                        if (bullet.GetComponent<GObjectAutoDespawner>() && bullet.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
                        {
                            bullet.SetActive(false);
                        }
                        else
                        {
                            SpawnManager.Despawn(EPoolTypes.MSBullet, bullet.transform);
						}
						// The asset is released only when a bullet instance was generated.
						Resource.UnloadAsset("Bullets/" + bulletName, false);
                    }             
                } ,null ) );
		}

	}

    private void OnSetInfo( MSSkill info )
    {
        GMessenger<MSSkill, string>.Broadcast("PassiveSpider", info, bulletName);        
    }
}
