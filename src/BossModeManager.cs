/*
 * Runs a boss fight. At Start it finds the Boss-tagged enemy, shows its name and keeps it from
 * targeting; TimerStart later releases it and starts a count-up clock shown as hours, minutes and
 * seconds. TimerStop halts the clock and makes the boss ignore both search and targets again.
 * BossClear and BossFail record the result, restore normal time scale and hide the in-game UI, and
 * GoToLobby then picks the lobby state from that result. Other scripts reach it through the static
 * _instance, set in Start and cleared in OnDestroy.
 */
using UnityEngine;
using System.Collections;

public class BossModeManager : MonoBehaviour {

    public enum BossResult
    {
        NONE,
        SUCCESS,
        FAILURE,
        KILLED_BY_BUDDY,
        ASSET_EXPIRED
    }

    public static BossModeManager _instance;
	
	MSEnemyData boss;

	/// <summary>
	/// Gates Update, while timeStop separately gates BossTimer; TimerStart sets both, TimerStop
	/// clears only this one.
	/// </summary>
	bool _timerStart;
	
	int AttackCount = 0;
	public UILabel AttackLabel;

    public UILabel BossName;
    public UILabel TimerLabel;
    public float EndTime;

    /// <summary>
    /// Seconds counted since TimerStart; nothing here resets it.
    /// </summary>
    float hasTime = 0;
    int Hour = 0;
    int Min = 0;
    int Sec = 0;

    string HourS;
    string MinS;
    string SecS;

    [HideInInspector]
    public BossResult _bossResult = BossResult.NONE;
    public UILabel stageLabel;

    bool _isSendEventstate = false;

    public bool timeStop = true;

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

	// Use this for initialization
	void Start () {
        _instance = this;
		
		if(GameObject.FindGameObjectWithTag("Boss") != null)
		{
			boss = GameObject.FindGameObjectWithTag("Boss").GetComponent<MSEnemyData>();
			boss.IgnoreSearch = false;
            boss.IgnoreTarget = true;

			if (BossName != null)
			{
				BossName.text = boss.GetComponent<MSEnemyData>().name;
			}
		}
        
        if(stageLabel != null)
            stageLabel.gameObject.SetActive(false);

	}

    void OnDestroy()
    {
        if (_instance != null)
        {
            _instance = null;
        }
    }

    public void TimerStart()
    {
        // With no timer label assigned, nothing starts and the boss stays blocked.
        if (TimerLabel != null)
        {
			TimerLabel.gameObject.SetActive(true);
            {
                _timerStart = true;
                timeStop = false;

				if(boss != null)
				{
					boss.IgnoreSearch = false;
                    boss.IgnoreTarget = false;
				}
            }
        }
    }
	
	public void SetAttackDamegeLabel( int lastLife )
	{
		 AttackCount = lastLife;
		 // After the looked-up text, appends the number with comma grouping inside the label's red
		 // colour markup.
		 AttackLabel.text = GameDataManager.GetInstance.GetStringTermDBInfo(13702) + " [FF0000]" +  MSUtil.IntToCommaString(lastLife) + "[-]";
	}
	
	// Update is called once per frame
	void Update () {
        if (_timerStart)
            BossTimer();
	}

    public void TimerStop()
    {
        if (boss != null)
        {
            boss.IgnoreSearch = true;
            boss.IgnoreTarget = true;
        }

        _timerStart = false;
    }

    public void BossClear()
    {
        CameraController._instance.HeroPasuse();
        _bossResult = BossResult.SUCCESS;

        //hide UI
        GameUiInvisible();
        Time.timeScale = 1;

        Invoke("DelayMissionAlarm", 1.5f);
    }

    void DelayMissionAlarm()
    {
     
    }

    public void GameUiInvisible()
    {
        GameObject obj = GameObject.FindGameObjectWithTag("InGameUI");

        if (obj != null)
        {
            // Panels whose object also carries UIRoot keep that object active with only the panel
            // disabled; all others are deactivated.
            UIPanel[] panels = obj.GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].enabled = false;
                UIRoot t = panels[i].gameObject.GetComponent<UIRoot>();
                if (t != null)
                    continue;
                panels[i].gameObject.SetActive(false);
            }
        }
    }

    public void BossFail()
    {
		Time.timeScale = 1;

        // Looks up the boss again by tag instead of using the cached field, so it is found only
        // while still active.
        GameObject boss = GameObject.FindGameObjectWithTag("Boss");
        if (boss != null)
            boss.SetActive(false);

        GameUiInvisible();

        _bossResult = BossResult.FAILURE;
   }

    IEnumerator BossFailDelayPopup(int curExp, int addExp)
    {
        yield return new WaitForSeconds(1.0f);
    }

    IEnumerator BossClearDelayPopup(int curExp, int addExp)
    {
        yield return new WaitForSeconds(1.0f);
    }

    public void GoToLobby()
    {
		UIBossMode.IsBossMode = false;
		
        // Any result other than FAILURE, NONE included, goes to the PVP lobby with the boss
        // category.
        if( _bossResult == BossResult.FAILURE)
            GameDataManager.GetInstance.lobbyState = LobbyStateStyle.BOSSReady;
        else
        {
            GameDataManager.GetInstance.modeCategory = UIPopupMode.Category.BOSS;    
            GameDataManager.GetInstance.lobbyState = LobbyStateStyle.PVP;
        }
        GMessenger.Broadcast("GoToGameLobby");
    }

    public void BossTimer()
    {
        if (timeStop == true)
            return;

        hasTime += Time.deltaTime;
        float SetTime = hasTime;

        // Worked: hasTime 3725.4 gives Hour 1, remainder 125.4 gives Min 2 and Sec 5, shown "01 :
        // 02 : 05"; past 99 hours the hour field just grows longer.
        Hour = (int)Mathf.Floor(SetTime / 3600);
        HourS = Hour.ToString();
        if (Hour < 10)
        {
            HourS = "0" + HourS;
        }

        SetTime %= 3600;
        Min = (int)Mathf.Floor(SetTime / 60);
        MinS = Min.ToString();
        if (Min < 10)
        {
            MinS = "0" + MinS;
        }
        Sec = (int)Mathf.Floor(SetTime % 60);
        SecS = Sec.ToString();
        if (Sec < 10)
        {
            SecS = "0" + SecS;
        }

        string TimerString = HourS + " : " + MinS + " : " + SecS;
        TimerLabel.text = TimerString;
    }
}
