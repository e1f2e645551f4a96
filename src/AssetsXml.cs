using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// AssetsXml文件格式为：Major:Minor:{各个AssetsData}
/// Major和Minor为AssetsXml的修订版本，每次生成新的XML都会增加这个版本，并且将增量文件写入新的增量文件，每个版本对应一个增量文件
/// 
/// 作用： 管理 AssetsData 列表
/// XML仅仅是实际作用的数据体的主题 此外附加上存储多个资源(AssetsData) 和 /实际起作用的对象并非是xml本身
/// </summary>
public class AssetsXml
{
	// 资源颗粒版本
	public int Major = 0;
	// 资源颗粒修订版本:主要是为补丁处理(Added/Changed) 文件对比处
	public int Minor = 0;
	
	public Dictionary<string, AssetsData> AssetsList = new Dictionary<string, AssetsData>();
	
	public AssetsXml() {}
	
	/// <summary>
	/// 根据数据解析数据
	/// AssetsXml解析
	/// </summary>
	/// <param name="data">要解析的数据</param>
	public bool Parse(string data)
	{
		// Format is Major#Minor#entry#entry#. "1#2#a&0&3&10#" gives Major 1, Minor 2 and asset a;
		// the empty piece after the final # fails AssetsData.Parse and is skipped.
		string[] s = data.Split('#'); //分割字符串，按照 # 符分割字符串 以 内容 Name&Pos&Version&Size 为单位 作为s数组的元素 即 : values[0] = Name&Pos&Version&Size...
		
		// Fewer than two parts returns false and changes nothing.
		if(s.Length >= 2)
		{
			Major = System.Convert.ToInt32(s[0]);  //AssetsXml的第一个参数major
			Minor = System.Convert.ToInt32(s[1]);  //AssetsXml的第二个参数minor 此外之前所有的均为 整个AssetsData数据体的数据 此外就为 额外的 AssetsData
			
			for(int i = 2; i < s.Length; i++)	
			{
				AssetsData data1 = new AssetsData();
                //每一行解析为  AssetsData数据体 并通过Data字典管理存储
                if (data1.Parse(s[i]))  
                {                    
                    // A repeated name keeps the later entry; the list is not cleared first, so
                    // parsing twice merges both inputs.
                    AssetsList[data1.Name] = data1;
                }
				
			}
			return true;
		}
					
		return false;	
	}
		
	/// <summary>
	/// Every entry, the last included, ends with #, matching what Parse accepts.
	/// </summary>
	public override string ToString()
	{
		StringBuilder resValue = new StringBuilder (256);
		
		resValue.Append (Major.ToString() + "#");
		resValue.Append (Minor + "#");
		//then get each AssetsData string
		foreach(KeyValuePair<string, AssetsData> data in AssetsList)
		{
			resValue.Append (data.Value.ToString() + "#");
		}
		
		return resValue.ToString();			
	}
	
	public AssetsData GetData(string _name)
	{
		if (AssetsList.ContainsKey(_name))
		{
			return AssetsList[_name];
		}

		return null;
	}
	
	/// <summary>
	/// Returns 0 for an unknown name, the same as an asset stored at position 0.
	/// </summary>
	public int GetPos(string _name,int _type)
	{
		if (AssetsList.ContainsKey(_name))
		{
			return AssetsList[_name].Pos;
		}
		
		return 0;
	}
	
	public int GetVesion(string _name)
	{
		if (AssetsList.ContainsKey(_name))
		{
			return AssetsList[_name].Version;
		}
		
		return 0;
	}
	
	public bool HasAsset(string _name)
	{
		return AssetsList.ContainsKey(_name);
	}
	
	/// <summary>
	/// Adds the entry or replaces the one with the same name.
	/// </summary>
	public void SetForUpdate(AssetsData data)
	{
		AssetsList[data.Name] = data;
	}
}
