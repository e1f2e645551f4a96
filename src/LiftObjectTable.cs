/*
 * Keeps lift records from the LiftData text asset in a static dictionary keyed by ResLiftData.id,
 * and parses them through TableLoader the first time Get finds it empty.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class LiftObjectTable
{
	public static Dictionary<int, ResLiftData> datas = new Dictionary<int, ResLiftData>();

	public static string CSVText
	{
		get
		{
			TextAsset textAsset = Resources.Load<TextAsset>("Table/Text/LiftData");
			if (textAsset != null) { return textAsset.text; }
			return null;
		}
	}

	public static void Load(string text)
	{
		List<ResLiftData> list = new List<ResLiftData>();
		list = TableLoader<ResLiftData>.LoadFromText(text);

		Init(list);
	}

	public static void Init(List<ResLiftData> temps)
	{
		for (int i = 0; i < temps.Count; ++i)
		{
			// Add throws on a repeated id, which stops the load partway.
			datas.Add(temps[i].id, temps[i]);
		}
	}

	public static ResLiftData Get(int id = -1)
	{
		if(datas.Count <= 0)
		{
			Load(CSVText);
		}

		if(datas.ContainsKey(id))
		{
			return datas[id];
		}

		return null;
	}
}
