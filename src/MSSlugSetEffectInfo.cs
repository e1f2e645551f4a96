/*
 * Defines a serializable set-effect row and a static table over it. SlugSetEffectInfo holds a set
 * index, a needed count, one buff type and amount, ten set type slots, grade and type values,
 * names, a thumbnail and four slug indexes. SlugSetEffectInfoTable reads the SlugSetEffect text
 * asset into GameDataManager's slugSetEffectList. It offers lookup by SetIndex, lookup by list
 * position, and a count, and each of these loads first while the list is empty.
 */
using UnityEngine;
using System;

[Serializable]
public class SlugSetEffectInfo
{
	/// <summary>
	/// The ten SetType slots and the four SlugIndex slots are separate fields rather than arrays,
	/// so each slot has its own property and any loop over them must name each one.
	/// </summary>
	[SerializeField]	
	private int m_setIndex;
	[SerializeField]	
	private int m_setNeedCount;
	[SerializeField]	
	private int m_buffType1;
	[SerializeField]	
	private float m_buffAmount1;
	[SerializeField]	
	private int m_setType1;
	[SerializeField]	
	private int m_setType2;
	[SerializeField]	
	private int m_setType3;
	[SerializeField]	
	private int m_setType4;
	[SerializeField]	
	private int m_setType5;
	[SerializeField]	
	private int m_setType6;
	[SerializeField]	
	private int m_setType7;
	[SerializeField]	
	private int m_setType8;
	[SerializeField]	
	private int m_setType9;
	[SerializeField]	
	private int m_setType10;
	[SerializeField]	
	private int m_slugGrade;
	[SerializeField]	
	private int m_slugType;
	[SerializeField]	
	private int m_goldenSlug;
	[SerializeField]	
	private string m_setName;
	[SerializeField]	
	private string m_setComment;
	[SerializeField]	
	private int m_type;
	[SerializeField]	
	private string m_thumbnail;
	[SerializeField]	
	private int m_count;
	[SerializeField]	
	private int m_slugIndex1;
	[SerializeField]	
	private int m_slugIndex2;
	[SerializeField]	
	private int m_slugIndex3;
	[SerializeField]
	private int m_slugIndex4;

	//generated property
	public int SetIndex 
	{ 
		get{ return m_setIndex; } 
		set{ m_setIndex = value; } 
	}
	
	public int SetNeedCount
	{ 
		get{ return m_setNeedCount; } 
		set{ m_setNeedCount = value; } 
	}
	
	public int BuffType1
	{ 
		get{ return m_buffType1; } 
		set{ m_buffType1 = value; } 
	}
	
	public float BuffAmount1
	{ 
		get{ return m_buffAmount1; } 
		set{ m_buffAmount1 = value; } 
	}
	
	public int SetType1
	{ 
		get{ return m_setType1; } 
		set{ m_setType1 = value; } 
	}
	
	public int SetType2
	{ 
		get{ return m_setType2; } 
		set{ m_setType2 = value; } 
	}
	
	public int SetType3
	{ 
		get{ return m_setType3; } 
		set{ m_setType3 = value; } 
	}
	
	public int SetType4
	{ 
		get{ return m_setType4; } 
		set{ m_setType4 = value; } 
	}
	
	public int SetType5
	{ 
		get{ return m_setType5; } 
		set{ m_setType5 = value; } 
	}
	
	public int SetType6
	{ 
		get{ return m_setType6; } 
		set{ m_setType6 = value; } 
	}
	
	public int SetType7
	{ 
		get{ return m_setType7; } 
		set{ m_setType7 = value; } 
	}
	
	public int SetType8
	{ 
		get{ return m_setType8; } 
		set{ m_setType8 = value; } 
	}
	
	public int SetType9
	{ 
		get{ return m_setType9; } 
		set{ m_setType9 = value; } 
	}
	
	public int SetType10
	{ 
		get{ return m_setType10; } 
		set{ m_setType10 = value; } 
	}
	
	public int SlugGrade
	{ 
		get{ return m_slugGrade; } 
		set{ m_slugGrade = value; } 
	}
	
	public int SlugType
	{ 
		get{ return m_slugType; } 
		set{ m_slugType = value; } 
	}

	public int GoldenSlug
	{ 
		get{ return m_goldenSlug; } 
		set{ m_goldenSlug = value; } 
	}
	
	public string SetName
	{ 
		get{ return m_setName; } 
		set{ m_setName = value; } 
	}
	
	public string SetComment
	{ 
		get{ return m_setComment; } 
		set{ m_setComment = value; } 
	}
	
	public int Type
	{ 
		get{ return m_type; } 
		set{ m_type = value; } 
	}
	
	public string Thumbnail
	{ 
		get{ return m_thumbnail; } 
		set{ m_thumbnail = value; } 
	}
	
	public int Count
	{ 
		get{ return m_count; } 
		set{ m_count = value; } 
	}
	
	public int SlugIndex1
	{ 
		get{ return m_slugIndex1; } 
		set{ m_slugIndex1 = value; } 
	}
	
	public int SlugIndex2
	{ 
		get{ return m_slugIndex2; } 
		set{ m_slugIndex2 = value; } 
	}
	
	public int SlugIndex3
	{ 
		get{ return m_slugIndex3; } 
		set{ m_slugIndex3 = value; } 
	}
	
	public int SlugIndex4
	{ 
		get{ return m_slugIndex4; } 
		set{ m_slugIndex4 = value; } 
	}

}	//end of class

public class SlugSetEffectInfoTable
{
	/// <summary>
	/// Matches on SetIndex, not on list position; List.Find returns the first match, or null when
	/// no row has that SetIndex.
	/// </summary>
	public static SlugSetEffectInfo GetInfoByID(int _id)
	{
		// The load check is Count <= 0, so if parsing yields no rows, every later call reads and
		// parses the asset again.
		if(GameDataManager.GetInstance.slugSetEffectList.Count <= 0)
		{
			Load( CSVText );
		}
		
		return GameDataManager.GetInstance.slugSetEffectList.Find(rhs => rhs.SetIndex == _id);
	}
	
	/// <summary>
	/// Uses list position: with three rows, index 2 returns the last row, while 3 or -1 returns
	/// null.
	/// </summary>
	public static SlugSetEffectInfo GetInfoByIndex(int _index)
	{
		if(GameDataManager.GetInstance.slugSetEffectList.Count <= 0)
		{
			Load(CSVText);
		}
		
		if(_index < 0 || GameDataManager.GetInstance.slugSetEffectList.Count <= _index)
		{
			return null;
		}
		
		return GameDataManager.GetInstance.slugSetEffectList[_index];
	}
	
	/// <summary>
	/// Loads first when the list is empty, so a zero result means the table parsed to no rows
	/// rather than that it was never loaded.
	/// </summary>
	public static int GetCount()
	{
		if(GameDataManager.GetInstance.slugSetEffectList.Count <= 0)
		{
			Load(CSVText);
		}
		
		return GameDataManager.GetInstance.slugSetEffectList.Count; 
	}
	
	/// <summary>
	/// Resources.Load returns null when the asset is missing, and that null is passed on to Load as
	/// the text.
	/// </summary>
	public static string CSVText
	{
		get
		{
			TextAsset ta = Resources.Load<TextAsset>("Table/Text/SlugSetEffect");
			if(ta != null)
				return ta.text;
			return null;
		}
	}
	
	/// <summary>
	/// Assignment replaces the whole list, so calling Load again discards the previous rows instead
	/// of adding duplicates.
	/// </summary>
	public static void Load(string text)
	{
		GameDataManager.GetInstance.slugSetEffectList = TableLoader<SlugSetEffectInfo>.LoadFromText(text);
	}
}	//end of class
