/*
 * Gives background layers a horizontal parallax that follows a camera. At startup, or in
 * MapEditorInit, each layer's current position is recorded as its anchor in firstPos. After that,
 * each layer's x is recomputed from how far the camera is from that anchor, scaled by the layer's
 * Speed. In play this happens in LateUpdate, and in the editor MapEditorUpdate does it.
 * MapEditorSave reverses the formula to turn the displayed positions back into anchor positions.
 */
using UnityEngine;
using System;

public class MapManager : MonoBehaviour {
	
	
	[Serializable]
	public class MoveBackgorund
	{
		public Transform obTran;
		public Vector3 firstPos;
		public float Speed;
		
	}
	
	/// <summary>
	/// Each entry pairs a layer transform with its anchor position and its parallax Speed, which
	/// the code applies as a percentage.
	/// </summary>
	public MoveBackgorund[] Background; //背景
	public Transform CameraPos; //相机位置
	/// <summary>
	/// When set, layers also copy the camera's y position, and not only the parallax x.
	/// </summary>
	public bool YMove;
	
	void Awake() 
	{
		if(Background != null)
		{	
			for(int i = 0; i < Background.Length ; i++)
			{	
				Background[i].firstPos = Background[i].obTran.position;
			}
		}
		// Play mode always follows the CameraController singleton, so that instance must already
		// exist when Awake runs.
		CameraPos = CameraController._instance.transform;
	}
	
	void LateUpdate()
	{	
		if(Background != null && CameraPos != null)
		{
			for(int i = 0; i<Background.Length ; i++)
			{
				if(YMove == true)
				{
					// With firstPos.x 100, camera x 40 and Speed 50, the layer's x is
					// (100-40)*50*0.01 = 30.
					float temp =  (Background[i].firstPos.x - CameraPos.position.x) * Background[i].Speed * 0.01F;
					Background[i].obTran.position = new Vector3(temp  ,CameraPos.transform.position.y,
  					Background[i].obTran.position.z);
				}
				else
				{
					float temp =  (Background[i].firstPos.x - CameraPos.position.x) * Background[i].Speed * 0.01F;
					Background[i].obTran.position = new Vector3(temp  ,Background[i].obTran.position.y,
  					Background[i].obTran.position.z);
				}
			}
		}
	}
	
	/// <summary>
	/// Editor counterpart of Awake that takes the camera transform as an argument. The camera is
	/// only stored when Background is set.
	/// </summary>
	public void MapEditorInit(Transform transform)
	{
		if(Background != null)
		{	
			for(int i = 0; i < Background.Length ; i++)
			{	
				Background[i].firstPos = Background[i].obTran.position;
			}
			CameraPos = transform;
		}
	}
	
	public void MapEditorUpdate()
	{
		if(CameraPos != null && Background != null)
		{
			for(int i = 0; i<Background.Length ; i++)
			{
				if(YMove == true)
				{
					float temp =  (Background[i].firstPos.x - CameraPos.position.x) * Background[i].Speed * 0.01F;
					Background[i].obTran.position = new Vector3(temp  ,CameraPos.transform.position.y,
  					Background[i].obTran.position.z);
				}
				else
				{
					float temp =  (Background[i].firstPos.x - CameraPos.position.x) * Background[i].Speed * 0.01F;
					Background[i].obTran.position = new Vector3(temp  ,Background[i].obTran.position.y,
  					Background[i].obTran.position.z);
				}
			}
		}	
	}
	
	public void MapEditorSave()
	{
		if(CameraPos != null && Background != null)
		{
			for(int i = 0; i<Background.Length ; i++)
			{
				
				if(YMove == true)
				{
					// Inverts the parallax formula to get an anchor x, then zeroes firstPos; a
					// layer with Speed 0 keeps its anchor, as its x does not follow the camera.
					float temp =  Background[i].Speed == 0 ? Background[i].firstPos.x : Background[i].obTran.position.x / Background[i].Speed / 0.01F + CameraPos.position.x;
					Background[i].obTran.position = new Vector3(temp  ,CameraPos.transform.position.y,
  					Background[i].obTran.position.z);
					// firstPos is zeroed once the anchor has been moved into the transform.
					Background[i].firstPos = new Vector3(0,0,0);
					
				}
				else
				{
					// This inverts the parallax formula. With the layer at x 30, Speed 50 and
					// camera x 40, the anchor is 30/50/0.01 + 40 = 100.
					float temp =  Background[i].Speed == 0 ? Background[i].firstPos.x : Background[i].obTran.position.x / Background[i].Speed / 0.01F + CameraPos.position.x;
					Background[i].obTran.position = new Vector3(temp  ,Background[i].obTran.position.y,
  					Background[i].obTran.position.z);
					Background[i].firstPos = new Vector3(0,0,0);
				}
			}
		}
	}
}
