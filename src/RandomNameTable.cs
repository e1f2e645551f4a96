/*
 * Parses RandomNameData rows into GameConstantInfo records keyed by Id. There is no lazy getter,
 * so datas is empty until Load or Init runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomNameTable
{
	public static Dictionary<int, GameConstantInfo> datas = new Dictionary<int, GameConstantInfo>();

	static public string CSVText
	{
		get
		{
			TextAsset textAsset = Resources.Load<TextAsset>("Table/Text/RandomNameData");
			if (textAsset != null) { return textAsset.text; }
			return null;
		}
	}

	public static void Load(string text)
	{
		List<GameConstantInfo> list = new List<GameConstantInfo>();
		list = TableLoader<GameConstantInfo>.LoadFromText(text);

		Init(list);
	}

	public static void Init(List<GameConstantInfo> temps)
	{
		for (int i = 0; i < temps.Count; ++i)
		{
			// A repeated Id makes Add throw and stops the loop.
			datas.Add(temps[i].Id, temps[i]);
		}
	}
}
