/*
 * Holds one float, exposed through a virtual Hihi property that subclasses may override.
 */
using UnityEngine;

public class TempData
{
    public float hihi;

    public virtual float Hihi
    {
        get { return hihi; }
        set { hihi = value; }
    }
}
