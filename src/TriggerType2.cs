using UnityEngine;

//Distance Check
public class TriggerType2 : MSTriggerType
{
}
