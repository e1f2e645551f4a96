/*
 * Shows a value as HUDText on the owner: it either replaces what is shown or adds a new entry. It
 * does nothing if no HUDText was found on the owner's object or its parents.
 */
using UnityEngine;

/// <summary>
/// 数値フォント再生クラス
/// </summary>
public class PlayNumberFont : MSComponent
{
    private HUDText m_hudText;

    protected override void OnEnable()
    {
        m_hudText = MSUtil.FindComponentInChildren_Parent<HUDText>(Owner.gameObject);
    }

    /// <summary>
    /// 文字を表示します
    /// </summary>
    public void Play(object _damage, Color _color, bool _isOverwrite = false, float _stayTime = 0.1f, int fontSize = 20)
    {
        if (m_hudText == null)
        {
            return;
        }

		if (_isOverwrite)
        {
            // _isOverwrite picks Set, which replaces the shown text, over Add.
            m_hudText.Set(_damage, _color, _stayTime, fontSize, true);
        }
        else
        {
            m_hudText.Add(_damage, _color, _stayTime, fontSize, true);
        }
    }
}
