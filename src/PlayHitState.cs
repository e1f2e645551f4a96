/*
 * Shows a hit result above the owner. Miss adds a red "Miss" to the owner's HUDText. Critical
 * shows a sprite that shrinks from scale 2 to 0.5 over 0.35 seconds with an EaseInExpo curve.
 * Update checks each frame whether that tween has ended, then kills it and hides the sprite 0.2
 * seconds later. Other HitState values show nothing.
 */
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// ヒットステート再生クラス
/// </summary>
public class PlayHitState : MSComponent
{
    private const string c_miss = "Miss";
    private const string c_critical = "Critical";

    [SerializeField]
    private UISprite m_criticalSprite;
    [SerializeField]
    private float m_criShakeIntensity = 0.04f;

    private Tweener m_criTweener;
    private HUDText m_hudText;

    protected override void OnEnable()
    {
        // The critical sprite starts hidden, so it only appears while a critical is playing.
        if( m_criticalSprite != null )
        {
            m_criticalSprite.gameObject.SetActive(false);
        }
        
        // The HUDText is searched for from the owner's object, not from this component's own
        // object.
        m_hudText = MSUtil.FindComponentInChildren_Parent<HUDText>(Owner.gameObject);
    }

    private void Update()
    {
        // The tween is checked here each frame; it is dropped before the hide coroutine starts, so
        // the hide is scheduled only once for each tween.
        if (m_criTweener != null && m_criTweener.isComplete)
        {
            m_criTweener.Kill();
            m_criTweener = null;
            StartCoroutine(StopCriticalHit());
        }
    }

    private System.Collections.IEnumerator StopCriticalHit()
    {
        yield return new WaitForSeconds(0.2f);
        m_criticalSprite.gameObject.SetActive(false);
    }

    /// <summary>
    /// 文字を表示します
    /// </summary>
    public void Play(HitState _hitState, float _stayTime = 0.1f)
    {
        if (_hitState == HitState.Miss)
        {
            // Shown in red for _stayTime seconds at font size 20; unlike the critical sprite, this
            // assumes a HUDText was found.
            m_hudText.Add(c_miss, Color.red, _stayTime, 20, true);
        }
        else if (_hitState == HitState.Critical)
        {
            PlayCriticalHit();
        }
    }

    /// <summary>
    /// 会心の一撃を再生
    /// </summary>
    private void PlayCriticalHit()
    {
        if( m_criticalSprite != null )
        {
            m_criticalSprite.gameObject.SetActive(true);

            if (m_criticalSprite.GetComponent<UISprite>())
            {
                m_criticalSprite.GetComponent<UISprite>().MakePixelPerfect();
            }

            TweenParms parms = new TweenParms();
            // The scale is reset to 2 before each tween, so a new critical starts the shrink over
            // from full size.
            m_criticalSprite.transform.localScale = Vector3.one * 2f;
            parms.Prop("localScale", Vector3.one * 0.5f).Ease(EaseType.EaseInExpo);
            m_criTweener = HOTween.To(m_criticalSprite.transform, 0.35f, parms);
        }
    }

    /// <summary>
    /// カメラを振動させます
    /// </summary>
    private void ShakeCamera()
    {
        CameraShake shake = Camera.main.GetComponent<CameraShake>();
        if (shake != null)
        {
            shake.Shake(CameraShake.Axis.Both, m_criShakeIntensity, 0.05f);
        }
    }
}
