/*
 * Looks up slug entries by name. GetInGameSlug scans slugList and returns the last entry whose
 * name equals slugName, or null, and ignores skinName. GetUISlug always returns null. OnEnable
 * clears the two static lists, which every SlugWarehouse instance shares.
 */
using UnityEngine;
using System.Collections;

public class SlugWarehouse : MonoBehaviour
{
	public MSSlug[] slugList;
	public static ArrayList mySlugList = new ArrayList();
	public static ArrayList skinList = new ArrayList();
	
    void Awake()
    {
    }
	
    void OnEnable()
    {
		mySlugList.Clear();
		skinList.Clear();
    }
    
    public void Initialize()
    {
    }

	public MSSlug GetInGameSlug(string slugName, string skinName)
	{
		MSSlug returnSlug = null;
		
		foreach(MSSlug slug in slugList)
		{
			if (slug.name == slugName)
			{
				returnSlug = slug;
			}
			else
				continue;
		}
		return returnSlug;
	}

	public MSSlug GetUISlug(string slugName, string skinName)
    {
		MSSlug returnSlug = null;
		
		return returnSlug;
    }
}
