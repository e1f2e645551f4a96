/*
 * Plays the boss intro overlay. On enable it hides Effect, loads the boss skeleton data from
 * UIBossMode, initializes the skeleton if needed and subscribes to its event and complete
 * callbacks. The Event_Finish event reveals Effect. Completion slides the black bars and schedules
 * AppearName 0.8 seconds later. Destroying the object clears and drops the skeleton.
 */
using UnityEngine;
using Spine;

public class CameraBossAppearEffect : MonoBehaviour
{
    public SkeletonAnimation skeletonAnim;
    public GameObject UpBlackSprite;
    public GameObject DownBlackSprite;
    public GameObject BossName;
    public GameObject Effect;

    void OnEnable()
    {
        if (Effect != null)
        {
            Effect.SetActive(false);
        }

        if (skeletonAnim != null)
        {
            skeletonAnim.skeletonDataAsset = UIBossMode.BossSkeletonDataAsset();
            if (skeletonAnim.skeletonDataAsset != null)
            {
                if (!skeletonAnim.Initialized)
                {
                    skeletonAnim.Initialize();
                }

                skeletonAnim.state.Event += OnAnimationEvent;
                skeletonAnim.state.Complete += OnAnimationComplete;
            }
        }
    }

    void OnAnimationEvent(object sender, Spine.EventTriggeredArgs e)
    {
        switch (e.Event.Data.Name)
        {

            case "Event_Finish":
                // Equals(null) on a UnityEngine.Object is also true for a destroyed object, which
                // the first check alone would let through.
                if (Effect != null && !Effect.Equals(null))
                {
                    Effect.SetActive(true);
                }
                break;
        }
    }

    public void OnAnimationComplete(object sender, CompleteArgs e)
    {
        // The branch runs only when the sender's string form is exactly Appear.
        switch (sender.ToString())
        {
            case "Appear":
                if (UpBlackSprite)
                {
                    // Only UpBlackSprite is checked, so DownBlackSprite must be assigned whenever
                    // UpBlackSprite is.
                    UpBlackSprite.GetComponent<TweenPosition>().PlayForward();
                    DownBlackSprite.GetComponent<TweenPosition>().PlayForward();
                }
                // AppearName is looked up by name through Invoke.
                Invoke("AppearName", 0.8f);
                break;
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnDestroy()
    {
        Clear();
    }

    public void Clear()
    {
        if (null != skeletonAnim)
        {
            skeletonAnim.Clear();
            skeletonAnim = null;
        }
    }
}
