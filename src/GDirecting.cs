using UnityEngine;

/// <summary>
/// Base class for a timed effect. On enables the component, and Off disables it, clears IsReady and
/// calls DoOff once.
/// </summary>
public abstract class GDirecting : MonoBehaviour
{
    [SerializeField]
    int _id = 0;
    
    /// <summary>
    /// 연출 아이디.
    /// </summary>
    public int ID { get { return _id; } }

    bool isOn = false;

    /// <summary>
    /// 플레이중?
    /// </summary>
    public bool IsOn { get { return isOn; } }

    /// <summary>
    /// 초기화 되었음?
    /// </summary>
    public bool IsReady { get; set; }

    protected GameObject _rootObject = null;

    /// <summary>
    /// 초기설정.
    /// </summary>
    public virtual void Init(GameObject rootGo)
    {
        // Once initialized, repeated Init calls keep the first root object.
        if (IsReady)
            return;

        _rootObject = rootGo;
    }

    /// <summary>
    /// Turn On
    /// </summary>
    public void On()
    {
        // On does not call DoOn directly; subclasses start their work from the enable path, such
        // as OnEnable.
        if (false == isOn)
        {
            isOn = true;

            if (false == enabled)
                enabled = true;
        }
    }

    /// <summary>
    /// On 후처리....
    /// </summary>
    protected abstract void DoOn();

    /// <summary>
    /// Turn Off
    /// </summary>
    public void Off()
    {
        if (isOn)
        {
            isOn = false;
            // Clearing IsReady lets the next Init take a new root.
            IsReady = false;

            if (enabled)
                enabled = false;

            DoOff();
        }        
    }

    /// <summary>
    /// Off 후처리....
    /// </summary>
    protected abstract void DoOff();
    
}
