using UnityEngine;

/// <summary>
/// Component lookups by interface, up the parent chain, in a unit's components object or in a
/// behaviour archive. Several are extension methods.
/// </summary>
public static class GComponentUtil
{
    /// <summary>
    /// Returns the component already on the object, or adds one.
    /// </summary>
    public static T AddComponentIfNotContain<T>(this GameObject _go) where T : Component
    {
        T component = _go.GetComponent<T>();
        if (component == null)
        {
            component = _go.AddComponent<T>();
        }
        return component;
    }

    /// <summary>
    /// First component on the object that implements or is a T.
    /// </summary>
    public static T GetInterface<T>(this GameObject _go) where T : class
    {
        if (_go == null)
        {
            return null;
        }
        Component[] components = _go.GetComponents<Component>();
        for (int i = 0; i < components.Length; ++i)
        {
            T found = components[i] as T;
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static T GetInterface<T>(Component _component) where T : class
    {
        if (_component == null)
        {
            return null;
        }
        // The component itself wins over its neighbours.
        T self = _component as T;
        return self != null ? self : GetInterface<T>(_component.gameObject);
    }

    /// <summary>
    /// The TComponent on the object seen through the TInterface it implements.
    /// </summary>
    public static TInterface GetInterface<TComponent, TInterface>(GameObject _go)
        where TComponent : Component
        where TInterface : class
    {
        if (_go == null)
        {
            return null;
        }
        return _go.GetComponent<TComponent>() as TInterface;
    }

    /// <summary>
    /// First T on the transform or one of its parents.
    /// </summary>
    public static T GetInterfaceInParent<T>(this Transform _trans) where T : class
    {
        for (Transform t = _trans; t != null; t = t.parent)
        {
            T found = GetInterface<T>(t.gameObject);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static T GetComponentInParent<T>(Component _component) where T : Component
    {
        for (Transform t = _component == null ? null : _component.transform; t != null; t = t.parent)
        {
            T found = t.GetComponent<T>();
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// A unit's action components (ActionDebuff, ActionDamage, ...) sit on the components object of
    /// its MSGameObject; this finds the unit above the given object and looks there.
    /// </summary>
    public static T GetComponentInMSComponentObject<T>(this Component _component) where T : Component
    {
        MSGameObject owner = GetComponentInParent<MSGameObject>(_component);
        if (owner == null || owner.ComponentsObject == null)
        {
            return null;
        }
        return owner.ComponentsObject.GetComponent<T>();
    }

    /// <summary>
    /// First behaviour kept in the archive that is a T.
    /// </summary>
    public static T GetComponentInBehaviourArchive<T>(IGBehaviourArchive _archive) where T : class
    {
        if (_archive == null || _archive.Behaviours == null)
        {
            return null;
        }
        foreach (object behaviour in _archive.Behaviours)
        {
            T found = behaviour as T;
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Looks in the archive of the nearest archive owner above the transform.
    /// </summary>
    public static T GetComponentInBehaviourArchive<T>(Transform _trans) where T : class
    {
        return GetComponentInBehaviourArchive<T>(GetInterfaceInParent<IGBehaviourArchive>(_trans));
    }

    /// <summary>
    /// Searches the children of the transform's parent, so siblings are found too.
    /// </summary>
    public static T GetComponentInChildrenFromParent<T>(this Transform _trans) where T : Component
    {
        Transform from = _trans.parent != null ? _trans.parent : _trans;
        return from.GetComponentInChildren<T>();
    }

    public static Transform FindChildDeep(Transform _trans, string _name)
    {
        return Util.FindChildDeep(_trans, _name);
    }

    public static T FindChildDeep<T>(Transform _trans, string _name) where T : Component
    {
        Transform child = Util.FindChildDeep(_trans, _name);
        return child == null ? null : child.GetComponent<T>();
    }
}
