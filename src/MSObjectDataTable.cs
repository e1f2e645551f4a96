/*
 * Finds object rows by Id in GameDataManager's shared list, loading the MSObjectData text asset
 * when that list is empty.
 */
using System;
using Csv;
using UnityEngine;


public class MSObjectDataTable
{
    public static string CSVText
    {
        get
        {
            TextAsset asset = Resources.Load<TextAsset>("Table/Text/MSObjectData");
            if (asset != null)
                return asset.text;

            return null;
        }
    }

    public static MSObjectInfo Get( int _id )
    {
        if( GameDataManager.GetInstance.msObjectInfoList.Count <= 0 )
        {
            Load( CSVText );
        }
        return GameDataManager.GetInstance.msObjectInfoList.Find( rhs => rhs.Id == _id );
    }

    /// <summary>
    /// 从文本中加载数据表
    /// </summary>
    /// <param name="text"></param>
    public static void Load(string text)
    {
        // Assignment replaces the whole list, so repeated loads do not pile up rows, unlike the
        // dictionary-based tables.
        GameDataManager.GetInstance.msObjectInfoList = TableLoader<MSObjectInfo>.LoadFromText(text);
    }
}
