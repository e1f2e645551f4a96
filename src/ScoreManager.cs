using System.Text;
using UnityEngine;

/// <summary>
/// ScoreManager
/// 해당 게임에 대한 스코어 계산 및 표시
/// </summary>
public class ScoreManager : MonoBehaviour
{
	#region Member Variables
    /// <summary>
    /// Bind Unity3D Editor
    /// </summary>
	[SerializeField] private UILabel m_ScoreText; //Score 텍스트
	[SerializeField] private UILabel m_ComboCountText; //콤보 텍스트
	public UITweener m_ScaleTween; // 현재 스코어 연출을 위함
	public TweenPosition m_ComboPosition; // 콤보 텍스트 움직이기 위해 
	[SerializeField] private float m_ComboTime = 3f; //콤보 유지시간

    public UITweener m_Stage;		// 라운드 표시 라벨 
    public UILabel m_StageText;		// Scaletween 시 텍스트 표시
	
    private int m_enemyCount; // 적 카운트
    private int m_totalEnemyCount; // 전체 적 카운트

	private float m_LastTime; // 마지막 시간
	private float m_CurrentTime; //현재 시간

	private float m_ComboCount; // 콤보 점수
	[SerializeField] private int m_AdditiveComboScore = 10; //콤보당 추가점수
	private float m_ComboScore; // 추가 점수
	private float m_Score; //점수
	private int m_MaxCombo; //최고 콤보 기록

    // Stage 정보(현재 라운드)
    private static int m_StageCount;
	public UILabel m_UISectorWave;
	
	// 점수 설정을 Switch 시 대기 시간 설정
	private bool m_bWait;
    // 웨이브 카운트
    private int WaveCount;
    
    private float m_KillScore;
    private bool m_bDecorateScore;
    private float m_CurrentScore;
	#endregion
	
	
	#region Methods
    /// <summary>
    /// Public Property for ScoreManager Class
    /// </summary>
	public int MaxCombo { get { return m_MaxCombo; } }
    /// <summary>
    /// The backing field is static, so every ScoreManager shares it, and Awake resets it to 0.
    /// </summary>
    public int StageCount { get { return m_StageCount; } set { m_StageCount = value; } }
	public float Score
	{
	    get { return m_Score; }
	    set { m_Score = value; }
	}
	
    public float m_DoublePoint = 1f;
    public static ScoreManager m_Instance = null;
	void Awake()
	{
		m_Instance = this;
		// This hides the combo display until the first combo.
		m_ScaleTween.gameObject.SetActive(false); // 꺼준다.
        // Static 변수 초기화
        m_StageCount = 0;
	}
	
	private void Start()
	{
		//초기 게임 시작 위치 설정
		if (m_Stage != null)
			m_Stage.transform.Translate(-1000, 130, 0);
		m_bWait = false;
	}
	
    private void OnEnable()
    {
        GMessenger<int, int, int>.AddListener("AliveModeEnemyCount", AliveModeEnemySetting);
        GMessenger<int>.AddListener("EnemyDieScore", SetScore);
    }

    private void OnDisable()
    {
        GMessenger<int, int, int>.RemoveListener("AliveModeEnemyCount", AliveModeEnemySetting);
        GMessenger<int>.RemoveListener("EnemyDieScore", SetScore);
    }

	/// <summary>
	/// Runs on the fixed timestep, so the score roll-up and the combo timer use fixedDeltaTime.
	/// </summary>
	void FixedUpdate()
	{
        // 점수 갱신
        UpdateScore();
		// 웨이브 2도 체크 하기에 예외 
		if (WaveCount == 5 || WaveCount == 10)
			return;
		//보스는 대기할 수도 있기때문에 이 곳에서는시간 체크 패스
		if (m_bWait == true)
			return;
		
		//시간 증가
		m_CurrentTime += Time.fixedDeltaTime; 
		//콤보 시간을 초과했다면 카운트 초기화
		if(m_CurrentTime - m_LastTime > m_ComboTime)
		{
			// Once more than m_ComboTime seconds pass without a kill, the combo drops to 0.
			m_ComboCount = 0;
		}
	}
    /// <summary>
    /// Updates the score.
    /// </summary>
    private void UpdateScore()
    {
        // 현재 적 사망시 바로 보여주는것이 아니라 스코어가 증가하는듯한 연출을 주기 위해서
        if (m_bDecorateScore)
        {
            // This adds a third of the kill's points each second, so the score reaches its target
            // in about a third of a second. For example, 300 points at 0.02 s adds about 18 per
            // step, so it arrives in 17 steps.
            float actionMaxScore = m_KillScore * Time.fixedDeltaTime * 3.0001f;
            m_CurrentScore += actionMaxScore; // 나누면 증가폭을 조절할 수 있다.

            // 최대 스코어보다 크다면 최대 스코어를 출력해준다.
            if (m_CurrentScore >= m_Score)
            {
                // The display is clamped to the real score so it never shows more than was earned.
                m_CurrentScore = m_Score;
                m_bDecorateScore = false;
            }

            if (m_ScoreText)
            {
                // The 20-character capacity limit throws if "score : " plus the formatted number
                // is longer than 20 characters.
                StringBuilder _textBuilder = new StringBuilder(12, 20);
                _textBuilder.Append("score : ");
                // Adding 0.1 before truncating keeps float error from showing 299.9999 as 299.
                _textBuilder.Append(MSUtil.IntToCommaString( (int)(m_CurrentScore + 0.1f)));
                m_ScoreText.text = _textBuilder.ToString();
            }
        }
    }

	/// <summary>
	/// ALIVEs the Mode enemy setting.
	/// </summary>
	/// <param name='_enemyCount'>생존 게임 스테이지당 몬스터 숫자</param>
	/// <param name='_wave'>웨이브 번호</param>
	/// <param name='_stage'>웨이브 내 스테이지 번호</param>
	void AliveModeEnemySetting(int _enemyCount, int _wave, int _stage)
	{
        // Wave 정보 표시(예 : 1 웨이브 / 5 스테이지, 2 웨이브 / 2 스테이지)
        m_UISectorWave.text = _wave + " Wave / " + _stage + " Stage";

        // This resets the per-stage kill count. SetScore compares it with the total to detect
        // stage clear.
        m_totalEnemyCount = _enemyCount;
		m_enemyCount = 0;
        // 스테이지 Count : 웨이브 스테이지   Count
		m_StageCount = (_wave-1)*5 + _stage;
		
		// This is always true, so the stage banner plays on every stage setup.
		bool _bStage = true;
		
		//움직임 처리
		if (m_Stage != null )
		{
			if( _bStage == true)
			{
				// The banner needs both TweenPosition and TweenScale. Only the first is checked,
				// so a missing TweenScale throws here.
				if (m_Stage.GetComponent<TweenPosition>())
				{
					m_Stage.gameObject.SetActive(true);
					m_Stage.GetComponent<TweenPosition>().enabled = true;
					m_Stage.GetComponent<TweenPosition>().tweenFactor = 1f;
					// The banner is moved off-screen each time before its position tween replays.
					m_Stage.transform.Translate(-1000, 130, 0);
					m_Stage.GetComponent<TweenPosition>().ResetToBeginning();
					m_Stage.GetComponent<TweenPosition>().PlayForward();
					m_Stage.GetComponent<TweenScale>().enabled = false;
					m_Stage.GetComponent<TweenScale>().tweenFactor = 1f;
					m_Stage.GetComponent<TweenScale>().ResetToBeginning();
					m_Stage.GetComponent<TweenScale>().PlayForward();
				}
				if( m_StageText != null )
				{
					m_StageText.gameObject.SetActive(true);
					m_StageText.text = m_StageCount.ToString() + " STAGE";
				}
			}
		}
		UpdateScoreText(); // 텍스트 갱신
		// A new stage resumes the combo timer that was paused at stage clear.
		m_bWait = false; // 대기 상태 초기화
	}
    
	
	/// <summary>
	/// Updates the scores text.
	/// </summary>
	void UpdateScoreText()
	{
		if( m_ScoreText != null )
		{
            // This shows the final score right away, ending any roll-up started before the stage
            // change.
            m_ScoreText.text = "score : " + MSUtil.IntToCommaString( (int)(m_Score + 0.1f));
		}		
	}
	
	/// <summary>
	/// Sets the score.
	/// </summary>
	/// <param name='_score'>적 사망시 마다 획득되어지는 점수</param>
	public void SetScore(int _score)
	{
		m_enemyCount++; // 적 카운트 추가
		// 콤보 유지 시간이 초과하지 않았다면. 즉 콤보를 유지 하고 있다면.
		if(m_CurrentTime - m_LastTime < m_ComboTime)
		{
		}
		else
		{
            // 콤보 유지시간을 초과했다면 콤보 리셋
	        m_ComboCount = 0;
		}

        // 콤보점수 : 추가 점수를 콤보 숫자 만큼 곱
		m_ComboScore = m_ComboCount * m_AdditiveComboScore;
		
		// The combo window restarts with each kill.
		m_LastTime = m_CurrentTime; // 마지막 시간 갱신
		
		// No combo text shows on the first kill of a chain, because the count is still 0.
		if (m_ComboCount != 0)
		{
			m_ScaleTween.gameObject.SetActive(true);
			m_ComboPosition.tweenFactor = 0f;
			m_ComboPosition.enabled = true;
			m_ScaleTween.tweenFactor = 0f;
			m_ScaleTween.enabled = true;
			m_ComboCountText.text = m_ComboCount.ToString();
		}

        // 적 사망 시 획득되어지는 점수 : 적 사망 점수 + 콤보 점수   * Plus 더블 찬스
        m_CurrentScore = m_Score;
        m_bDecorateScore = true;

        // m_DoublePoint multiplies both the base and the combo bonus. For example, 100 base and
        // combo 3 gives 100 + 30, doubled to 260.
        m_KillScore = m_DoublePoint * (_score + m_ComboScore);
        m_Score += m_KillScore;
		
        // 중간보스는  WAVE2 Stage 2, WAVE4 Stage 2 
        // 그 외 Stage들은 모두 Normal 적
        // 적 숫자 모두 0이면 => Final Boss 
		if( m_enemyCount >= m_totalEnemyCount)
		{
            // Boss 등장 및 Stage Clear Voice 출력을 위한 Message 연출
            GMessenger.Broadcast("NextStageStart");
            // The same stage-clear event is also sent to Lua.
            LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", new object[] { "NextStageStart" });
            // 스테이지 클리어시 타워에게 시간당 보너스 점수 획득
			m_Score += (int)AliveModeTimer._instance._lastTime;
			// This pauses the combo timer until the next stage setup or a ComboWait call.
			m_bWait = true; // 대기 상태 to True
		}
			
        // 콤보카운트    => 최종 완성 스코어 연출을 주기 위한 UITweenScale 첨부된 GameObject SetActive 처리 활용.
		m_ComboCount++;
		if( m_ComboCount > m_MaxCombo )
		{
			// Adding 0.1 keeps float truncation from losing a whole combo. The recorded max is
			// capped at 500.
			m_MaxCombo = (int)(m_ComboCount + 0.1f);
			// 최대 500제한. 500 초과한다면 무시
			if(m_MaxCombo >= 500)
				m_MaxCombo = 500;
		}
	}
    /// <summary>
    /// Comboes the wait.
    /// </summary>
    /// <param name='_bWait'>대기 상태</param>
	public void ComboWait(bool _bWait)
	{
		// While this is true, FixedUpdate stops the combo clock, so combos do not expire.
		m_bWait = _bWait;
	}
    /// <summary>
    /// "Combo Text" 트위너를  끔과 동시에 비활성화
    /// </summary>
	public void FinishScale()
	{
		m_ScaleTween.enabled = false;
		m_ScaleTween.tweenFactor = 0f;
		m_ComboPosition.enabled = false;
		m_ComboPosition.tweenFactor = 0f;
		// Called when the combo tween ends. It resets both tweens so the next combo replays them
		// from 0.
		m_ScaleTween.gameObject.SetActive(false);
	}
    /// <summary>
    /// 스테이지 정보 표시 완료 시 호출
    /// </summary>
    public void FinishStageInfo()
	{
	}
    /// <summary>
    /// 스테이지 정보 "Scale Tween" 트윈을 끔과 동시에 비활성화
    /// </summary>
	public void FinishStageInfoScale()
	{
		m_Stage.GetComponent<TweenPosition>().enabled = false;
		m_Stage.GetComponent<TweenPosition>().tweenFactor = 0f;
		m_Stage.GetComponent<TweenScale>().enabled = false;
		m_Stage.GetComponent<TweenScale>().tweenFactor = 0f;

		// Called when the banner's scale tween ends. It hides the banner until the next stage
		// setup.
		m_Stage.gameObject.SetActive (false);
	}
    
    #endregion
}
