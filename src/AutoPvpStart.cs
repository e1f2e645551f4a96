/*
 * Gathers the sprite collections and terrain materials under the scene object named pvpMap when
 * this component is enabled, and frees them when it is disabled. CollectCollection walks the map's
 * direct children. Each sprite it finds goes through AddDictionary, which keeps one collection per
 * name, and every terrain mesh material is added to a list. Unload later releases each stored
 * collection's textures and destroys the listed materials, then empties both containers. These two
 * containers are the only state shared between the enable and disable paths, so collection has to
 * happen before unloading for anything to be freed.
 */
using UnityEngine;
using System.Collections.Generic;

public class AutoPvpStart : MonoBehaviour 
{
    /// <summary>
    /// Keyed by collection name, so many sprites that share one collection produce a single entry
    /// and a single texture unload.
    /// </summary>
    private Dictionary<string, tk2dSpriteCollectionData> BackgroundObjectDic = new Dictionary<string, tk2dSpriteCollectionData>();

	private List<Material> TerrainMaterial = new List<Material>();

    protected void OnEnable()
    {
        // If no object named pvpMap exists, Find returns null and CollectCollection leaves both
        // containers empty, so OnDisable then frees nothing.
        GameObject BG = GameObject.Find("pvpMap");
        CollectCollection(BG);
    }

	protected void OnDisable()
	{
		Unload ();
	}

    public void InitializeFloor()
    {
        GameObject gameGuiRoot = GameObject.FindGameObjectWithTag("InGameUI");
        string Floorname = "floor";
        GameObject InStageFloorObject = GameObject.Find(Floorname);
    }

    protected void CollectCollection(GameObject mapManager)
    {
        // Clearing first makes a second enable rebuild both containers instead of appending to
        // entries from an earlier pass.
        BackgroundObjectDic.Clear();
		TerrainMaterial.Clear ();

        if (mapManager != null)
        {
            // Only direct children are inspected here; deeper sprites are reached only through the
            // wave manager branch below.
            for (int i = 0; i < mapManager.transform.childCount; i++)
            {
                GameObject childObj = mapManager.transform.GetChild(i).gameObject;

                if (childObj != null)
                {
                    // SkyBox
                    if (childObj.GetComponent<tk2dSprite>() != null)
                    {
                        tk2dSprite sprite = childObj.GetComponent<tk2dSprite>();
                        AddDictionary(sprite);
                    }

                    // ScrollBackground
                    if (childObj.GetComponent<ScrollBackground>() != null)
                    {
                        ScrollBackground script = childObj.GetComponent<ScrollBackground>();

                        // 1
                        if (script.Background[0] != null && script.Background[0].ob1 != null)
                        {
                            tk2dSprite sprite = script.Background[0].ob1.GetComponent<tk2dSprite>();
                            AddDictionary(sprite);
                        }

                        // 2
                        if (script.Background.Length > 1 && script.Background[1] != null && script.Background[1].ob2 != null)
                        {
                            tk2dSprite sprite = script.Background[1].ob1.GetComponent<tk2dSprite>();
                            AddDictionary(sprite);
                        }
                    }

                    // Terrain
                    if (childObj.GetComponent<Ferr2DT_PathTerrain>() != null)
                    {
                        Ferr2DT_PathTerrain tp = childObj.GetComponent<Ferr2DT_PathTerrain>();

                        // terrain material
						if (tp.GetComponent<MeshRenderer> () != null) 
						{
							// Reading materials gives this renderer its own material instances,
							// which is why Unload destroys each entry.
							Material[] mats = tp.GetComponent<MeshRenderer> ().materials;
							if (mats != null && mats.Length > 0) 
							{
								for (int jj = 0; jj < mats.Length; jj++) 
								{
									TerrainMaterial.Add (mats[jj]);
								}
							}
						}
                    }

                    // Wave3 Scroll Texture
                    if (childObj.GetComponent<WaveModeManager3>() != null)
                    {
                        WaveModeManager3 wmm = childObj.GetComponent<WaveModeManager3>();

                        if (wmm.Background != null && wmm.Background.Length > 0)
                        {
                            for (int c = 0; c < wmm.Background.Length; c++)
                            {
                                // Each entry contributes the sprites found directly under both ob1
                                // and ob2.
                                WaveModeManager3.MoveBackgorund scrll = wmm.Background[c];

                                if (scrll != null)
                                {
                                    ChildComponet(scrll.ob1);
                                    ChildComponet(scrll.ob2);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    // Child Component
    protected void ChildComponet(GameObject child)
    {
        // Looks one level down only, so a sprite on the passed object itself or on a grandchild is
        // not collected.
        for (int c = 0; c < child.transform.childCount; c++)
        {
            GameObject childObj = child.transform.GetChild(c).gameObject;
            if (childObj != null && childObj.GetComponent<tk2dSprite>() != null)
            {
                tk2dSprite sprite = childObj.GetComponent<tk2dSprite>();
                AddDictionary(sprite);
            }
        }
    }

    // 딥셔너리 값이 중복일 경우 추가하지 않음
    protected void AddDictionary(tk2dSprite sprite)
    {
        if (sprite != null)
        {
            tk2dSpriteCollectionData data = sprite.Collection;
            // Duplicates are judged by collection name alone: three sprites from a collection
            // named Sky add one entry, and a later collection with that same name is ignored.
            if (!BackgroundObjectDic.ContainsKey(data.name))
            {
                BackgroundObjectDic.Add(data.name, data);
            }
        }
    }

    protected void Unload()
    {
        foreach (KeyValuePair<string, tk2dSpriteCollectionData> pair in BackgroundObjectDic)
        {
            // The component is fetched from the collection's own GameObject, and a null result
            // skips the unload for that entry.
            tk2dSpriteCollectionData data = pair.Value.GetComponent<tk2dSpriteCollectionData>();
            if (null != data)
            {
                data.UnloadTextures(false);
            }
        }
        BackgroundObjectDic.Clear();

		for (int jj = 0; jj < TerrainMaterial.Count; jj++) {
			Material tMat = TerrainMaterial [jj];
			if (tMat != null) 
			{
				// DestroyImmediate removes the material at once instead of at the end of the
				// frame, and entries that are already destroyed compare equal to null and are
				// skipped.
				Object.DestroyImmediate(tMat);
			}
		}
		TerrainMaterial.Clear ();
    }
}
