// Stand-in for the Spine Unity runtime: SkeletonComponent, the older name of the skeleton
// component that LuaBinder still registers a wrap for. Nothing in the scripts uses its members.
using UnityEngine;

public class SkeletonComponent : MonoBehaviour
{
}
