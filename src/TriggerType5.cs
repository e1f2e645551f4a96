using UnityEngine;

//Not Used Type5
public class TriggerType5 : MSTriggerType
{
}
