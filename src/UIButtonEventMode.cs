/*
 * Broadcasts this object's name on "UIButtonEventMode" when clicked.
 */
using UnityEngine;

public class UIButtonEventMode : MonoBehaviour
{
    private void OnClick()
    {
        GMessenger<string>.Broadcast("UIButtonEventMode", base.name);
    }
}
