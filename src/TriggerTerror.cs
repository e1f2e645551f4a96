/*
 * Adds nothing, so it behaves exactly like GTriggerAction.
 */
using UnityEngine;

public class TriggerTerror : GTriggerAction
{
}
