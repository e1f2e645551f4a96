/*
 * Serves item rows from the MSItemData asset, stored in GameDataManager's shared item list rather
 * than in this class. Get fills the list on first use, and GetLuaTable calls Get so the list is
 * loaded before it is converted.
 */
using Csv;
using Csv.Serialization;
using UnityEngine;
using LuaInterface;

public class ItemInfoTable
{
    private static LuaTable luaTable = null;

    public static MSItemInfo Get(int _id = 0)
    {
        // itemList must already be non-null here, or the Count check throws.
        if (GameDataManager.GetInstance.itemList.Count <= 0)
        {
            Load();
        }

        // Checked after loading, so Get() with its default 0 loads the list and returns null;
        // GetLuaTable relies on this.
        if( _id <= 0 )
        {
            return null;
        }
        return GameDataManager.GetInstance.itemList.Find(rhs => rhs.Id == _id);
    }
	
	private static void Load()
	{
		TextAsset asset = Resources.Load<TextAsset>("Table/Text/MSItemData");
		if (asset != null)
		{
			CsvSerializer<MSItemInfo> ser = new CsvSerializer<MSItemInfo>(false)
			{
				UseTextQualifier = true,
				UseLineNumbers = false,
				IgnoreReferenceTypesExceptString = false
			};
            // The explicit cast throws if Deserialize returns anything but a List<MSItemInfo>; a
            // missing asset leaves the existing list untouched.
            GameDataManager.GetInstance.itemList = (System.Collections.Generic.List<MSItemInfo>)ser.Deserialize(asset.text);
		}
	}

    /// <summary>
    /// Built once from the item list, loading the list first if it is empty; nothing here resets it.
    /// </summary>
    public static LuaTable GetLuaTable()
    {
        if (luaTable == null)
        {
            Get();
            luaTable = Util.ParseMSItemListToLuatable(GameDataManager.GetInstance.itemList);
        }
        
        return luaTable;
    }
}
