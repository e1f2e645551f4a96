/*
 * Caches slug rows from the SlugData text asset in a static dictionary keyed by SlugIndex, loading
 * them on the first Get while the dictionary is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlugTable
{
	public static Dictionary<int, ResSlug> datas = new Dictionary<int, ResSlug>();
	
	public static string CSVText
	{
		get
		{
			TextAsset ta = Resources.Load<TextAsset>("Table/Text/SlugData");
			if(ta != null)
				return ta.text;
			return null;
		}
	}
	
	public static void Load(string text)
	{
		List<ResSlug> temps = new List<ResSlug>();
		temps = TableLoader<ResSlug>.LoadFromText(text);
		Init(temps);
	}
	
	public static void Init(List<ResSlug> temps)
	{
		ResSlug temp = null;
		for(int i=0; i<temps.Count; ++i)
		{
			temp = temps[i];
			// Keys come from SlugIndex, and Dictionary.Add throws on a repeated index, so
			// reloading needs Clear first.
			datas.Add(temp.SlugIndex, temp);
		}
	}

	public static ResSlug Get(int id = -1)
	{
		if(datas.Count <= 0)
		{
			Load( CSVText );
		}

		if(datas.ContainsKey(id))
		{
			return datas[id];
		}
		else
		{
			return null;
		}
	}

	public static int Count()
	{
		return datas.Count;
	}

	public static void Clear()
	{
		datas.Clear();
	}
}	//end of class
