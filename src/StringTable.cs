/*
 * Returns localized text for a string index from the StringDB table. The table is loaded into
 * GameDataManager's shared list whenever that list is null or empty.
 */
using Csv;
using UnityEngine;
public class StringTable
{
    public static string Get(int index)
    {
        if (GameDataManager.GetInstance.listStringDBInfo == null || GameDataManager.GetInstance.listStringDBInfo.Count <= 0)
        {
            GameDataManager.GetInstance.listStringDBInfo = TableLoader<StringDBInfo>.Load("Table/Text/","StringDB");
            // A null load result gives string.Empty. An empty but non-null list falls through to
            // the lookup, also ends in string.Empty, and is loaded again on the next call.
            if( GameDataManager.GetInstance.listStringDBInfo == null )
            {
                return string.Empty;
            }
        }

        StringDBInfo _Info = GameDataManager.GetInstance.listStringDBInfo.Find( rhs => rhs.StringIndex == index );
        // An unknown index gives string.Empty.
        if( _Info == null )
        {
            return string.Empty;
        }

        // Each listed language returns its own column; any other value returns null.
        switch (GameDataManager.GetInstance.lan)
        {
            case GameDataManager.Langue.CHS:
                return _Info.String_chs;
                
            case GameDataManager.Langue.US:
                return _Info.String_en;
            
        }

        return null;
    }
}
