/*
 * Loads MSHeroData rows into the list held by GameDataManager and looks them up by ClassIndex.
 */
using UnityEngine;

public class MSHeroDataTable
{
	public static string CSVText
	   {
		get
		{
			TextAsset ta = Resources.Load<TextAsset>("Table/Text/MSHeroData");
			if(ta != null)
				return ta.text;
			return null;
		}
	}

	public static void Load(string text)
	{
		GameDataManager.GetInstance.msHeroInfoList = TableLoader<MSHeroInfo>.LoadFromText(text);
	}

	public static MSHeroInfo GetMSHeroInfoByID(int _id)
	{
		if(GameDataManager.GetInstance.msHeroInfoList.Count <= 0)
		{
			Load( CSVText );
		}
		
		// List.Find returns the first row with a matching ClassIndex, or the default value when
		// none matches.
		return GameDataManager.GetInstance.msHeroInfoList.Find(rhs => rhs.ClassIndex == _id);
	}

	public static int GetMSHeroInfoCount()
	{
		return GameDataManager.GetInstance.msHeroInfoList.Count; 
	}
}	//end of class
