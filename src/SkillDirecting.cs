/*
 * Abstract base for a one-shot skill effect. Init stores the root object and its directing point.
 * On makes sure the object is active, sets _isOn and calls DoOn. Off clears the flag, calls DoOff,
 * and destroys the GameObject if it is active and the component itself, so an instance is not
 * reused. The _isOn checks make repeated On or Off calls do nothing.
 */
using UnityEngine;

public abstract class SkillDirecting : MonoBehaviour
{
    public int ID;

    protected GameObject _rootObject;
    protected Transform _directingPoint;
    protected bool _isOn = false;

    public bool IsOn
    {
        get { return _isOn; }
    }

    /// <summary>
    /// A directing that is still on runs its DoOff cleanup, such as restoring the time scale or the
    /// render queue, when it is destroyed.
    /// </summary>
    public void OnDestroy()
    {
        Off();
        _isOn = false;
    }

    public virtual void Init(GameObject rootGo)
    {
        _rootObject = rootGo;
        _directingPoint = GraphicsHelperMethods.GetDirectingPoint(rootGo.transform);
    }

    protected abstract void DoOn();

    protected virtual void DoOff()
    {
    }

    public void On()
    {
        if (_isOn)
        {
            return;
        }

        // enabled is set before activation. SetActive on this object does not make it active in
        // the hierarchy while a parent is inactive, yet _isOn is still set.
        if (!gameObject.activeInHierarchy)
        {
            enabled = true;

            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }
        }

        _isOn = true;
        DoOn();
    }

    public void Off()
    {
        if (!_isOn)
        {
            return;
        }

        _isOn = false;
        DoOff();

        if (gameObject.activeInHierarchy)
        {
            // Destroy with zero delay still takes effect at the end of the current frame.
            Destroy(gameObject, 0);
        }
        Destroy(this, 0);
    }
}
