/*
 * Places objects from a position and rotation. Instances offset their own transform, with the x
 * offset reversed when _checkRotation is set and the yaw is nonzero. The static helpers negate z
 * for nonzero yaw, activate the object, and can pass an owner on through SendMessage.
 */
using UnityEngine;

public class GPositionSetter : MonoBehaviour
{
    public bool _checkRotation;
    public Vector3 Offset;

    protected bool _isMove = true;
    public bool IsSetRotation = true;
	
	public virtual void SetTransform(Vector3 position, Quaternion rotation)
	{
        if (IsSetRotation)
        {
            transform.localRotation = rotation;
        }
		
		if(_checkRotation)
		{
			// eulerAngles.y lies in [0, 360), so any nonzero yaw takes this branch: a yaw of 180
			// subtracts Offset.x, while 0 adds it.
			if(rotation.eulerAngles.y > 0)
			{
				position.x -= Offset.x;
			}
			else
			{
				position.x += Offset.x;
			}
		}
		else
		{
			position.x += Offset.x;
		}
		
		
		position.y += Offset.y;
		position.z += Offset.z;
		transform.position = position;
	}

	public virtual void MoveStop()
	{
	}
	
	public static void SetPosition(GameObject go, UnityEngine.Vector3 position, UnityEngine.Quaternion rotation)
	{
		go.transform.rotation = rotation;
		if(rotation.eulerAngles.y > 0)
		{
			position.z = -position.z;
		}

		go.transform.position = position;
		
		if(!go.activeSelf)
			go.SetActive(true);
	}

    /// <summary>
    /// Places go, then hands it owner through its OnSetInfo messages.
    /// </summary>
    public static void SetPosition<TOwner>(GameObject go, TOwner owner, UnityEngine.Vector3 position, UnityEngine.Quaternion rotation)
    {
        SetPosition(go, position, rotation);
        // DontRequireReceiver means nothing is raised if no component handles OnSetInfo.
        go.SendMessage("OnSetInfo", owner, SendMessageOptions.DontRequireReceiver);

    }

}
