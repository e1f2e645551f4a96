/*
 * Declares an empty mission-manager behaviour and a behaviour that scrolls a UITexture sideways by
 * shifting its UV rectangle every frame.
 */
using UnityEngine;

/// <summary>
///   游戏关卡管理
/// </summary>
public class UIGameMission : MonoBehaviour
{
    public UIGameMission()
    {        
    }
}

public class UIScrollSpriteTexture:MonoBehaviour
{
    UITexture texture;
    public float moveTime = 1.0f;
    private void Awake()
    {
        texture = GetComponent<UITexture>();
    }
    private void Update()
    {
        var rect = texture.uvRect;
        // moveTime works as a speed: a value of 1 shifts the UV x offset by one texture width per
        // second.
        rect.x += Time.deltaTime * moveTime;
        texture.uvRect = rect;
    }
}
