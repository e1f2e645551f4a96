// Stand-in for the Spine Unity runtime: SkeletonDataAsset, the asset a SkeletonAnimation plays.
// Skeleton JSON and atlases are not part of this checkout, so the asset holds a SkeletonData
// built in code: GetSkeletonData creates it (named after the asset, with a root bone and a
// default skin) and the host or a test adds animations to it, e.g.
// asset.GetSkeletonData(true).AddAnimation(new Spine.Animation("Intro", new List<Timeline>(), 2f)).
// GetAnimationStateData applies the asset's fromAnimation/toAnimation/duration mixes.
using Spine;
using UnityEngine;

public class SkeletonDataAsset : ScriptableObject
{
    public AtlasAsset atlasAsset;
    public TextAsset skeletonJSON;
    public float scale = 1;
    public string[] fromAnimation = new string[0];
    public string[] toAnimation = new string[0];
    public float[] duration = new float[0];
    public bool isBinary;

    private SkeletonData skeletonData;
    private AnimationStateData stateData;

    /// <summary>
    /// Drops the state data built from the skeleton data. The skeleton data itself stands for the
    /// asset's JSON here, so it is kept for the next GetSkeletonData.
    /// </summary>
    public void Clear()
    {
        stateData = null;
    }

    public SkeletonData GetSkeletonData(bool quiet)
    {
        if (skeletonData == null)
        {
            skeletonData = new SkeletonData();
            skeletonData.name = name;
            skeletonData.AddBone(new BoneData("root", null));
            skeletonData.defaultSkin = new Skin("default");
            skeletonData.AddSkin(skeletonData.defaultSkin);
        }
        return skeletonData;
    }

    public AnimationStateData GetAnimationStateData()
    {
        if (stateData == null)
        {
            stateData = new AnimationStateData(GetSkeletonData(false));
            for (int i = 0; i < fromAnimation.Length && i < toAnimation.Length && i < duration.Length; i++)
            {
                if (fromAnimation[i].Length == 0 || toAnimation[i].Length == 0) continue;
                stateData.SetMix(fromAnimation[i], toAnimation[i], duration[i]);
            }
        }
        return stateData;
    }
}

/// <summary>Stand-in for the Spine Unity runtime's atlas asset; atlases are not loaded here.</summary>
public class AtlasAsset : ScriptableObject
{
}
