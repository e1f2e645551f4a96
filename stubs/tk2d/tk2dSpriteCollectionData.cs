// Stand-in for 2D Toolkit: a sprite collection (definitions with name, material and bounds, and
// their lookup by name), the definitions themselves and the size setting used when a collection
// is made from a texture at run time. Nothing is drawn; textures are only held.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionSize
{
    /// <summary>Orthographic size and target height in pixels, giving the world units per pixel.</summary>
    public float orthoSize = 1;
    public float targetHeight = 640;

    public static tk2dSpriteCollectionSize Default()
    {
        return new tk2dSpriteCollectionSize();
    }
}

public class tk2dSpriteDefinition
{
    public string name = "";
    public Material material;
    public int materialId;
    /// <summary>Centre and size of the sprite's mesh, in the collection's units.</summary>
    public Vector3[] boundsData = new Vector3[2];
    public Vector3[] untrimmedBoundsData = new Vector3[2];
    /// <summary>World units per texel.</summary>
    public Vector2 texelSize = Vector2.one;

    public bool Valid { get { return name.Length != 0; } }

    public Bounds GetBounds()
    {
        return new Bounds(boundsData[0], boundsData[1]);
    }

    public Bounds GetUntrimmedBounds()
    {
        return new Bounds(untrimmedBoundsData[0], untrimmedBoundsData[1]);
    }
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
    public const int CURRENT_VERSION = 3;

    public int version;
    public bool materialIdsValid;
    public bool needMaterialInstance;
    public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];
    public bool premultipliedAlpha;
    public Material material;
    public Material[] materials = new Material[0];
    public Material[] materialInsts;
    public Texture2D[] textureInsts;
    public Texture[] textures = new Texture[0];
    public TextAsset[] pngTextures = new TextAsset[0];
    public int[] materialPngTextureId = new int[0];
    public FilterMode textureFilterMode = FilterMode.Bilinear;
    public bool textureMipMaps;
    public bool allowMultipleAtlases;
    public string spriteCollectionGUID;
    public string spriteCollectionName;
    public string assetName = "";
    public bool loadable;
    public float invOrthoSize = 1;
    public float halfTargetHeight = 1;
    public int buildKey;
    public string dataGuid = "";
    public bool managedSpriteCollection;
    public bool hasPlatformData;
    public string[] spriteCollectionPlatforms;
    public string[] spriteCollectionPlatformGUIDs;

    private Dictionary<string, int> spriteNameLookupDict;

    public bool Transient { get; set; }

    public int Count { get { return inst.spriteDefinitions.Length; } }

    /// <summary>The collection that holds the definitions (this one; platform variants are not loaded).</summary>
    public tk2dSpriteCollectionData inst { get { return this; } }

    public int FirstValidDefinitionIndex
    {
        get
        {
            for (int i = 0; i < inst.spriteDefinitions.Length; i++)
            {
                if (inst.spriteDefinitions[i].Valid) return i;
            }
            return -1;
        }
    }

    public tk2dSpriteDefinition FirstValidDefinition
    {
        get
        {
            int index = FirstValidDefinitionIndex;
            return index < 0 ? null : inst.spriteDefinitions[index];
        }
    }

    public int GetSpriteIdByName(string name)
    {
        return GetSpriteIdByName(name, 0);
    }

    /// <summary>The id of the named sprite, or defaultValue when the collection has none.</summary>
    public int GetSpriteIdByName(string name, int defaultValue)
    {
        inst.InitDictionary();
        int id;
        if (name != null && inst.spriteNameLookupDict.TryGetValue(name, out id)) return id;
        return defaultValue;
    }

    public tk2dSpriteDefinition GetSpriteDefinition(string name)
    {
        int id = GetSpriteIdByName(name, -1);
        return id == -1 ? null : inst.spriteDefinitions[id];
    }

    /// <summary>Builds the name lookup once; the first definition of a name wins.</summary>
    public void InitDictionary()
    {
        if (spriteNameLookupDict != null) return;
        spriteNameLookupDict = new Dictionary<string, int>();
        for (int i = 0; i < spriteDefinitions.Length; i++)
        {
            if (spriteDefinitions[i] != null && !spriteNameLookupDict.ContainsKey(spriteDefinitions[i].name))
                spriteNameLookupDict[spriteDefinitions[i].name] = i;
        }
    }

    public bool IsValidSpriteId(int id)
    {
        return id >= 0 && id < inst.spriteDefinitions.Length && inst.spriteDefinitions[id].Valid;
    }

    /// <summary>Points each definition's materialId at its material in materials.</summary>
    public void InitMaterialIds()
    {
        if (inst.materialIdsValid) return;
        List<Material> list = new List<Material>(inst.materials);
        foreach (tk2dSpriteDefinition def in inst.spriteDefinitions)
        {
            if (def.material == null) continue;
            int index = list.IndexOf(def.material);
            if (index < 0)
            {
                index = list.Count;
                list.Add(def.material);
            }
            def.materialId = index;
        }
        inst.materials = list.ToArray();
        inst.materialIdsValid = true;
    }

    /// <summary>
    /// A new collection on a new GameObject with one sprite per name, cut from the texture at the
    /// given pixel rect and anchored at the given pixel offset from the rect's top left.
    /// </summary>
    public static tk2dSpriteCollectionData CreateFromTexture(Texture texture, tk2dSpriteCollectionSize size, string[] names, Rect[] regions, Vector2[] anchors)
    {
        GameObject go = new GameObject("SpriteCollection");
        tk2dSpriteCollectionData data = go.AddComponent<tk2dSpriteCollectionData>();
        data.Transient = true;
        data.version = CURRENT_VERSION;
        data.invOrthoSize = 1.0f / size.orthoSize;
        data.halfTargetHeight = size.targetHeight * 0.5f;
        data.material = new Material(Shader.Find("tk2d/BlendVertexColor"));
        data.material.mainTexture = texture;
        data.materials = new Material[] { data.material };
        data.textures = new Texture[] { texture };

        float unitsPerPixel = 2.0f * size.orthoSize / size.targetHeight;
        data.spriteDefinitions = new tk2dSpriteDefinition[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            Rect region = regions[i];
            Vector2 anchor = anchors[i];
            tk2dSpriteDefinition def = new tk2dSpriteDefinition();
            def.name = names[i];
            def.material = data.material;
            def.texelSize = new Vector2(unitsPerPixel, unitsPerPixel);
            Vector3 center = new Vector3((region.width * 0.5f - anchor.x) * unitsPerPixel, (anchor.y - region.height * 0.5f) * unitsPerPixel, 0);
            Vector3 extent = new Vector3(region.width * unitsPerPixel, region.height * unitsPerPixel, 0);
            def.boundsData = new Vector3[] { center, extent };
            def.untrimmedBoundsData = new Vector3[] { center, extent };
            data.spriteDefinitions[i] = def;
        }
        data.InitMaterialIds();
        return data;
    }

    /// <summary>
    /// As CreateFromTexture, from a sprite list: one sprite a line, "name x y width height" in
    /// pixels, anchored at its centre.
    /// </summary>
    public static tk2dSpriteCollectionData CreateFromTexturePacker(tk2dSpriteCollectionSize size, string texturePackerData, Texture texture)
    {
        List<string> names = new List<string>();
        List<Rect> regions = new List<Rect>();
        List<Vector2> anchors = new List<Vector2>();
        foreach (string line in texturePackerData.Split('\n'))
        {
            string[] parts = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 5) continue;
            float w = float.Parse(parts[3]), h = float.Parse(parts[4]);
            names.Add(parts[0]);
            regions.Add(new Rect(float.Parse(parts[1]), float.Parse(parts[2]), w, h));
            anchors.Add(new Vector2(w * 0.5f, h * 0.5f));
        }
        return CreateFromTexture(texture, size, names.ToArray(), regions.ToArray(), anchors.ToArray());
    }

    public void ResetPlatformData()
    {
        hasPlatformData = false;
        spriteCollectionPlatforms = new string[0];
        spriteCollectionPlatformGUIDs = new string[0];
    }

    /// <summary>Drops the textures loaded for this collection (and, with destroyInstances, its material copies).</summary>
    public void UnloadTextures(bool destroyInstances)
    {
        textureInsts = null;
        if (destroyInstances) materialInsts = null;
    }
}
