/*
 * Relays NGUI input from a button. On click it broadcasts the button's name and value through
 * GMessenger; on press it sends press or release messages with the value to the target.
 */
using UnityEngine;

public class UIButtonEvent : MonoBehaviour
{
    public GameObject target;
    public Trigger triggerType;
    public string value = string.Empty;

    private void Awake()
    {
    }

    private void OnClick()
    {
        if (this.triggerType == Trigger.OnClick)
        {
            // Two broadcasts go out: one with the name only and one with the name and value.
            GMessenger<string>.Broadcast("UIButtonEvent", base.name);
            GMessenger<string, string>.Broadcast("UIButtonEventValue", base.name, this.value);
        }
    }

    private void OnPress(bool bPress)
    {
        // Does nothing unless the trigger is OnPress and a target is set.
        if ((this.triggerType == Trigger.OnPress) && (this.target != null))
        {
            if (bPress)
            {
                this.target.SendMessage("OnPressButton", this.value);
            }
            else
            {
                this.target.SendMessage("OnReleaseButton", this.value);
            }
        }
    }

    public enum Trigger
    {
        OnClick,
        OnPress
    }
}
