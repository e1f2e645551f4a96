/*
 * Holds per-instance effect settings: a prefab name, an immediate-hide flag and a lifetime.
 */
using UnityEngine;

public class PrefabNameSetter : MonoBehaviour
{
    public string PrefabName;
    
    // 允许停用之后马上隐藏特效的状态
    public bool DirectHideEffect;

    public float LifeTime = -1;
}
