/*
 * Finds drop rows by their id field in GameDataManager's shared drop list. The list is filled from
 * the MSDropData CSV asset the first time a lookup finds it empty.
 */
using Csv;
using Csv.Serialization;
using UnityEngine;

public class MSDropInfoTable
{
    public static MSDropInfo GetInfoByID( int _id )
    {
        if( GameDataManager.GetInstance.dropList.Count <= 0 )
        {
            Load();
        }
        
        // Returns the first matching row, or null when the id is absent or the asset was missing.
        return GameDataManager.GetInstance.dropList.Find(rhs => rhs.id == _id);
    }
    
    private static void Load()
    {
        
        TextAsset asset = Resources.Load<TextAsset>("Table/Text/MSDropData");
        if (asset != null)
        {
            CsvSerializer<MSDropInfo> ser = new CsvSerializer<MSDropInfo>(false)
            {
                UseTextQualifier = true,
                UseLineNumbers = false,
                IgnoreReferenceTypesExceptString = false
            };
            GameDataManager.GetInstance.dropList = (System.Collections.Generic.List<MSDropInfo>)ser.Deserialize(asset.text);
        }
    }
}
