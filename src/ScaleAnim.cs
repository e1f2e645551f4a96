/*
 * Plays a wave-warning banner: Play slides a background and a label in from opposite sides, then
 * fades the whole object out over 2 s.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class ScaleAnim:MonoBehaviour
{
    public GameObject BG;
    public GameObject Label;
    
    public void Awake()
    {
        BG = transform.FindChild("SpriteWave").gameObject;
        Label = transform.FindChild("LabelWaveWarning").gameObject;
    }

    public void Play()
    {
        BG.SetActive(true);
        Label.SetActive(true);

        BG.transform.localPosition=new Vector3(1000f, 4f, 10f);
        Label.transform.localPosition=new Vector3(-1000f, 4f, 10f);
		TweenPosition.Begin (BG, 0.1f,  new Vector3(0f, 4f, 10f));
        TweenPosition.Begin(Label, 0.1f, new Vector3(0f, 4f, 10f));
		// The zero-duration call sets alpha to 1 at once, so the fade starts from full opacity.
		TweenAlpha.Begin (gameObject, 0f, 1f);
		TweenAlpha.Begin (gameObject, 2f, 0f);
    }

}
