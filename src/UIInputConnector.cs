/*
 * Forwards UI button and joystick events to an IUIInputController. Start launches a coroutine that
 * polls once per frame until Battle.Instance.MainHero exists and then until its Controller is
 * assigned; until then each handler needing the controller returns early. Press handlers for main
 * fire, sub fire and holdable jump only set flags, Update turns held flags into OnPress or OnJump
 * calls every frame, and release handlers clear the flag and send the matching release. Joystick
 * handlers take the JoyStickParam built by UIJoystick and map each diagonal to one horizontal plus
 * one vertical call.
 */
using UnityEngine;
using System.Collections;

public class UIInputConnector : MonoBehaviour
{
    [SerializeField]
    private Camera m_uiCamera;

    [SerializeField]
    private UIButton m_semiAutoButton;

    [SerializeField]
    private UIButton m_standSitButton;

    [SerializeField]
    private GameObject m_subShootButton;

    private MSGameObject m_connectHeroTarget = null;
    private MSUnitObject connectHero = null;
    private MSHeroController msHeroController = null;

    /// <summary>
    /// Null until the connecting coroutine assigns it; the TargetController setter can also replace
    /// it.
    /// </summary>
    private IUIInputController m_targetController = null;

    public IUIInputController TargetController
    {
        get { return m_targetController; }
        set { m_targetController = value; }
    }

    private bool m_isJumpButtonPressed = false;
    private bool m_isShootButtonPressed = false;
    private bool m_isSubFireButtonPressed = false;
    private bool m_isMoveButtonPressed = false;
	
    private UISemiAutoButton m_uiSemiAutoButton = null;

    /// <summary>
    /// Last vertical stick mode seen by OnActionChange: -1 down, 0 neutral, 1 up.
    /// </summary>
    private int stickMode = 0;
    private bool isKeyBoardInput;
    public GameObject[] m_sticks;

    void Start()
    {
       StartCoroutine(ConnectUIInputToHeroController());


       if (m_semiAutoButton != null)
       {
           // Cached because OnClick_SemiAutoButton reads its IsSemiAutoEnabled; it stays null when
           // no semi-auto button is assigned.
           m_uiSemiAutoButton = m_semiAutoButton.GetComponent<UISemiAutoButton>();
       }
    }


    IEnumerator ConnectUIInputToHeroController()
    {
        // The loop ends only once MainHero returns non-null, one check per frame.
        while (connectHero == null)
        {
            connectHero = Battle.Instance.MainHero;
            yield return null;
        }

        HeroController heroController = null;

        // Ends only when connectHero.Controller returns non-null; that value becomes
        // TargetController.
        while (TargetController == null)
        {
            heroController = connectHero.gameObject.GetComponentInChildren<HeroController>();
            heroController = connectHero.Controller;

            TargetController = heroController;

            yield return null;
        }
    }


    /// <summary>
    /// A null button is skipped silently; otherwise the callback is appended to its onClick list.
    /// </summary>
    static void RegisterOnClickDelegate(UIButton _button, EventDelegate.Callback _callBack)
    {
        if (_button != null)
{
            _button.onClick.Add(new EventDelegate(_callBack));
        }
    }

    void LoadSemiAutoButtonEnableState()
    {
        if (m_semiAutoButton == null)
        {
            return;
        }

        UpdateHeroControllerSemiAuto();
    }

    public void UpdateHeroControllerSemiAuto()
    {
        UISemiAutoButton tmSemiAutoButtonScript = m_semiAutoButton.GetComponent<UISemiAutoButton>();
    }
    /// <summary>
    /// Notifies the controller first, then sets every widget under each stick to alpha 0.5 while
    /// semi-auto is enabled, or 1 otherwise. Button tint colours keep their RGB and take the same
    /// alpha, so the dimming also holds in hover and pressed states.
    /// </summary>
    public void OnClick_SemiAutoButton() {



        if (m_targetController != null)
    {
            m_targetController.OnSemiAuto();
    }

        foreach (GameObject stick in m_sticks)
        {
            foreach (UIWidget icon in stick.GetComponentsInChildren<UIWidget>())
            { //處理背景透明版本
                icon.alpha = (m_uiSemiAutoButton.IsSemiAutoEnabled) ? .5f : 1.0f;
            }
            foreach (UIButton icon in stick.GetComponentsInChildren<UIButton>())
            {
                if (m_uiSemiAutoButton.IsSemiAutoEnabled)
                {
                    icon.defaultColor = new Color(icon.defaultColor.r, icon.defaultColor.g, icon.defaultColor.b, 0.5f);
                    icon.hover = new Color(icon.hover.r, icon.hover.g, icon.hover.b, 0.5f);
                    icon.pressed = new Color(icon.pressed.r, icon.pressed.g, icon.pressed.b, 0.5f);
                }
                else
                {
                    icon.defaultColor = new Color(icon.defaultColor.r, icon.defaultColor.g, icon.defaultColor.b, 1f);
                    icon.hover = new Color(icon.hover.r, icon.hover.g, icon.hover.b, 1f);
                    icon.pressed = new Color(icon.pressed.r, icon.pressed.g, icon.pressed.b, 1f);
                }
            }
        }

    }

    /// <summary>
    /// Only records the press; Update calls OnPress_MainWeaponFire every frame while the flag is
    /// set.
    /// </summary>
    public void OnPress_ShootButton()
    {
        m_isShootButtonPressed = true;
    }

    /// <summary>
    /// Clears the repeating flag and sends one release notice, even if no press was recorded.
    /// </summary>
    public void OnRelease_ShootButton()
    {
        m_isShootButtonPressed = false;

        if (m_targetController != null)
        {
            m_targetController.OnRelease_MainWeaponFire();
        }
    }

    public void OnPress_SubShootButton()
    {
        m_isSubFireButtonPressed = true;
    }

    public void OnRelease_SubShootButton()
    {
        m_isSubFireButtonPressed = false;
        if (m_targetController != null)
        {
            m_targetController.OnRelease_SubWeaponFire();
        }
    }

    /// <summary>
    /// Holdable jumps set a flag so Update calls OnJump each frame while held; otherwise OnJump
    /// runs once and the OnPressed_JumpButton broadcast goes out, only on this single-shot path.
    /// </summary>
    public void OnPress_JumpButton()
    {
        if (m_targetController == null)
        {
            return;
        }

        if (m_targetController.CanHoldJump())
        {
            m_isJumpButtonPressed = true;
        }
        else
        {
            m_targetController.OnJump();

            GMessenger.Broadcast("OnPressed_JumpButton");
        }
    }

    public void OnRelease_JumpButton()
    {
        m_isJumpButtonPressed = false;

        if (m_targetController != null)
        {
            m_targetController.OnRelease_Jump();
        }
    }

    /// <summary>
    /// Per frame the order is main fire, held jump, sub fire; a held jump is rechecked against
    /// CanHoldJump each frame and stops repeating once it returns false.
    /// </summary>
    void Update()
    {
        if (m_targetController == null)
        {
            return;
        }

        if (m_isShootButtonPressed && (m_targetController != null))
        {
            m_targetController.OnPress_MainWeaponFire();
        }

        if (m_isJumpButtonPressed && (m_targetController != null) && m_targetController.CanHoldJump())
        {
            m_targetController.OnJump();
        }

        if (m_isSubFireButtonPressed && (m_targetController != null))
        {
            m_targetController.OnPress_SubWeaponFire();
        }
    }
    //左移動
    public void OnMoveLeft(JoyStickParam param)
    {
        // The move flag is set even when no controller is connected yet.
        m_isMoveButtonPressed = true;
        if (m_targetController == null)
        {
            return;
        }

        m_targetController.OnMoveLeft(param);
    }
    public void OnReleaseMoveLeft()
    {
        m_isMoveButtonPressed = false;
        if (m_targetController == null)
        {
            return;
        }

        m_targetController.OnReleaseMoveLeft();
    }
    //右移動
    public void OnMoveRight(JoyStickParam param)
    {
        m_isMoveButtonPressed = true;
        if (m_targetController == null)
        {
            return;
        }

        m_targetController.OnMoveRight(param);
    }
    public void OnReleaseMoveRight()
    {
        m_isMoveButtonPressed = false;
        if (m_targetController == null)
        {
            return;
        }

        m_targetController.OnReleaseMoveRight();
    }

    // -1=> down 0=zero 1=> up
    public void OnActionChange(int mode)
    {
        // Leaving down calls OnReturnFromSit and leaving up calls OnReturnFromUp: stickMode -1
        // followed by mode 1 or 0 triggers OnReturnFromSit, while a repeated mode triggers
        // nothing. stickMode is not updated while no controller is connected.
        if (m_targetController == null)
        {
            return;
        }
        switch (mode)
        {
            case (1):
                if (stickMode == -1)
                    OnReturnFromSit();
                break;
            case (-1):
                if (stickMode == 1)
                    OnReturnFromUp();
                break;
            case (0):
                if (stickMode == -1)
                    OnReturnFromSit();
                if (stickMode == 1)
                    OnReturnFromUp();
                break;
        }

        stickMode = mode;
    }

    public void OnMoveStop()
    {

        if (m_targetController != null)
        {
            m_targetController.OnMoveStop();
        }

        m_isMoveButtonPressed = false;
    }

    //左上
    public void OnMoveLeftUp(JoyStickParam param)
    {
        if (m_targetController == null)
        {
            return;
        }

        m_targetController.OnMoveLeft(param);
        m_targetController.OnMoveUp(param);
    }
    //右上
    public void OnMoveRightUp(JoyStickParam param)
    {
        if (m_targetController == null)
        {
            return;
        }

        m_targetController.OnMoveRight(param);
        m_targetController.OnMoveUp(param);
    }
    //左下
    public void OnMoveLeftDown(JoyStickParam param)
    {
        if (m_targetController == null)
        {
            return;
        }

        // Down diagonals pair a horizontal move with OnSitDown, as up diagonals pair it with
        // OnMoveUp.
        m_targetController.OnMoveLeft(param);
        m_targetController.OnSitDown(param);
    }
    //右下
    public void OnMoveRightDown(JoyStickParam param)
    {
        if (m_targetController == null)
        {
            return;
        }

        m_targetController.OnMoveRight(param);
        m_targetController.OnSitDown(param);
    }
    //上下
    public void OnMoveUp(JoyStickParam param)
    {
        if (m_targetController == null)
        {
            return;
        }

        // Unless isKeyBoardInput is set, a pure vertical direction sends OnMoveStop before the
        // vertical action; OnMoveDown does the same before OnSitDown.
        if (!isKeyBoardInput)
        {
            m_targetController.OnMoveStop();
        }

        m_targetController.OnMoveUp(param);
    }
    public void OnMoveDown(JoyStickParam param)
    {
        if (m_targetController == null)
        {
            return;
        }

        if (!isKeyBoardInput)
        {
            m_targetController.OnMoveStop();
        }

        m_targetController.OnSitDown(param);
    }
    public void OnReturnFromSit()
    {
        if (m_targetController == null)
        {
            return;
        }


        m_targetController.OnReturnFromSit();
    }
    public void OnReturnFromUp()
    {
        if (m_targetController == null)
        {
            return;
        }

        m_targetController.OnReturnFromUp();
    }
}
