/*
 * Controls the door blockers of one battle sector and moves the camera on to the next sector when
 * doors close. OpenDoorRight and CloseDoorLeft act only when sector equals
 * Battle.Instance.SectorID; OpenDoorLeft and CloseDoorMidle make no such check. CloseDoorMidle
 * also calls OpenDoorRight, so it clears the right blocker only in the current sector. Both close
 * methods reset IgnoreGameObjectManger and then broadcast their own message.
 */
using UnityEngine;
using System.Collections;

public class Sector : MonoBehaviour 
{
	public int sector;
	
	public GameObject CamL;
	public GameObject CamR;
	public GameObject CamU;
	public GameObject CamD;
	
	public GameObject playerL;
	public GameObject PlayerM;
	public GameObject playerR;
	public GameObject TriggerL;
	public GameObject TriggerR;

    private MSPlayer _player;
	
	void OnEnable()
	{
	}
	
	void Update() 
	{

	}

	
	IEnumerator DelayTime(float t)
	{
		yield return new WaitForSeconds(t);
	}

	///<summary>打开左边</summary>
	public  void OpenDoorLeft()
	{
		playerL.SetActive(false);
	}

	///<summary>打开右边</summary>
	public  void OpenDoorRight()
	{
		if(sector != Battle.Instance.SectorID)return;		
		playerR.SetActive(false);
	}

	///<summary>关闭左边</summary>
	public void CloseDoorLeft()
	{
		if (sector != Battle.Instance.SectorID)return;		
		playerL.SetActive(true);
		// In the brave tower mode the left blocker still closes, but the camera move, the reset
		// and the broadcast are skipped.
		if (InstanceManager.GetInstance.GameState == GameStateType.GameBraveTower)
		{
			return;
		}
		
		//cam move
		CamL.transform.position = new Vector3(TriggerL.transform.position.x, CamL.transform.position.y, CamL.transform.position.z);
		// This runs after CamL has been snapped to TriggerL's x, keeping its y and z.
		CameraController._instance.nextSectorCameraChange();
		
		IgnoreGameObjectManger.Instance.Reset();

        GMessenger.Broadcast("OnCloseDoorLeft");
    }

    /// <summary>
    /// 关闭中间门
    /// </summary>
	public void CloseDoorMidle()
	{
		PlayerM.SetActive(true);
		OpenDoorRight();
	    CameraController._instance.nextSector();
		IgnoreGameObjectManger.Instance.Reset();

        GMessenger.Broadcast("OnCloseDoorMiddle");
	}
    public void SectorActive()
    {

    }
}
