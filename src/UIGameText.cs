using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// UIGameText.cs
/// 게임내에서 있는 "승리" 와 "패배"  팝업의 이펙트
/// </summary>
public class UIGameText : UIEffect
{

    #region Member Variables

	public Vector3 scale;				// Scale Value
	public EaseType easeType;			// UIPanel Box Open Effect Type
	public UILabel labelText; 			// "승리" 와 "패배" 가 입력이 되는 Label;
	public float appearTime = 0.5f;		// 팦업이 열리는(scale) Time 
	public float delayTime = 1f;		// 팦업이 열리고 원래대로 돌아올때까지의 Time
	public float fadeouttime = 1f;		// 팝업이 사라지는 Time
	public UIPanel panelImage;			// UIPanel Box Animation;

    #endregion

	#region Methods


	/// <summary>
	/// Initializing MonoBehaviour variable by unity3d
	/// </summary>
	private void Awake()
	{
		if (panelImage != null)
		{
			// "승리" 와 "패배" 팦업 중 UIPanel 비표시
			panelImage.gameObject.SetActive(false);
		}
		// Hide 함수 호출을 통해 팝업 비표시
		Hide();
	}


	/// <summary>
	/// 활성화 상태
	/// </summary>
	private void OnEnable()
	{
	}


	/// <summary>
	/// "승리" 와 "패배" 팝업 표시
	/// </summary>
	/// <param name='data'>
	/// 전달된 스트링 값
	/// </param>
	public override void Show(object data)
	{
		// Anything other than a string leaves the popup untouched and skips base.Show, so no
		// sequence is started.
		if (data != null && data is string)
		{
			if (labelText != null)
			{
				// 해당 스트링 값을 라벨에 표시
				labelText.text = (string)data;
			}
			if (panelImage !=null)
			{	// "승리" 와 "패배" 팝업 중 UIPanel 표시
				panelImage.gameObject.SetActive(true);
				// UIPanel을 표시된 상태로 초기화
				panelImage.alpha = 1;
			}
			// Scale값을 지정함으로 초기화
			transform.localScale = scale;

			
			// The three tweens run back to back: scale in over appearTime, hold alpha at 1 for
			// delayTime, then fade alpha to 0 over fadeouttime. With the defaults that is 0.5 + 1
			// + 1 = 2.5 seconds.
			Sequence myseq = new Sequence (new SequenceParms ());
			
			// This needs a UIPanel on the same object; the alpha tweens below target it, not
			// panelImage.
			UIPanel _panel = GetComponent<UIPanel> ();
			
			// Alpha is reset to 1 so a second Show after a finished fade-out starts visible again.
			_panel.alpha = 1f;
			
			myseq.Append (HOTween.To (transform, appearTime, new TweenParms ().Prop ("localScale", Vector3.one).Ease (easeType))); // Scale값 : Max로 확대되며  UIPanel 팝업이 열림
			// 대기 상태
			
			myseq.Append (HOTween.To (_panel, delayTime, new TweenParms ().Prop ("alpha", 1).Ease (EaseType.Linear).OnComplete (CompleteScale)));
			
			// CompleteEvent calls Hide only after the whole sequence ends, so the popup stays up
			// until the fade-out finishes.
			myseq.Append (HOTween.To(_panel, fadeouttime, new TweenParms().Prop("alpha",0).Ease(EaseType.Linear).OnComplete(CompleteEvent))); // 팝업이 사라짐
			
			myseq.Play();
			
			base.Show(data);
		}
	}

	
	/// <summary>
	/// 대기 후 UIPanel 이미지를 사라지게 하는 Event
	/// </summary>
	void CompleteScale()
	{
		// UIPanel 이미지 페이드 아웃
		HOTween.To (panelImage, fadeouttime, "alpha", 0);
	}


	
	/// <summary>
	/// 팝업이 사라진 후 호출되는 Event
	/// </summary>
	void CompleteEvent()
	{
		// 팝업 비표시
		Hide();
	}
	#endregion
}
