/*
 * Declares TriggerType6 as an MSTriggerType subclass that adds no members.
 */
using UnityEngine;

public class TriggerType6 : MSTriggerType
{
}
