/*
 * Keeps NPC records from the NPCData text asset in a static dictionary keyed by Id. Get fills it
 * through Load and TableLoader whenever it finds the dictionary empty.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class NPCObjectTable
{
    public static Dictionary<int, ResNPCData> datas    = new Dictionary<int, ResNPCData>();

    static public string CSVText
    {
        get
        {
            TextAsset textAsset = Resources.Load<TextAsset>("Table/Text/NPCData");
            if (textAsset != null) { return textAsset.text; }
            return null;
        }
    }

    static public void Load(string text)
    {
        List<ResNPCData> list = new List<ResNPCData>();
        list = TableLoader<ResNPCData>.LoadFromText(text);

        Init(list);
    }

    public static void Init(List<ResNPCData> temps)
    {
        for (int i = 0; i < temps.Count; ++i)
        {
            // A repeated Id makes Add throw, and rows before it stay stored.
            datas.Add(temps[i].Id, temps[i]);
        }
    }

	/// <summary>
	/// Returns null for any id not in the table, including the default -1 unless a row uses it.
	/// </summary>
	public static ResNPCData Get(int id = -1)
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
