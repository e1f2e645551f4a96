/*
 * Pairs an MSDirection with a Unity Transform as one target search argument.
 */
using UnityEngine;

public struct SearchTargetParam
{
    public MSDirection Direction;
    public Transform TargetTrans;
}
