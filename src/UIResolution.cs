/*
 * Divides the screen size by 960 and 640 using integer division in Awake; for example, 1920 gives
 * 2.
 */
using UnityEngine;

public class UIResolution : MonoBehaviour
{
    private void Awake()
    {
        int widthRatio = Screen.width / 960;
        int heightRatio = Screen.height / 640;
        Vector3 localPosition = base.transform.localPosition;
    }
}
