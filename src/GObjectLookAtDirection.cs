/*
 * Turns this object to face the observed MSDirection by setting its Y Euler angle: Left 180, Right
 * 0, Up 270, Down 90. InitComponent subscribes to the direction provider found in a parent. Each
 * new angle keeps the current X and Z and is written to localRotation.
 */
using UnityEngine;

public class GObjectLookAtDirection : MonoBehaviour, IGObserver<MSDirection>
{
	Transform _sourceTrans;
	
	void Awake()
	{
		_sourceTrans = transform;
	}
	
	void InitComponent()
	{		
		// Without a provider in a parent, nothing is subscribed and this component never turns.
		IGDirectionChangeProvider directionChangeProvider = GComponentUtil.GetInterfaceInParent<IGDirectionChangeProvider>(transform);
        if (directionChangeProvider != null)
          directionChangeProvider.DirectionProvider.Subscribe(this);
	}

	// player direction event
	public void OnUpdateObserverState(MSDirection observerData)
	{
		// Any direction value other than the four handled here leaves the rotation unchanged.
		Vector3 angle = _sourceTrans.eulerAngles;
		
		if(observerData == MSDirection.Left)
		{					
			// direction:  y = 180
			angle.y = 180;

			_sourceTrans.localRotation = Quaternion.Euler(angle);
		}
		else if(observerData == MSDirection.Right) 
		{ 
			// direction:  y = 0
			angle.y = 0;

			_sourceTrans.localRotation = Quaternion.Euler(angle);
		}
        else if (observerData == MSDirection.Up)
        {
            // direction:  y = 270
            angle.y = 270;

            _sourceTrans.localRotation = Quaternion.Euler(angle);
        }
        else if (observerData == MSDirection.Down)
        {
            // direction:  y = 90
            angle.y = 90;

            _sourceTrans.localRotation = Quaternion.Euler(angle);
        }
	}

	/// <summary>
	/// Errors and completion from the provider are ignored.
	/// </summary>
	public void OnError(System.Exception error)
	{
	}	
	public void OnCompleted()
	{
	}
}
