/*
 * Switches the lobby model's Spine skin by name and resets the slots to the setup pose. An
 * ArgumentException is caught and ignored, which also skips the pose reset.
 */
using Spine;
using System;
using UnityEngine;

public class UILobbyModel : MonoBehaviour
{
    public HeroData playerData;
    public SkeletonAnimation skeletonAnim;

    private void Start()
    {
    }

    public void SetSkin(string szName)
    {
        SkeletonAnimation skeletonAnimation = this.skeletonAnim;
        try
        {
            skeletonAnimation.skeleton.SetSkin(szName);
            skeletonAnimation.skeleton.SetSlotsToSetupPose();
        }
        catch (ArgumentException)
        {
        }
    }
}
