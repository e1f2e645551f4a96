using UnityEngine;

/// <summary>
/// The values are computed and not used, so this component has no effect.
/// </summary>
public class UIResolution : MonoBehaviour
{
    private void Awake()
    {
        int num = Screen.width / 960;
        int num2 = Screen.height / 640;
        Vector3 vector = base.transform.localPosition;
    }
}
