/*
 * Waits once per frame until this object has a parent and that parent has a child named
 * _objectName. It then reparents under that child and ends at its local origin, keeping its own
 * local z.
 */
using UnityEngine;
using System.Collections;

public class GFollowGameObject : MonoBehaviour
{
    [SerializeField]
	private string _objectName;

    void OnEnable()
    {
        StartCoroutine(Init());
    }

    private IEnumerator Init()
    {
        Transform parentTrans = transform.parent;
        while (parentTrans == null)
        {
            parentTrans = transform.parent;
            yield return new WaitForEndOfFrame();
        }

        Transform trans = transform.parent.FindChild(_objectName);
        while (trans == null)
        {
            trans = transform.parent.FindChild(_objectName);
            yield return new WaitForEndOfFrame();
        }

        transform.parent = trans;
        Vector3 curPos = Vector3.zero;
        curPos.z = transform.localPosition.z;
        transform.position = Vector3.zero;
        transform.localPosition = curPos;
    }

}
