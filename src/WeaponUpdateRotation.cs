/*
 * Turns this weapon to face the same way as its owner's main model, when m_isUpdateRotation is
 * set. On enable, a coroutine looks up the MSGameObject and retries at the end of each frame until
 * one is found. Update then picks Right when the skeleton is flipped on X, and Left otherwise.
 */
using UnityEngine;
using System.Collections;

public class WeaponUpdateRotation : MonoBehaviour
{
    public bool m_isUpdateRotation = false;
    public MSGameObject m_gameObject = null;

    void OnEnable()
    {
        StartCoroutine(findGameObject());
    }

    public void Update()
    {
        if (m_isUpdateRotation && m_gameObject != null)
        {
            MSDirection dir = m_gameObject.MainModel.skeleton.flipX == true ? MSDirection.Right : MSDirection.Left;
            transform.localRotation = (MSUtil.GetRotateFromDirection(dir));
        }
    }

    IEnumerator findGameObject()
    {
        if (m_isUpdateRotation)
        {
            m_gameObject = GComponentUtil.GetComponentInBehaviourArchive<MSGameObject>(transform);
            while (m_gameObject == null)
            {
                yield return new WaitForEndOfFrame();
                m_gameObject = GComponentUtil.GetComponentInBehaviourArchive<MSGameObject>(transform);
            }
        }
        yield return null;
    }
}
