/*
 * Serves slug rows from GameDataManager's shared list, filled from binary bytes by CallBack or
 * from the BasicSlug text asset by Load. Get and DataList both load the text when the list is
 * empty. Only Get runs Init, and only on the row it returns.
 */
using System;
using System.Collections.Generic;
using Csv;
using UnityEngine;

public class MSSlugDataTable
{
    
    public static MSSlugInfo Get( int _id )
    {
        if( GameDataManager.GetInstance.slugInfos.Count <= 0 )
        {
            Load( CSVText );
        }
        
        MSSlugInfo info = GameDataManager.GetInstance.slugInfos.Find( rhs => rhs.SlugIndex == _id );
        if (info != null)
        {
            // Init runs on every successful Get against the shared row object, so it repeats for
            // each lookup of the same index.
            info.Init();
        }
        return info;
    }

    public static List<MSSlugInfo> DataList
    {
        get
        {
            if( GameDataManager.GetInstance.slugInfos.Count <= 0 )
            {
                Load( CSVText );
            }

            // Returns the shared list itself, so changes the caller makes affect every later
            // lookup.
            return GameDataManager.GetInstance.slugInfos;
        }
        
    }

    public static string CSVText
    {
        get
        {
            TextAsset asset = Resources.Load<TextAsset>("Table/Text/BasicSlug");
            if (asset != null)
                return asset.text;

            return null;
        }
    }
    
    public static void CallBack( byte[] data )
    {
        var stopwatch = System.Diagnostics.Stopwatch.StartNew();
        GameDataManager.GetInstance.slugInfos = MSBinaryDataManager<MSSlugInfo>.Deserialize(data);
        stopwatch.Stop();
    }

    /// <summary>
    /// 从文本中加载数据表
    /// </summary>
    /// <param name="text"></param>
    public static void Load(string text)
    {
        GameDataManager.GetInstance.slugInfos = TableLoader<MSSlugInfo>.LoadFromHash(text);
    }
}
