/*
 * Holds game constant rows from the GameConstantsData text asset in a static dictionary keyed by
 * Id. Get and GetInfoByName fill it on first use through Load, which parses the text with
 * TableLoader and passes the rows to Init.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class GameConstantInfo
{
	#region Variable
	[SerializeField]
	private int id;
	[SerializeField]
	private string enName;
    [SerializeField]
    private string value;
	[SerializeField]
	private string desc;
	#endregion

	#region Get & Set
	public int Id { get { return id; } set { id = value; } }
	public string EnName { get { return enName; } set { enName = value; } }
    public string Value { get{return value; } set { this.value = value; } }
	public string Desc { get { return desc; } set { desc = value; } }
	#endregion
}

public class GameConstantsTable
{
	public static Dictionary<int, GameConstantInfo> datas = new Dictionary<int, GameConstantInfo>();

	static public string CSVText
	{
		get
		{
			TextAsset textAsset = Resources.Load<TextAsset>("Table/Text/GameConstantsData");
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
			// Dictionary.Add throws ArgumentException on a repeated Id, so duplicate Ids or a
			// second Load of the same text stop the loop with earlier rows kept.
			datas.Add(temps[i].Id, temps[i]);
		}
	}

	/// <summary>
	/// The default id of -1 finds a row only if one has Id -1; while the dictionary stays empty,
	/// every call loads again.
	/// </summary>
	public static GameConstantInfo Get(int id = -1)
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

	public static GameConstantInfo GetInfoByName(string name)
	{
		if(datas.Count <= 0)
		{
			Load(CSVText);
		}

		 // Scans every row for an exact, case-sensitive EnName match and returns the first one
		 // found, or null.
		 foreach(KeyValuePair<int, GameConstantInfo> pair in datas)
		{
			if(pair.Value.EnName == name)
			{
				return pair.Value;
			}
		}

		return null;
	}
}
