/*
 * Rescales a transform or an NGUI UIRoot against a 960 by 640 reference screen once at Start,
 * choosing position, scale, both, or a UIRoot height by eStyle.
 */
using UnityEngine;

public class AutoResolution : MonoBehaviour
{
	public enum Style
	{
		None,
		Position,
		Scale,
		Both,
        Absolute,
    };

	public Style eStyle = Style.None;

    void Awake ()
	{
    }

    void Start()
    {
        UpdatePosition();
    }

    

    public void UpdatePosition()
    {
        // These are ratios to the reference size: on 1920 by 1080 they are 2 and 1.6875, so a
        // local position of (100, 50) becomes (200, 84.375). Each call multiplies the current
        // values again, so calling UpdatePosition twice scales twice.
        float ScreenRateX = (float)Screen.width / 960f;
        float ScreenRateY = (float)Screen.height / 640f;

        float posx = transform.localPosition.x * ScreenRateX;
        float posy = transform.localPosition.y * ScreenRateY;

        if (eStyle == Style.Position || eStyle == Style.Both)
        {
            transform.localPosition = new Vector3(posx, posy, transform.localPosition.z);
        }


        float scaleX = transform.localScale.x * ScreenRateX;
        float scaleY = transform.localScale.y * ScreenRateY;

        if (eStyle == Style.Both || eStyle == Style.Scale)
        {
            // Scaling keeps the x and y results but always sets z to 1.
            transform.localScale = new Vector3(scaleX, scaleY, 1f);
        }

        if (eStyle == Style.Absolute)
        {
            UIRoot uirt = GetComponent<UIRoot>();
            if (uirt)
            {
                // On a 960 by 640 screen the aspect is 1.5, so deviceRatio is 4.5, baseRatio stays
                // 5 and manualHeight is (int)(5 / 4.5 * 640) = 711. At an aspect of 1.7 or wider
                // the base becomes 5.3.
                float deviceRatio = ((float)Screen.width / (float)Screen.height) * 3f;
                float baseRatio = 5f;
                if(((float)Screen.width / (float)Screen.height) >= 1.7f)
                {
                    baseRatio = 5.3f;
                }
                uirt.manualHeight = (int)((baseRatio / deviceRatio) * 640);
            }
        }
    }
}
