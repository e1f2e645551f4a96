/*
 * Sets up a SkeletonAnimation on the same GameObject from two strings: AnimationName, and an asset
 * name that is loaded from the NPC/ resource folder. LoadSkeletonDataAsset reads both properties
 * when it is called, so set them first. It does nothing when no SkeletonAnimation component is
 * attached.
 */
using UnityEngine;

public class SpineDummy : MonoBehaviour {

    public string m_skeletonDataAsset;
    string m_animationName;

    public string SkeletonDataAsset
    {
        get { return m_skeletonDataAsset; }
        set { m_skeletonDataAsset = value; }
    }

    public string AnimationName
    {
        get { return m_animationName; }
        set { m_animationName = value; }
    }

    private SkeletonAnimation skeletonAnimation;
    public void LoadSkeletonDataAsset()
    {
        skeletonAnimation = this.gameObject.GetComponent<SkeletonAnimation>();

        if (skeletonAnimation == null)
        {
            return;
        }

        skeletonAnimation._animationName = AnimationName;
        skeletonAnimation.initialSkinName = string.Empty;
        skeletonAnimation.loop = true;
        skeletonAnimation.skeletonDataAsset = Resource.Load<SkeletonDataAsset>("NPC/" + this.SkeletonDataAsset);

        // Calls Update directly after the fields are assigned rather than waiting for Unity's next
        // frame.
        skeletonAnimation.Update();
    }
}
