/*
 * Minimal subclass that passes the _data list into the handler on Start; SetView leaves cells
 * unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollViewTemplet : ScrollViewHandler
{
	
	public List< int > _data;
	
	void Awake()
	{
	}
	// Use this for initialization
	protected override void Start () {
		base.Start();
		
		SetData( _data );
	}
	
	protected override void Update () {
		base.Update();
	}
	
	/// <summary>
	/// A null list is ignored; otherwise its count sizes the pool on the next Update.
	/// </summary>
	public void SetData( List< int > data)
	{	
		if( data != null )
		{
			_data = data;
			InitCellHandler(_data.Count);
        }
	}
	
	
	public override void SetView(GameObject cell, int dataIndex)
    {
    }
}
