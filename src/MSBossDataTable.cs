/*
 * Finds boss rows by Index in GameDataManager's shared list. It deserializes the MSBossData CSV
 * asset into that list when the list is empty, then returns the first match or null.
 */
using System;
using System.Collections.Generic;
using Csv;
using Csv.Serialization;
using UnityEngine;

public class MSBossDataTable
{
    
    public static MSBossInfo Get( int _id )
    {
        if( GameDataManager.GetInstance.msBossInfoList.Count <= 0 )
        {
            Load();
        }
        return GameDataManager.GetInstance.msBossInfoList.Find( rhs => 
            rhs.Index == _id);
    }
	
	private static void Load()
	{
		
		TextAsset asset = Resources.Load<TextAsset>("Table/Text/MSBossData");
		if (asset != null)
		{
            CsvSerializer<MSBossInfo> ser = new CsvSerializer<MSBossInfo>(false)
            {
                UseTextQualifier = true,
                UseLineNumbers = false,
                IgnoreReferenceTypesExceptString = false
            };
            // Replaces the shared list; the cast throws if the deserializer returns another
            // collection type.
            GameDataManager.GetInstance.msBossInfoList = (List<MSBossInfo>)ser.Deserialize(asset.text);
		}
	}
}
