/*
 * Relays this collider's trigger enter and exit events to a target object by calling the
 * configured method names on it through SendMessage, passing the other collider's GameObject.
 * Nothing is sent when the target is unset or the name is empty. DontRequireReceiver keeps a
 * target without that method from raising an error.
 */
using UnityEngine;

public class ItemCollisionNotifier : MonoBehaviour
{
    [SerializeField]
    private GameObject m_target;
    [SerializeField]
    private string m_onTriggerEnterFunctionName;
    [SerializeField]
    private string m_onTriggerExitFunctionName;

    public GameObject Target
    {
        set
        {
            m_target = value;
        }
    }

    public string OnTriggerEnterFunctionName
    {
        set
        {
            m_onTriggerEnterFunctionName = value;
        }
    }

    private void OnTriggerEnter(Collider _hit)
    {
        if (m_target == null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(m_onTriggerEnterFunctionName))
        {
            m_target.SendMessage(m_onTriggerEnterFunctionName, _hit.gameObject,
                SendMessageOptions.DontRequireReceiver);
        }
    }

    private void OnTriggerExit(Collider _hit)
    {
        if (m_target == null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(m_onTriggerExitFunctionName))
        {
            m_target.SendMessage(m_onTriggerExitFunctionName, _hit.gameObject,
                SendMessageOptions.DontRequireReceiver);
        }
    }
}
