/*
 * Holds serialized references to a hero icon, HP bar and enchant display, and while enabled
 * subscribes OnInit to OnStageLoaded and MissionEnd to both MissionClear and MissionFailed.
 */
using UnityEngine;

public class UIHero : MonoBehaviour
{
    [SerializeField]
    private UITexture m_icon;

    [SerializeField]
    private UIProgressBar m_progressHP;

    public UIGameHeroEnchant m_HeroEnchant;

    private MSGameObject m_msHero = null;

    //低血量警告狀態
    bool m_lowHPWarning = false;

    bool isHero = false;

    void Awake()
    {

    }

    private void OnEnable()
    {
        GMessenger.AddListener("OnStageLoaded", OnInit);
        GMessenger.AddListener("MissionClear", MissionEnd);
        GMessenger.AddListener("MissionFailed", MissionEnd);
    }

    /// <summary>
    /// Removal mirrors OnEnable, so repeated enable cycles never register a handler twice.
    /// </summary>
    private void OnDisable()
    {
        GMessenger.RemoveListener("OnStageLoaded", OnInit);
        GMessenger.RemoveListener("MissionClear", MissionEnd);
        GMessenger.RemoveListener("MissionFailed", MissionEnd);
    }

    public void MissionEnd()
    {

    }

    void OnChangeSlug(int index)
    {
    }

    void OnInit()
    {
    }
}
