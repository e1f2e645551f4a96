using UnityEngine;

//Box Check
public class TriggerType4 : MSTriggerType
{
}
