using UnityEngine;

//Door Check
public class TriggerType3 : MSTriggerType
{
}
