/*
 * Keeps skill rows in GameDataManager's shared list, filled either from binary bytes through
 * CallBack or from the MSSkillData text asset through Load. Get loads the text only when the list
 * is empty, so rows set first by CallBack are used as they are.
 */
using System;
using Csv;
using UnityEngine;

public class MSSkillInfoTable
{
    public static MSSkillInfo Get( int id )
    {
        if( GameDataManager.GetInstance.skillInfos.Count <= 0 )
        {
            Load( CSVText );
        }
        // Matches on SkillIndex and returns the first hit or null.
        return GameDataManager.GetInstance.skillInfos.Find( rhs => rhs.SkillIndex == id);
    }


    public static string CSVText
    {
        get
        {
            TextAsset asset = Resources.Load<TextAsset>("Table/Text/MSSkillData");
            if (asset != null)
                return asset.text;

            return null;
        }
    }
    
    public static void CallBack( byte[] data )
    {
        var stopwatch = System.Diagnostics.Stopwatch.StartNew();
        GameDataManager.GetInstance.skillInfos = MSBinaryDataManager<MSSkillInfo>.Deserialize(data);
        stopwatch.Stop();
    }

    /// <summary>
    /// 从文本中加载数据表
    /// </summary>
    /// <param name="text"></param>
    public static void Load(string text)
    {
        GameDataManager.GetInstance.skillInfos = TableLoader<MSSkillInfo>.LoadFromHash(text);
    }
}
