using UnityEngine;

/// <summary>
/// 图拆分显示的buch结点
/// </summary>
public class ObjectSector : MonoBehaviour {

	/// <summary>子图组</summary>
	public int Index;
	/// <summary>阶段</summary>
	public int Sector;
	void Start () {}
	void Update () {}
}
