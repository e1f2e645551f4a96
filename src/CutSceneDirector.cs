/*
 * Plays a row of cutscene objects one at a time, fading to black between them and running an
 * optional callback when the row ends. StartCutScene switches the audio and cameras, waits half a
 * second and starts NextCutScene. Each step then runs a chain: fade out, OnFadeOutFinished shows
 * the current object, fade in, OnFadeInFinished plays its Animation and advances the index. Once
 * the index passes the end of the array, the screen fades out and StopCutScene_OnFadeOutFinished
 * tears everything down.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// <para>컷신을 관리하고 실행하도록 하는 클래스이다.</para>
/// </summary>
public class CutSceneDirector : MonoBehaviour 
{
    [SerializeField] private GameObject[] m_cutscenes = null;

	/// <summary>
	/// <para>컷신에 표시되는 배경 그림들</para>
	/// <para>차례대로 넘어간다</para>
	/// </summary>
	[SerializeField] private Camera m_backgroundCamera = null;
	[SerializeField] private GameObject m_briefingBackground = null;

	[SerializeField] private float m_fadeTime = 0.25f;
	
	private System.Action m_onFinished = null;
	private bool m_isPlaying = false;

	/// <summary>
	/// <para>0부터 시작</para>
	/// </summary>
    private int m_cutSceneOrder = -1;

    void OnEnable()
    {
        if(m_cutscenes == null)
        {
            return;
        }

        if(m_cutscenes.Length <= 0)
        {
            return;
        }

        SetCutScenesVisible(false);
		SetBackgroundCameraEnabled(false);

        // The index stays -1 when the array is null or empty, which turns NextCutScene into a
        // no-op. It is reset to 0 only here, so after a full run it stays at the array length
        // until the next OnEnable.
        m_cutSceneOrder = 0;
    }
	
	public void ShowBriefingBackground(bool _visible)
	{
		SetBackgroundCameraEnabled(_visible);
		SetBriefingBackgroundCameraVisible(_visible);
	}

	/// <summary>
	/// <para>컷신 시작한다</para>
	/// </summary>
	/// <param name="OnFinished">The on finished.</param>
	public void StartCutScene(System.Action _onFinished = null)
	{
		m_onFinished = _onFinished;
		StartCoroutine(DelayStartCutScene());
	}

	IEnumerator DelayStartCutScene()
	{
		MasterAudio.StopBus("BGM");
		MasterAudio.PlaySound("bgm_intro");	

		SetBriefingBackgroundCameraVisible(false);
		SetBackgroundCameraEnabled(true);

		yield return new WaitForSeconds(0.5f);

		m_isPlaying = true;
		NextCutScene();
    }

	public void NextCutScene()
	{
		if(!m_isPlaying)
		{
			return;
		}

		if(m_cutSceneOrder == -1)
		{
			return;
		}

		if(m_cutscenes.Length <= m_cutSceneOrder)
		{
			CameraFade.StartAlphaFadeOut(Color.black, m_fadeTime, 0, StopCutScene_OnFadeOutFinished);
			m_isPlaying = false;
			return;
		}

		// The first cutscene fades out over zero time, so it cuts straight in. With three
		// cutscenes, indices 0, 1 and 2 are shown, and the fourth call sees 3 >= 3 and ends the
		// sequence.
		CameraFade.StartAlphaFadeOut(Color.black, m_cutSceneOrder == 0 ? 0 : m_fadeTime, 0, OnFadeOutFinished);
	}

	void OnFadeOutFinished()
	{
		SetCutScenesVisible(false);
		m_cutscenes[m_cutSceneOrder].SetActive(true);

		CameraFade.StartAlphaFadeIn(Color.black, m_fadeTime, 0, OnFadeInFinished);
	}

	void OnFadeInFinished()
	{
        PlayCurrentCutScene();
        // The index advances only after the fade-in completes, so OnFadeOutFinished and
        // PlayCurrentCutScene both read the same element.
        m_cutSceneOrder++;
	}

    void PlayCurrentCutScene()
    {
		var ani = m_cutscenes[m_cutSceneOrder].GetComponent<Animation>();

        if(ani == null)
        {
            return;
        }

        ani.Play();
    }

	void SetCutScenesVisible(bool _visible)
    {
		for(int i = 0; i < m_cutscenes.Length; ++i)
        {
			m_cutscenes[i].SetActive(_visible);
        }
    }

	void StopCutScene_OnFadeOutFinished()
	{
		SetCutScenesVisible(false);
		SetBackgroundCameraEnabled(false);

		CameraFade.StartAlphaFadeIn(Color.black, m_fadeTime, 0, null);
		MasterAudio.StopBus("BGM");

		if(m_onFinished == null)
		{
			return;
		}

		// The callback runs at most once per StartCutScene because it is cleared right after the
		// call.
		m_onFinished();
		m_onFinished = null;
	}

	void SetBackgroundCameraEnabled(bool _enabled)
	{
		if(m_backgroundCamera != null)
		{
			m_backgroundCamera.enabled = _enabled;
		}
	}

	void SetBriefingBackgroundCameraVisible(bool _visible)
	{
		if(m_briefingBackground != null)
		{
			m_briefingBackground.SetActive(_visible);
		}
	}
}
