/*
 * Scrolls the renderer's material texture offset at scrollSpeed, using scaled or unscaled game
 * time as ignoreTimeScale selects.
 */
using UnityEngine;

/// <summary>
/// Set to flow UV of the respective quads
/// </summary>
public class UVSpriteAnimation : MonoBehaviour
{
    private const string c_mainTexPropName = "_MainTex";
    [SerializeField]
    private Vector2 scrollSpeed = Vector2.zero;
    [SerializeField]
    private bool ignoreTimeScale;

    private Material m_cacheMat = null;
    private void Awake()
    {
        m_cacheMat = renderer.material;
    }

    void Update()
    {
        // The offset is total time times speed, not an accumulated sum, so speed (0.5, 0) at 4 s
        // gives offset (2, 0).
        m_cacheMat.SetTextureOffset(c_mainTexPropName, new Vector2(GetTime() * scrollSpeed.x, GetTime() * scrollSpeed.y));
    }

    private float GetTime()
    {
        return ignoreTimeScale ? Time.unscaledTime : Time.time;
    }
}
