/*
 * Switches a group of behaviours and an optional collider on or off together. When no list is set
 * in the inspector, Awake gathers every MonoBehaviour on the object, and that includes this
 * switch, so Off disables it too while On can still be called.
 */
using UnityEngine;

public class GComponentSwitch : MonoBehaviour
{
    [SerializeField]
    Collider _collider = null;

    [SerializeField]
    MonoBehaviour[] _components = null;

    void Awake()
    {
        if (_components == null || _components.Length <= 0)
        {
            _components = GetComponents<MonoBehaviour>();
        }
    }

    public void On()
    {
        foreach (var component in _components)
        {
            component.enabled = true;
        }

        if (_collider != null)
            _collider.enabled = true;
    }

    public void Off()
    {
        foreach (var component in _components)
        {
            component.enabled = false;
        }

        if (_collider != null)
            _collider.enabled = false;
    }
}
