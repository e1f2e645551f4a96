/*
 * Caches bullet rows from the BulletData text asset in a static dictionary keyed by ID. Get loads
 * on first use and returns null for unknown IDs, and Clear empties the cache so the next Get
 * reloads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BulletTable
{
    // 表数据
    public static Dictionary<int, ResBullet> datas = new Dictionary<int, ResBullet>();

    public static string CSVText
    {
        get
        {
            TextAsset asset = Resources.Load<TextAsset>("Table/Text/BulletData");
            if (asset != null)
                return asset.text;

            return null;
        }
    }
    public static void Load(string text)
    {
        List<ResBullet> listTmp = new List<ResBullet>();
        listTmp = TableLoader<ResBullet>.LoadFromText(text);
        Init(listTmp);
    }
    public static void Init(List<ResBullet> temps)
    {
        for (int i = 0; i < temps.Count; i++)
        {
            // Dictionary.Add throws on a duplicate ID, so Load must start from an empty table or
            // follow a Clear.
            datas.Add(temps[i].ID, temps[i]);
        }
    }

    /// <summary>
    /// With the default argument this only ensures the table is loaded, and returns null unless a
    /// row has ID -1.
    /// </summary>
    public static ResBullet Get( int id = -1 )
    {
        if ( datas.Count <= 0 )
        {
            Load( CSVText );
        }

        if (datas.ContainsKey(id))
            return datas[id];
        return null;
    }

    public static int Count()
    {
        return datas.Count;
    }

    public static void Clear()
    {
        datas.Clear();
    }
}
