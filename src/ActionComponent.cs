/*
 * Base for action components. Awake resolves _actionOwner as a T from the nearest parent
 * MSGameObject's MSGameObjectData, falling back to the MSGameObject's own object when it has no
 * data, or to this object when no MSGameObject is found.
 */
using UnityEngine;

public class ActionComponent<T> : MonoBehaviour where T : class
{
    protected T _actionOwner = null;	//Action 소유주 MSGameObjectData
    protected MSGameObject _msGameObject;	//적인 우리 편인지 아닌지

    protected virtual void Awake()
	{		
        _msGameObject = GComponentUtil.GetComponentInParent<MSGameObject>(transform);
        if (_msGameObject == null)
        {
            _actionOwner = GComponentUtil.GetInterface<T>(gameObject);
            return;
        }

        MSGameObjectData gameObjData = _msGameObject.GetComponent<MSGameObjectData>();
        if (gameObjData == null)
        {
            _actionOwner = GComponentUtil.GetInterface<T>(_msGameObject.gameObject);
            return;
        }

        _actionOwner = GComponentUtil.GetInterface<T>(gameObjData);
	}
}
