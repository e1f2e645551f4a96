/*
 * Caches attribute rows parsed from the AttrData text asset in a static dictionary keyed by ID.
 * Get fills it on first use while it is empty, and Clear empties both dictionaries so that a later
 * Get loads again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AttrDataTable
{
	public static Dictionary<int, ResAttrData> datas = new Dictionary<int, ResAttrData>();
	public static Dictionary<int, ResAttrData> monsterDatas = new Dictionary<int, ResAttrData>();

	public static string CSVText
	{
		get
		{
			TextAsset ta = Resources.Load<TextAsset>("Table/Text/AttrData");
			if(ta != null)
				return ta.text;
			return null;
		}
	}
	
	public static void Load(string text)
	{
		List<ResAttrData> temps = new List<ResAttrData>();
		
		temps = TableLoader<ResAttrData>.LoadFromText(text);
		
		Init(temps);
	}

	public static void Init(List<ResAttrData> temps)
	{
		ResAttrData data = null;
		for(int i=0; i<temps.Count; ++i)
		{
			data = temps[i];

			// Dictionary.Add throws on a repeated ID, so loading a second time without calling
			// Clear first fails.
			datas.Add(data.ID, data);
		}
	}

	public static ResAttrData Get(int id = -1)
	{
		if(datas.Count <= 0)
		{
			Load( CSVText );
		}

		if(datas.ContainsKey(id))
		{
			return datas[ id ];
		}
		else
		{
			return null;
		}
	}

	public static ResAttrData GetFromMonster(int id = -1)
	{
		// Unlike Get, this lookup never triggers a load, and a missing ID returns null.
		if(monsterDatas.ContainsKey(id))
		{
			return monsterDatas[ id ];
		}
		else
		{
			return null;
		}
	}

	public static void Clear()
	{
		datas.Clear();
		monsterDatas.Clear();
	}
}	//end of class
