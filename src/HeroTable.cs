/*
 * Caches hero rows from the HeroData text asset in a static dictionary keyed by ID, loading them
 * on the first Get while the dictionary is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HeroTable
{
	public static Dictionary<int, ResHero> datas = new Dictionary<int, ResHero>();
	
	public static string CSVText
	{
		get
		{
			TextAsset ta = Resources.Load<TextAsset>("Table/Text/HeroData");
			if(ta != null)
				return ta.text;
			return null;
		}
	}
	
	public static void Load(string text)
	{
		List<ResHero> temps = new List<ResHero>();
		temps = TableLoader<ResHero>.LoadFromText(text);
		Init(temps);
	}
	
	public static void Init(List<ResHero> temps)
	{
		ResHero temp = null;
		for(int i=0; i<temps.Count; ++i)
		{
			temp = temps[i];

			// Rows whose Check returns false are dropped and never reach the dictionary.
			if(!temp.Check())
			{
				continue;
			}

			datas.Add(temp.ID, temp);
		}
	}

	public static ResHero Get(int id = -1)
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
	
	/// <summary>
	/// Returns 0 until something triggers a load, because only Get loads.
	/// </summary>
	public static int Count()
	{
		return datas.Count;
	}

	public static void Clear()
	{
		datas.Clear();
	}
}	//end of class
