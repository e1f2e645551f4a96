// Stand-in for the Spine Unity runtime (the game's locally modified copy): SkeletonAnimation is a
// MonoBehaviour that builds a Skeleton and an AnimationState from its SkeletonDataAsset
// (Initialize, once; Clear drops them), rebuilds them when the asset is swapped, and each frame
// advances the state by Time.deltaTime * timeScale, applies it and updates the bones' world
// transforms. Nothing is drawn. The scripts use it unqualified and as Spine.Unity.SkeletonAnimation.
using Spine;
using UnityEngine;
using AnimationState = Spine.AnimationState;

public class SkeletonAnimation : MonoBehaviour
{
    public SkeletonDataAsset skeletonDataAsset;
    public string initialSkinName;
    /// <summary>The animation played on track 0 when the skeleton is built.</summary>
    public string _animationName;
    public bool loop;
    public float timeScale = 1;

    [System.NonSerialized]
    public Skeleton skeleton;
    [System.NonSerialized]
    public AnimationState state;

    public bool Initialized
    {
        get { return skeleton != null && state != null; }
    }

    /// <summary>
    /// The animation on track 0 (the initial one before the skeleton is built). Setting a new name
    /// plays it on track 0 with <see cref="loop"/>; null or empty clears the track.
    /// </summary>
    public string animationName
    {
        get
        {
            if (state == null) return _animationName;
            TrackEntry entry = state.GetCurrent(0);
            return entry == null ? null : entry.Animation.Name;
        }
        set
        {
            if (_animationName == value) return;
            _animationName = value;
            if (state == null) return;
            if (string.IsNullOrEmpty(value))
                state.ClearTrack(0);
            else
                state.SetAnimation(0, value, loop);
        }
    }

    public string AnimationName
    {
        get { return animationName; }
        set { animationName = value; }
    }

    /// <summary>
    /// Builds the skeleton and state unless a script already did (keeping the handlers it added to
    /// state); a copy never shares its original's, as they are not serialized.
    /// </summary>
    public virtual void Awake()
    {
        Initialize();
    }

    /// <summary>
    /// Builds the skeleton (with initialSkinName) and the animation state from skeletonDataAsset,
    /// and starts _animationName. Does nothing when already built from the asset's data, so
    /// handlers added to state stay.
    /// </summary>
    public virtual void Initialize()
    {
        if (skeletonDataAsset == null) return;
        SkeletonData data = skeletonDataAsset.GetSkeletonData(false);
        if (data == null) return;
        if (Initialized && skeleton.data == data) return;

        skeleton = new Skeleton(data);
        if (!string.IsNullOrEmpty(initialSkinName) && initialSkinName != "default")
            skeleton.SetSkin(initialSkinName);
        state = new AnimationState(skeletonDataAsset.GetAnimationStateData());
        if (!string.IsNullOrEmpty(_animationName))
            state.SetAnimation(0, _animationName, loop);
    }

    public virtual void Clear()
    {
        skeleton = null;
        state = null;
    }

    public virtual void Update()
    {
        if (skeletonDataAsset == null) return;
        if (!Initialized || skeleton.data != skeletonDataAsset.GetSkeletonData(true))
        {
            Clear();
            Initialize();
        }
        if (!Initialized) return;
        UpdateSkeleton(Time.deltaTime * timeScale);
    }

    /// <summary>Advances the animations by deltaTime (not scaled by timeScale) and poses the bones.</summary>
    public virtual void UpdateSkeleton(float deltaTime)
    {
        Skeleton current = skeleton;
        AnimationState currentState = state;
        if (current == null || currentState == null) return;

        currentState.Update(deltaTime);
        currentState.Apply(current);
        current.UpdateWorldTransform();
    }
}

namespace Spine.Unity
{
    /// <summary>The namespaced name of the same component.</summary>
    public class SkeletonAnimation : global::SkeletonAnimation
    {
    }
}

namespace Spine.Unity.Modules
{
}
