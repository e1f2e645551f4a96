/*
 * Turns drags on an NGUI drag item into eight-direction stick messages. A press moves the knob to
 * the touch point, drags add their delta to _newPos, and SetPosition either snaps the knob 30
 * units out along one of eight directions or keeps it within offsetDistance. While pressed, Update
 * calls actionMode every frame, which sends one direction message named by the public string
 * fields to MessageObject with a JoyStickParam, then OnActionMessage with a vertical mode of -1, 0
 * or 1. Release sends mode 0 and the stop message and returns the knob to rest.
 */
using UnityEngine;

public class UIJoystick : UIDragDropItem
{
    private Vector3 _defaultPosition;
    private float _leftOffset;
    private float _rightOffset;
    private float _topOffset;
    private float _bottomOffset;
    /// <summary>
    /// Offset.x is the knob travel counted as full strength by LeftDelta and RightDelta.
    /// </summary>
    public Vector2 Offset = new Vector2(50f, 0.0f);
    public float offsetDistance = 100f;
    public bool moveWhenDrag;
    /// <summary>
    /// Dead zone radius: finger offsets shorter than this keep the knob at rest and send the stop
    /// message.
    /// </summary>
    public int minMoveDistance = 20;
    public bool IsEightAixes = true;
    private float Delta = 1.0f;
    private GameObject _messageObj;

    public string OnLeftMessage;
    public string OnRightMessage;
    public string OnActionMessage;
    public string OnStopMessage;
    public string OnMoveLeftUpMessage;
    public string OnMoveRightUpMessage;
    public string OnMoveLeftDownMessage;
    public string OnMoveRightDownMessage;
    public string OnMoveUpMessage;
    public string OnMoveDownMessage;

    /// <summary>
    /// Found by hierarchy path on first access, and searched again on each access while still null.
    /// </summary>
    public GameObject MessageObject
    {
        get
        {
            if (_messageObj == null)
            {
                _messageObj = GameObject.Find("UIBattle/UIInputConnector");
            }

            return _messageObj;
        }
    }

    /// <summary>
    /// Rest x minus knob x, floored at zero, divided by Offset.x. With Offset.x 50, a knob 30 units
    /// left gives 0.6; an eight-axis left-down knob sits about 21.2 units left, giving about 0.42.
    /// </summary>
    public float LeftDelta
    {
        get
        {
            float dis = _defaultPosition.x - mTrans.localPosition.x;
            if (dis < 0)
                dis = 0;
            return dis / Offset.x * Delta;
        }
    }

    public float RightDelta
    {
        get
        {
            float dis = mTrans.localPosition.x - _defaultPosition.x;
            if (dis < 0)
                dis = 0;
            return dis / Offset.x * Delta;
        }
    } 

    /// <summary>
    /// Diagonals are normalized, so 45 gives about (0.707, 0.707). Exact comparison works because
    /// GetEightAixesAngle returns these constants; with IsEightAixes off, any angle not an exact
    /// multiple of 45 falls back to right.
    /// </summary>
    public Vector3 GetEightAixesVector(float angle)
    {
        angle = GetEightAixesAngle(angle);
        Vector3 res = Vector3.right;
        if (angle.Equals(0.0f))
        {
            res = Vector3.right;
        }
        else if (angle.Equals(45.0f))
        {
            res = Vector3.right + Vector3.up;
        }
        else if (angle.Equals(90.0f))
        {
            res = Vector3.up;
        }
        else if (angle.Equals(135.0f))
        {
            res = Vector3.up + Vector3.left;
        }
        else if (angle.Equals(180.0f))
        {
            res = Vector3.left;
        }
        else if (angle.Equals(225.0f))
        {
            res = Vector3.down + Vector3.left;
        }
        else if (angle.Equals(270.0f))
        {
            res = Vector3.down;
        }
        else if (angle.Equals(315.0f))
        {
            res = Vector3.right + Vector3.down;
        }

        return res.normalized;
    }

    /// <summary>
    /// Snaps to the nearest multiple of 45 using sectors 22.5 degrees either side, expecting input
    /// in [0, 360): 100 becomes 90 and 350 becomes 0, while -10 or 360 fall through to 180.
    /// </summary>
    public float GetEightAixesAngle(float angle)
    {
        if (!IsEightAixes)
        {
            return angle;
        }

        if (angle >= 202.5 && angle < 247.5)
        {
            return 225.0f;
        }
        else if (angle >= 247.5 && angle < 292.5)
        {
            return 270.0f;
        }
        else if (angle >= 292.5 && angle < 337.5)
        {
            return 315.0f;
        }
        else if ((angle >= 337.5 && angle < 360.0f) || (angle >= 0 && angle < 22.5))
        {
            return 0.0f;
        }
        else if (angle >= 22.5 && angle < 67.5)
        {
            return 45.0f;
        }
        else if (angle >= 67.5 && angle < 112.5)
        {
            return 90.0f;
        }
        else if (angle >= 112.5 && angle < 157.5)
        {
            return 135.0f;
        }
        else
        {
            return 180.0f;
        }
    }

    public int actionMode()
    {
        bool flag = true;

        if (flag)
        {
            // Uses _newPos, the accumulated finger position, not the clamped knob, so direction
            // follows the finger after the knob stops.
            Vector3 distion = _newPos - _defaultPosition;
            distion.z = 0;
            if (distion.magnitude < minMoveDistance)
            {
                MessageObject.SendMessage(OnStopMessage);

                return 0;
            }
            //计算弧度值
            float angle = Mathf.Atan2(distion.y, distion.x) * Mathf.Rad2Deg;
            //弧度转换为角度值
            float jiaodu = angle >= 0 ? angle : (360 + angle) % 360;
            // Atan2 gives (-180, 180], folded into [0, 360): offset (10, -40) gives -76, then 284,
            // the down sector. Vertical sectors send zero strength; side and diagonal sectors send
            // LeftDelta or RightDelta.
            if (jiaodu >= 202.5f && jiaodu < 247.5f)
            {
                MessageObject.SendMessage(OnMoveLeftDownMessage, new JoyStickParam(GetEightAixesAngle(jiaodu), LeftDelta, false, false, false, false, IsEightAixes));
            }
            else if (jiaodu >= 247.5f && jiaodu < 292.5f)
            {
                MessageObject.SendMessage(OnMoveDownMessage, new JoyStickParam(GetEightAixesAngle(jiaodu), 0, false, false, false, false, IsEightAixes));
            }
            else if (jiaodu >= 292.5f && jiaodu < 337.5f)
            {
                MessageObject.SendMessage(OnMoveRightDownMessage, new JoyStickParam(GetEightAixesAngle(jiaodu), RightDelta, false, false, false, false, IsEightAixes));
            }
            else if ((jiaodu >= 337.5f && jiaodu < 360.0f) || (jiaodu >= 0 && jiaodu < 22.5f))
            {
                MessageObject.SendMessage(OnRightMessage, new JoyStickParam(GetEightAixesAngle(jiaodu), RightDelta, false, false, false, false, IsEightAixes));
            }
            else if (jiaodu >= 22.5f && jiaodu < 67.5f)
            {
                MessageObject.SendMessage(OnMoveRightUpMessage, new JoyStickParam(GetEightAixesAngle(jiaodu), RightDelta, false, false, false, false, IsEightAixes));
            }
            else if (jiaodu >= 67.5f && jiaodu < 112.5f)
            {
                MessageObject.SendMessage(OnMoveUpMessage, new JoyStickParam(GetEightAixesAngle(jiaodu), 0, false, false, false, false, IsEightAixes));
            }
            else if (jiaodu >= 112.5f && jiaodu < 157.5f)
            {
                MessageObject.SendMessage(OnMoveLeftUpMessage, new JoyStickParam(GetEightAixesAngle(jiaodu), LeftDelta, false, false, false, false, IsEightAixes));
            }
            else
            {
                MessageObject.SendMessage(OnLeftMessage, new JoyStickParam(GetEightAixesAngle(jiaodu), LeftDelta, false, false, false, false, IsEightAixes));
            }

            if (distion.y == 0 && distion.x == 0)
            {
                MessageObject.SendMessage(OnStopMessage);
                return 0;
            }
            else
            {
                // -1 only for a downward offset in 202.5 to 337.5 degrees, 1 only for an upward
                // one in 22.5 to 157.5; the (10, -40) example gives -1, a pure sideways offset 0.
                return (distion.y < 0 && jiaodu >= 202.5f && jiaodu <= 337.5f) ? -1 : ((distion.y > 0 && jiaodu >= 22.5f && jiaodu <= 157.5f) ? 1 : 0);
            }
        }
        MessageObject.SendMessage(OnStopMessage);
        return 0;
    }

    public bool IsLeft
    {
        get
        {
            return mTrans.localPosition.x < _defaultPosition.x;
        }
    }

    private Vector3 _defaultCamPosition;
    private float _leftCamOffset;
    private float _rightCamOffset;
    private float _topCamOffset;
    private float _bottomCamOffset;

    void OnEnable()
    {
        GMessenger<bool>.AddListener("EnableUICamera", GMessenger_EnableUICamera);
    }

    void OnDisable()
    {
        GMessenger<bool>.RemoveListener("EnableUICamera", GMessenger_EnableUICamera);
    }

    //切換攝影棚(UI摸球)
    void GMessenger_EnableUICamera(bool _enable)
    {
        // Only disabling matters: a held stick is released through OnPress(false), which sends
        // mode 0 and the stop message and resets the knob.
        if (_enable)
        {
            return;
        }

        if (IsPress)
        {
            OnPress(_enable);
        }
    }

    public void Clear()
    {
        OnPress(false);
    }

    protected override void Start()
    {
        base.Start();

        // Taken after base.Start; every offset, dead zone and delta is measured from this rest
        // position.
        _defaultPosition = mTrans.localPosition;
        _newPos = mTrans.localPosition;
    }

    Vector3 _newPos;

    private bool IsPress;

    void OnPress(bool isPressed)
    {
        IsPress = isPressed;
        if (isPressed)
        {
            _defaultCamPosition = UICamera.currentTouch.pressedCam.WorldToScreenPoint(mTrans.position);

            // The last raycast hit is converted into the parent's local space, the space of
            // _defaultPosition, so the first direction runs from rest to the touch point.
            Vector3 _cameraPoint = mTrans.parent.InverseTransformPoint(UICamera.lastHit.point);
            _newPos = _cameraPoint;

            SetPosition(_newPos);

            SendMessage();
        }
        else
        {
            if (MessageObject != null)
            {
                int mode = 0;
                MessageObject.SendMessage(OnActionMessage, mode);
            }
            SendStopMessage();
            mCollider.enabled = true;
        }
    }

    void Update()
    {
        if (IsPress)
        {
            // Sends every frame while pressed, even without movement, so a held direction keeps
            // repeating.
            SendMessage();
        }
    }

    protected override void OnDragDropMove(Vector2 delta)
    {
        // Deltas accumulate unclamped; SetPosition limits only the knob, except in the
        // moveWhenDrag case.
        _newPos += (Vector3)delta;
        SetPosition(_newPos);
    }

    private void SetPosition(Vector3 pos)
    {
        Vector3 distion = pos - _defaultPosition;

        // In eight-axis mode the knob either rests or sits exactly 30 units out along the snapped
        // direction; offsetDistance is not used.
        if (IsEightAixes)
        {
            distion.z = 0;
            if (distion.magnitude < minMoveDistance)
            {
                mTrans.localPosition = _defaultPosition;
            }
            else
            {
                //计算弧度值
                float angle = Mathf.Atan2(distion.y, distion.x) * Mathf.Rad2Deg;
                //弧度转换为角度值
                float jiaodu = angle >= 0 ? angle : (360 + angle) % 360;

                mTrans.localPosition = _defaultPosition + GetEightAixesVector(jiaodu) * 30.0f;
            }
        }
        else
        {
            if (distion.magnitude > offsetDistance)
            {
                mTrans.localPosition = _defaultPosition + distion.normalized * offsetDistance;
                // With offsetDistance 100 and the finger 130 units right, the knob stops at 100,
                // the parent moves 30 right and _newPos is pulled back 30, leaving the finger
                // exactly offsetDistance from rest.
                if (moveWhenDrag)
                {
                    Vector3 d = distion.normalized * (distion.magnitude - offsetDistance);
                    mTrans.parent.localPosition += d;
                    _newPos -= d;
                }
            }
            else
            {
                mTrans.localPosition = _defaultPosition + distion.normalized * distion.magnitude;
            }
        }
    }

    private void SendMessage()
    {
        if (MessageObject)
        {
            int mode = actionMode();
            MessageObject.SendMessage(OnActionMessage, mode);
        }
    }

    private void SendStopMessage()
    {
        // Knob and _newPos are reset before the stop message is sent and the drag is ended.
        SetDefaultPosition();
        if (MessageObject && !string.IsNullOrEmpty(OnStopMessage))
            MessageObject.SendMessage(OnStopMessage);

        StopDragging(UICamera.hoveredObject);
    }

    private void SetDefaultPosition()
    {
        mTrans.localPosition = _defaultPosition;
        _newPos = _defaultPosition;
    }
}

public class JoyStickParam
{
    public float Delta;
    public float AngleZ;
    public bool IsKeyAUp;
    public bool IsKeyDUp;
    public bool IsKeyWUp;
    public bool IsKeySUp;
    public bool IsEightAixes;

    /// <summary>
    /// Key flags default to true; UIJoystick always passes false for them.
    /// </summary>
    public JoyStickParam(float angleZ = 0, float delta = 0, bool keyA = true, bool keyD = true, bool keyW = true, bool keyS = true, bool isEightAixes = true)
    {
        Delta = delta;
        AngleZ = angleZ;
        IsKeyAUp = keyA;
        IsKeyDUp = keyD;
        IsKeyWUp = keyW;
        IsKeySUp = keyS;
        IsEightAixes = isEightAixes;
    }

    public MSDirection GetJoyStickDirection()
    {
        // Same sector bounds as GetEightAixesAngle, so a snapped angle maps back to its direction;
        // 350 gives Right, and angles outside [0, 360) fall through to Left.
        float angle = AngleZ;

        if (angle >= 202.5f && angle < 247.5f)
        {
            return MSDirection.LeftDown;
        }
        else if (angle >= 247.5f && angle < 292.5f)
        {
            return MSDirection.Down;
        }
        else if (angle >= 292.5f && angle < 337.5f)
        {
            return MSDirection.RightDown;
        }
        else if ((angle >= 337.5f && angle < 360.0f) || (angle >= 0 && angle < 22.5f))
        {
            return MSDirection.Right;
        }
        else if (angle >= 22.5f && angle < 67.5f)
        {
            return MSDirection.RightUp;
        }
        else if (angle >= 67.5f && angle < 112.5f)
        {
            return MSDirection.Up;
        }
        else if (angle >= 112.5f && angle < 157.5f)
        {
            return MSDirection.LeftUp;
        }
        else
        {
            return MSDirection.Left;
        }
    }
}
