/*
 * Runs a boss intro sequence. AppearStart plays the Opening animation on each listed skeleton,
 * shows the effect object, and after BossStartTime seconds sends BossAppear to the object tagged
 * Boss with a camera shake. AppearEnd switches the skeletons to Open. Start stores the static
 * instance and looks up the boss, so BossStartMessage needs Start to have run first.
 */
using UnityEngine;

public class BossStartDirect : MonoBehaviour
{
    public static BossStartDirect _instance;
    public SkeletonAnimation[] skeletonAnis;
    public GameObject EffectDirect;
    public Transform BossAppearPos;
    public float BossStartTime;

    private GameObject Boss;

    // Use this for initialization
    void Start()
    {
        _instance = this;
        Boss = GameObject.FindGameObjectWithTag("Boss");
    }

    void OnEnable()
    {

    }

    public void AppearStart()
    {
        if (skeletonAnis != null)
        {
            foreach (SkeletonAnimation _skelAni in skeletonAnis)
                _skelAni.state.SetAnimation(1, "Opening", false);
        }
        if(EffectDirect != null)
        {
            EffectDirect.SetActive(true);
        }
        // Invoke finds the method by its name string, so renaming BossStartMessage silently stops
        // the boss message.
        Invoke("BossStartMessage",BossStartTime);
    }

    public void AppearEnd()
    {
        // Unlike AppearStart, this loop has no null check on skeletonAnis.
        foreach (SkeletonAnimation _skelAni in skeletonAnis)
            _skelAni.state.SetAnimation(1, "Open", false);
        CameraShake._instance.Shake(CameraShake.Axis.Both, 0f, 0.001f);
    }
    public void BossStartMessage()
    {
        Boss.SendMessage("BossAppear");
        CameraShake._instance.Shake(CameraShake.Axis.Both, 0.01f, 0.001f);
    }


}
