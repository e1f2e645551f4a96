/*
 * When a collider tagged triggerTag enters, raises TriggerBehavior with the name SpawnType4, which
 * SpawnType4 listeners answer by spawning.
 */
using UnityEngine;

public class TriggerManager : MSObject
{
    public string triggerTag;

    public delegate void TriggerHandler(object sender, string behaviorName);
    public event TriggerHandler TriggerBehavior;

    public void ActivateAction(object sender, string behaviorName)
    {
        try
        {
            // Always passes this as sender; any exception, including the one from raising with no
            // subscribers, is swallowed.
            TriggerBehavior(this, behaviorName);
        }
        catch
        {
        }
    }


    protected override void MSOnTriggerEnter(Collider other)
    {
        if (other.tag == triggerTag)
            ActivateAction(this, "SpawnType4");
    }
}
