using UnityEngine;

/// <summary>
/// SurvivalModeMapLoading.cs
/// 지형 맵 로딩, 게임 오버시 출력 되는 Panel을 제공 하고 회전 및 코멘트 변경함
/// </summary>
public class SurvivalModeMapLoading : MonoBehaviour
{
    
    
    #region Member Variables
    /// <summary>
    /// Awake sets this, so the most recently woken instance wins.
    /// </summary>
    public static SurvivalModeMapLoading m_Instance = null;
    public GameObject m_FadeObject;         // "LoadingPanel" 
    public UISprite m_LoadingImage;            // 회전되는 로딩 이미지
	public UISprite m_BackGround;		// 사용 X
    public GameObject m_GameHUD;            // "GameHUD" 오브젝트
    public UILabel m_GameComment;            // "GameComment" 오브젝트 자식의 "GameComment" 오브젝트
    /// <summary>
    /// Static, so the angle is shared by every instance and kept across scenes.
    /// </summary>
    static float m_fAngle;                // 각도
    bool m_bUpdate;                        // LoadingImage Update 처리
    private bool m_loadingComment = true;

    #endregion

    #region Methods
    private void Awake()
    {
        // Instance 변수 초기화
        m_Instance = this;
    }

    void Start()
    {
        // Visible를 false로 설정
        if (m_FadeObject != null)
            m_FadeObject.SetActive(false);
        // Rotate 입히기 끄기
        m_bUpdate = false;
	}
	
	private void OnEnable()
	{
	}
	
	private void OnDisable()
	{
	}

    private void Update()
    {
        // m_bUpdate가 False이면 Return
        if (m_bUpdate == false)
            return;

        // Loading Image 회전값 + 1 => Update 처리
        OnRotate(1);
    }

    /// <summary>
    /// Starts the fade in.
    /// Loading Panel 펼치기
    /// </summary>
	public void OnStartFadeIn()
	{
		// Loading Panel 펼치기
	    if (m_FadeObject != null)
	        m_FadeObject.SetActive(true);
	
	    // 로딩 Comment 표시하기 위해 GameDataManager에서 임의의 GameComment 스트링 값 Get.
        if (m_GameComment != null)
        {
            // The upper bound is exclusive for ints, so the key is one of ten string IDs, from
            // 90971 to 90980.
            int _randomKey = Random.Range(90971, 90981);
            string _commentString = GameDataManager.GetInstance.GetStringDBInfo(_randomKey);
            m_GameComment.text = _commentString;
        }
	
		// Rotate 입히기 켜기
		m_bUpdate = true;
        
        // 로딩 상태 True로 설정
        GUnitySingleton<GameStatus>.instance.CurInGameProgress = GameStatus.InGameProgress.IsLoading;

	}
	
    /// <summary>
    /// Called when [start fade out].
    /// Loading Panel 닫기, Rotate 입히기 닫기 , 게임 플레이 상태로 설정
    /// </summary>
	public void OnStartFadeOut()
	{
		// Rotate 입히기 닫기
		m_bUpdate = false;
        
        if (m_FadeObject != null)
            m_FadeObject.SetActive(false);

        //게임 진행 상태 On
        GUnitySingleton<GameStatus>.instance.CurInGameProgress = GameStatus.InGameProgress.IsPlaying;

	}

    /// <summary>
    /// Sets the loading"Image Roatation".
    /// 로딩 이미지 회전
    /// </summary>
    /// <param name='_angle'>회전 각도 증가값</param>
    public void OnRotate(float _angle)
    {
        if (m_LoadingImage != null)
        {
            // This adds 1 degree per frame, so the speed depends on frame rate, unlike
            // UIRotateSprite.
            m_fAngle += _angle;

            // The angle wraps to 0 just past 359, which keeps the float from growing without
            // limit.
            if (m_fAngle > 359)
                m_fAngle = 0f;
            
            m_LoadingImage.transform.localRotation = Quaternion.Euler(0f, 0f, m_fAngle);
            
        }
    }
    #endregion
}
