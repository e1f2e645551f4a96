/*
 * Gathers the sprite collections and terrain materials used by a map's background objects so they
 * can be released together later. Start scans the direct children of mapManager: plain tk2dSprite
 * objects, the first two ScrollBackground layers, the children of each WaveModeManager3 background
 * pair, and the materials of Ferr2DT_PathTerrain mesh renderers. Collections pass through
 * AddDictionary into a dictionary keyed by name, and materials go into a list. Unload then unloads
 * each collection's textures and destroys each material, so it releases only what Start gathered
 * before it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SurvivalMapData : MonoBehaviour
{
    public GameObject mapManager = null;
    public GameObject ground = null;
    public GameObject Sector = null;
    public GameObject wave = null;
    /// <summary>
    /// Keyed by collection name, so a collection shared by many sprites is stored and unloaded
    /// once.
    /// </summary>
    Dictionary<string , tk2dSpriteCollectionData> BackgroundObjectDic = new Dictionary<string , tk2dSpriteCollectionData>();
    /// <summary>
    /// Holds materials read from terrain renderers. Unload destroys them with DestroyImmediate
    /// rather than only dropping the references.
    /// </summary>
    List<Material> TerrainMaterial = new List<Material>();

    //==============================================
    public void Unload()
    {
    	foreach(KeyValuePair<string, tk2dSpriteCollectionData> pair in BackgroundObjectDic)
        {
           tk2dSpriteCollectionData data = pair.Value.GetComponent<tk2dSpriteCollectionData>();
            if(null != data)
            {
                data.UnloadTextures(false);
            }
        }
        
        // Clearing after unloading means a second Unload call finds no collections left to unload.
        BackgroundObjectDic.Clear();


        for(int i = 0;i < TerrainMaterial.Count;i++)
        {
            Material mYgMaterial = TerrainMaterial[i];
		    if(mYgMaterial != null)
		    {
                DestroyImmediate(mYgMaterial);
            }
        }
        TerrainMaterial.Clear();
    }
    //==================================
    void OnDestroy()
    {
    }

    void Start()
    {
        // Clearing first drops entries from any earlier scan without unloading them.
        BackgroundObjectDic.Clear();
        TerrainMaterial.Clear();

        if (mapManager != null)
        {
            // Only direct children are scanned. Deeper objects are reached only through the
            // ScrollBackground and WaveModeManager3 cases below.
            for (int i = 0; i < mapManager.transform.childCount; i++)
            {
                GameObject OB = mapManager.transform.GetChild(i).gameObject;
                if (OB != null)
                {
                    if (OB.GetComponent<tk2dSprite>() != null)
                    {
                        tk2dSprite sprite = OB.GetComponent<tk2dSprite>();
                        AddDictionary(sprite);
                    }
                    if (OB.GetComponent<ScrollBackground>() != null)
                    {
                        ScrollBackground scrollBackground = OB.GetComponent<ScrollBackground>();
                        if (scrollBackground.Background[0] != null && scrollBackground.Background[0].ob1 != null)
                        {
                            tk2dSprite sprite = scrollBackground.Background[0].ob1.GetComponent<tk2dSprite>();
                            AddDictionary(sprite);
                        }

                        if (scrollBackground.Background.Length > 1 && scrollBackground.Background[1] != null && scrollBackground.Background[1].ob2 != null)
                        {
                            tk2dSprite sprite = scrollBackground.Background[1].ob1.GetComponent<tk2dSprite>();
                            AddDictionary(sprite);
                        }
                    }
                    if (OB.GetComponent<Ferr2DT_PathTerrain>() != null)
                    {
	                    Ferr2DT_PathTerrain m_pTerrain = OB.GetComponent<Ferr2DT_PathTerrain>();
	                    if (m_pTerrain.GetComponent<MeshRenderer>() != null)
	                    {
		                    // Reading materials from a MeshRenderer gives that renderer its own
		                    // material instances, which is why Unload destroys them.
		                    Material[] mtls = m_pTerrain.GetComponent<MeshRenderer>().materials;
		                    if (mtls != null && mtls.Length > 0)
		                    {
			                    for (int j = 0; j < mtls.Length; j++)
			                    {
				                    TerrainMaterial.Add(mtls[j]);
			                    }
		                    }
	                    }
                    }
                    if (OB.GetComponent<WaveModeManager3>() != null)
                    {
                    	WaveModeManager3 mWave = OB.GetComponent<WaveModeManager3>();
                    	if (mWave.Background != null && mWave.Background.Length > 0)
                    	{
                    		for (int j = 0; j < mWave.Background.Length; j++)
                    		{
                    			WaveModeManager3.MoveBackgorund mBack = mWave.Background[j];
                    			if (mBack != null)
                    			{
                    				// Both objects of each background pair are searched, but only
                    				// one level deep.
                    				ChildComponet(mBack.ob1);
                    				ChildComponet(mBack.ob2);
                    			}
                    		}
                    	}
                    }
                }
            }
        }
    }

    void ChildComponet(GameObject child)
    {
    	// Looks at immediate children only. A sprite on child itself is not added.
    	for (int i = 0;i < child.transform.childCount;i ++)
    	{
    		GameObject child_OB = child.transform.GetChild(i).gameObject;
    		if (child_OB != null)
    		{
    			if(child_OB.GetComponent<tk2dSprite>() != null)
    			{
    				tk2dSprite sprite = child_OB.GetComponent<tk2dSprite>();
                    AddDictionary(sprite);
    			}
    		}
    	}
    }

    void AddDictionary(tk2dSprite sprite)
    {
        if (sprite != null)
        {
            tk2dSpriteCollectionData set = sprite.Collection;
            // The first collection seen under a name is kept and later ones with the same name are
            // ignored. For example, two sprites from collections both named "Sky" add one entry.
            if (!BackgroundObjectDic.ContainsKey(set.name))
            {
                BackgroundObjectDic.Add(set.name, set);
            }
        }
    }
}
