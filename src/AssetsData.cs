/*
 * Holds one asset record read from and written back to an ampersand-joined line of name, position,
 * version and size. Parse fills the fields and derives ResUrl, ToString writes the same four
 * fields, and Clone copies every field from another record.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// 单个Asset记录
/// 每行数据格式为： Name&Pos&Version&Size
/// 
/// Not UnityInstance
/// 
/// 用于填充AssetsXml列表，除了字符转换外无其他功能
/// </summary>
public class AssetsData
{
	// 资源名
	public string Name = null;
	// 指向的文件位置
	public int Pos = 0;
	// 资源版本
	public int Version = 0;
	// 资源大小
	public int Size = 0;
    // 实际游戏内容的存储目录 与 HFLoaderTool工具生成的目录一致
	public string ResUrl = string.Empty;
	
	public AssetsData ()
	{
	}

	
	public bool Parse(string data)
	{
		string str = data.Trim();
		string[] s = str.Split('&');	//按照 &符 分割字符串 产生的s数组 内容如串里所记录的： Name&Pos&Version&Size
		
		if(s.Length == 4) 
		{
			Name = s[0];
			Pos = System.Convert.ToInt32(s[1]);
			Version = System.Convert.ToInt32(s[2]);
			Size = System.Convert.ToInt32(s[3]);
            // Builds the download path from version then name, so version 3 and name ui.ab give
            // 3/ui.ab; ToString does not write it back out.
            ResUrl = Version.ToString() + "/" + Name; //设置上资源下载url
			return true;
		}
		
		return false;
	}
	

	public override string ToString()
	{
		StringBuilder resValue = new StringBuilder (64);
		
		resValue.Append (Name + "&");
		resValue.Append (Pos.ToString () + "&");
		resValue.Append (Version.ToString()  + "&");
		resValue.Append (Size.ToString ());		
		
		return resValue.ToString(); //返回： name&256&1&102400
	}
	
	public void Clone(AssetsData a)
	{
		Name = a.Name;
		Version = a.Version;
		Pos = a.Pos;
		Size = a.Size;
        ResUrl = a.ResUrl;
	}
}
