/*
 * Holds the names of prefabs to preload, exposed through a settable property.
 */
using UnityEngine;

// 预读游戏资源
public class GameObjectResPreload : MonoBehaviour
{
    // 需要预读的预制体列表
    public string[] m_preloadName;
    public string[] PreloadName { get { return m_preloadName; } set { m_preloadName = value; } }
}
