/*
 * Describes fixed objects and caches their rows from the ObjectData text asset. ResObjectData is
 * one row: it extends ResUnit and supplies the collider radius through an override. Collider and
 * block box settings such as center and size are kept as raw strings. FixedObjectTable indexes
 * rows by ID and loads lazily on the first Get. It has no Clear, so nothing in this class empties
 * the dictionary once it is filled.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 物件单位数据
/// </summary>
public class ResObjectData : ResUnit
{
    int id;
    string name;
    string basePrefabName;
    string skeletonAnimationPath;

    /// <summary>
    /// Stored as text, not as a vector; this class does no parsing of it.
    /// </summary>
    string colliderCenter;
    float colliderRadius;
    float colliderHeight;
    int colliderDirection;

    /// <summary>
    /// Block box tag, center and size are all stored as strings and are not parsed here.
    /// </summary>
    string m_blockBoxTag;
    string m_blockBoxCenter;
    string m_blockBoxSize;

    public int ID
    {
        get { return id; }
        set { id = value; }
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public string BasePrefabName
    {
        get { return basePrefabName; }
        set { basePrefabName = value; }
    }

    public string SkeletonAnimationPath
    {
        get { return skeletonAnimationPath; }
        set { skeletonAnimationPath = value; }
    }

    public string ColliderCenter
    {
        get { return colliderCenter; }
        set { colliderCenter = value; }
    }

    /// <summary>
    /// Overrides ResUnit's property, so code working through the base type gets this row's radius.
    /// </summary>
    public override float ColliderRadius
    {
        get { return colliderRadius; }
        set { colliderRadius = value; }
    }

    public float ColliderHeight
    {
        get { return colliderHeight; }
        set { colliderHeight = value; }
    }

    public int ColliderDirection
    {
        get { return colliderDirection; }
        set { colliderDirection = value; }
    }

    public string BlockBoxTag
    {
        get { return m_blockBoxTag; }
        set { m_blockBoxTag = value; }
    }

    public string BlockBoxCenter
    {
        get { return m_blockBoxCenter; }
        set { m_blockBoxCenter = value; }
    }

    public string BlockBoxSize
    {
        get { return m_blockBoxSize; }
        set { m_blockBoxSize = value; }
    }
}

public class FixedObjectTable
{
    public static Dictionary<int, ResObjectData> datas = new Dictionary<int, ResObjectData>();

    public static string CSVText
    {
        get
        {
            TextAsset asset = Resources.Load<TextAsset>("Table/Text/ObjectData");
            if (asset != null)
                return asset.text;

            return null;
        }
    }

    /// <summary>
    /// 从文本中加载数据表
    /// </summary>
    /// <param name="text"></param>
    public static void Load(string text)
    {
        List<ResObjectData> listTmp = new List<ResObjectData>();
        listTmp = TableLoader<ResObjectData>.LoadFromText(text);
        Init(listTmp);
    }

    public static void Init(List<ResObjectData> temps)
    {
        for (int i = 0; i < temps.Count; i++)
        {
            // Dictionary.Add throws on a repeated ID, so calling Load again with rows already
            // present throws.
            datas.Add(temps[i].ID, temps[i]);
        }
    }

    public static ResObjectData Get( int id = -1 )
    {
        // Get with the default -1 only ensures the table is loaded, and returns null unless a row
        // has that ID.
        if (datas.Count <= 0)
        {
            Load( CSVText );
        }

        if (datas.ContainsKey(id))
            return datas[id];

        return null;
    }
}
