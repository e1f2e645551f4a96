/*
 * On every enable, loads the SkeletonDataAsset at Object/ plus spineName. When both that asset and
 * a child SkeletonAnimation exist, it assigns the asset to that skeleton and reinitializes it.
 */
using UnityEngine;

public class SpineObject : MonoBehaviour {
    public string spineName;

    protected SkeletonDataAsset skeletonDataAsset;

    protected virtual void OnEnable()
    {
        skeletonDataAsset = Resource.Load<SkeletonDataAsset>("Object/" + spineName);

        if (GetComponentInChildren<SkeletonAnimation>() && skeletonDataAsset)
        {
            GetComponentInChildren<SkeletonAnimation>().skeletonDataAsset = skeletonDataAsset;
            GetComponentInChildren<SkeletonAnimation>().Initialize();
        }

    }
}
