/*
 * Holds one string-table row: an integer index and two text columns.
 */
using UnityEngine;

[System.Serializable]
public class StringDBInfo
{
	public StringDBInfo()
	{
	}
	
	public int StringIndex { get; set; }
	public string String_chs { get; set; }
	public string String_en { get; set; }
}
