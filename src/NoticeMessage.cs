/*
 * Scrolls a notice label across the screen a set number of times from one persistent instance,
 * with a pause between passes. SetLabel sets the text, computes the start and end x positions and
 * begins the move phase. Update then drives two timed phases: it moves the label for
 * mScrollMoveSec seconds, then waits mWaitSec seconds with the background hidden, and repeats
 * until mShowCount reaches mShowMax. ResetLabelPosition restarts the timer for each phase, and
 * SetLocation raises the notice while the game is in the intro or lobby.
 */
using UnityEngine;
using System;

public class NoticeMessage : MonoBehaviour {

    /// <summary>
    /// 공지 라벨 POSITION의 Y값 설정
    /// </summary>
    [SerializeField]	private float mPostionY = 40;

    [SerializeField]	private UISprite mSpriteBack;
    [SerializeField]	private UILabel mLabelNotice;
    [SerializeField]	private int mShowMax = 3;		// 문구 반복 횟수

    private int mShowCount;
    private bool mLoop;
    private float mStartX;
    private float mEndX;
    private float mTickTime;
    private float mWaitTickTime;
    private float mScrollMoveSec = 30.0f;
    private float mWaitSec = 30.0f;
    /// <summary>
    /// Wall-clock start of the current phase in DateTime ticks, so the timing does not follow
    /// Unity's time scale.
    /// </summary>
    private long prevTime;

    private bool onMoveLabel;
    private bool onWaitLabel;

    private bool lobbyState;

    private static NoticeMessage instance = null;
    /// <summary>
    /// Returns the stored instance, else any instance in the scene, else one added to a newly
    /// created object.
    /// </summary>
    public static NoticeMessage GetInstance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(NoticeMessage)) as NoticeMessage;
            }

            if (instance == null)
            {
                GameObject go = new GameObject("NoticeMessage");
                instance = go.AddComponent<NoticeMessage>();
            }
            return instance;
        }
    }

    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
            Init();
        }
        else if (this != instance)
        {
            Destroy(gameObject);
        }
    }

    private void Init()
    {
		mSpriteBack.gameObject.SetActive(false);
		transform.position = new Vector3 (0.0f, 320.0f - mSpriteBack.localSize.y - mPostionY, 0.0f);
		name = "NoticeMessage";


		ResetLabelPosition ();
        DontDestroyOnLoad(this.gameObject);
    }

    public void SetLabel(string str)
    {
        if (mLabelNotice != null)
        {
            mLabelNotice.text = str;
            mShowCount = 0;
			mStartX = 960.0f;
            // The label travels from 960 to past the left side by its own width, so a width of 500
            // moves it from 960 to -1460.
            mEndX = 0 - mLabelNotice.width - mStartX;
            ResetLabelPosition();
			mSpriteBack.gameObject.SetActive(true);
            onMoveLabel = true;
            onWaitLabel = false;
        }
    }

    private void ResetLabelPosition()
    {
        mLoop = true;
        mTickTime = 0;
        mWaitTickTime = 0;
        prevTime = System.DateTime.Now.Ticks;
        mLabelNotice.gameObject.transform.position = new Vector3(mStartX, mLabelNotice.gameObject.transform.position.y);

        SetLocation();
    }

    public void SetLocation()
    {
        bool isLobbyState = false;

        if (InstanceManager.GetInstance.GameState == GameStateType.GameIntro || InstanceManager.GetInstance.GameState == GameStateType.GameLobby)
        {
            isLobbyState = true;
        }

        lobbyState = isLobbyState;

        int yPos = 190;

        if (isLobbyState)    // 대기실에서는 조금더 위로.
        {
            yPos = 220;
        }

        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, yPos, gameObject.transform.localPosition.z);
    }

    private void Update()
    {
        bool isLobbyState = false;

        if (InstanceManager.GetInstance.GameState == GameStateType.GameIntro || InstanceManager.GetInstance.GameState == GameStateType.GameLobby)
        {
            isLobbyState = true;
        }

        if (lobbyState != isLobbyState)
        {
            SetLocation();
        }

        // Ticks are 100-nanosecond units, so dividing by ten million gives the seconds since the
        // phase started.
        float t = (System.DateTime.Now.Ticks - prevTime) / 10000000.0f;

        if (onMoveLabel)
        {
            mTickTime = t;
            if (mTickTime > mScrollMoveSec)
            {
                t = 0;

                ResetLabelPosition();

                // Clamping to the full duration parks the label at mEndX on this frame even though
                // ResetLabelPosition just moved it back to the start, and t is zeroed so the wait
                // phase begins at zero.
                mTickTime = mScrollMoveSec;
                onMoveLabel = false;
                onWaitLabel = true;

                mSpriteBack.gameObject.SetActive(false);
            }
			mLabelNotice.gameObject.transform.position = new Vector3(mStartX + ((mEndX - mStartX) * (mTickTime / mScrollMoveSec)), mLabelNotice.gameObject.transform.position.y, mLabelNotice.gameObject.transform.position.z);
        }

        if (onWaitLabel)
        {
            mWaitTickTime = t;

            if (mWaitTickTime > mWaitSec)
            {
                mWaitTickTime = 0;

                onWaitLabel = false;
                mShowCount++;
                // With mShowMax at 3 the label scrolls three times: the count becomes 1 and then 2
                // after the first two waits, each time restarting the move, and reaching 3 stops
                // it.
                if (mShowCount < mShowMax)
                {
                    ResetLabelPosition(); 

                    onMoveLabel = true;
					mSpriteBack.gameObject.SetActive(true);
                }
            }
        }
    }

    void OnDestroy()
    {
        // Clearing the static reference lets GetInstance find or build a fresh instance later.
        if (instance == this)
        {
            Destroy(instance);
            instance = null;
        }
    }
}
