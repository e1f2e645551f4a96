/*
 * Shows a value on the owner's ScoreText, replacing it when _isOverwrite is set and adding to it
 * otherwise; without a ScoreText it does nothing.
 */
using UnityEngine;

/// <summary>
/// 数値フォント再生クラス
/// </summary>
public class ScoreFont : MSComponent
{
    private ScoreText m_ScoreText;

    protected override void OnEnable()
    {
		 m_ScoreText = MSUtil.FindComponentInChildren_Parent<ScoreText>(Owner.gameObject);
    }

    /// <summary>
    /// 文字を表示します
    /// </summary>
    public void Play(object _damage, Color _color, bool _isOverwrite = false, float _stayTime = 0.1f)
    {
        // Unity's bool conversion is false when no ScoreText was found.
        if (m_ScoreText)
        {
			if (_isOverwrite)
			{
				m_ScoreText.Set(_damage, _color, _stayTime);
			}
			else
			{
		        m_ScoreText.Add(_damage, _color, _stayTime);
			}
		}
    }
}
