/*
 * Declares a string callback, a sector number and trigger flags; no methods.
 */
using UnityEngine;

public class MSTriggerType : MSObject
{
    public System.Action<string> Trigger;

    public int sector;

    public bool _useOpenSector;

    protected bool _isTrigger;
    protected bool _checkTrigger;
}
