using UnityEngine;

/// <summary>
/// Small convenience class that allows you to parent NGUI widgets to it, without them being re-parented by the panel.
/// Usage: right-click on your panel in hierarchy(container) > Create Other > Widget Container
/// </summary>

[AddComponentMenu("NGUI/Interaction/Widget Container")]
public class UIWidgetContainer : MonoBehaviour
{
}
