using UnityEngine;

/// <summary>
/// Set to flow UV of the respective quads
/// </summary>
public class UVAnimation : MonoBehaviour
{
    UITexture _texture;
    Rect _uvRect;

    /// <summary>
    /// The flowSpeed
    /// </summary>
    public Vector2 moveSpeed = Vector2.zero;

    void Awake()
    {
        _texture = GetComponent<UITexture>();
        // The copied rect keeps its width and height; only the offset moves.
        _uvRect = _texture.uvRect;
    }

    void OnEnable()
    {
        // Each enable restarts the scroll from offset zero.
        _uvRect.x = 0;
        _uvRect.y = 0;
    }
    // Update UV 
    void Update()
    {
        if (null != _texture)
        {
            // Unscaled time keeps scrolling while the game is paused; a speed of 0.5 shifts half a
            // texture per second.
            _uvRect.x += moveSpeed.x * Time.unscaledDeltaTime;
            _uvRect.y += moveSpeed.y * Time.unscaledDeltaTime;
            _texture.uvRect = _uvRect;
        }
    }
}
