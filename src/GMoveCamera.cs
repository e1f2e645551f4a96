/*
 * Places the object at the top-left or top-right edge of the main camera's view, chosen by the
 * rotation's yaw, then moves it along Direction each physics step. Awake must find the main camera
 * first, or SetTransform does nothing. OnSetInfo copies the speed and either starts moving at once
 * or stops, waits DelayTime seconds in a coroutine, then starts. Move acts only while _isMove is
 * set and _isDelay is clear.
 */
using UnityEngine;
using System.Collections;

public class GMoveCamera : GPositionSetter
{
    private Transform                   _cachedTrans;                   // 캐시용 트랜스폼

    private Camera                      mMainCamera;                    // 메인 카메라
    public Vector3                      Direction;                      // 방향
    public float                        Speed;                          // 속도
    public float                        DelayTime;                      // 딜레이 시간
    private bool                        _isDelay;                       // 이동준비

    private void Awake()
    {
        _cachedTrans = transform;

        GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        if(mainCamera == null)
        {
            GLog.LogError("not found main camera");
            // mMainCamera stays null, so SetTransform returns early from then on.
            return;
        }

        mMainCamera = mainCamera.GetComponent<Camera>();
    }

    // 위치 설정
    public override void SetTransform(Vector3 position, Quaternion rotation)
    {
        if(mMainCamera == null)
        {
            return;
        }

        // 회전 설정
        transform.localRotation = rotation;

        // 포지션을 오른쪽, 왼쪽 끝부분으로 바꾼다.
        Vector3 in_position     = position;
        // eulerAngles.y lies in [0, 360), so any nonzero yaw, such as 180, picks the right edge
        // and only exactly 0 picks the left.
        if (rotation.eulerAngles.y > 0.0f)
        {
            // Viewport (1, 1) is the top-right corner; only its x is kept, and Offset.x is
            // subtracted to pull the point inward.
            in_position         = mMainCamera.ViewportToWorldPoint(new Vector3(1.0f, 1.0f, mMainCamera.nearClipPlane));
            in_position.x       -= Offset.x;
        }
        else
        {
            in_position         = mMainCamera.ViewportToWorldPoint(new Vector3(0.0f, 1.0f, mMainCamera.nearClipPlane));
            in_position.x       += Offset.x;
        }

        position.x = in_position.x;

        // 계산된 위치값으로 갱신
        position.y              += Offset.y;
        position.z              += Offset.z;
        transform.position      = position;
    }

    // Info에 의해서 이동값을 셋팅
    protected virtual void                  OnSetInfo(IGDircetionMoveInfo move)
    {
        Speed                   = move.Speed;

        // 준비시간이 있으면
        if (DelayTime > 0.00001f)
        {
            // Setting _isDelay blocks Move until MoveDelay calls MoveStart, which clears it.
            _isDelay            = true;
            MoveStop();
            StartCoroutine(MoveDelay());
        }
        else
        {
            MoveStart();
        }
    }

    // 이동
    protected virtual void                  Move(float speed)
    {
        if (_isDelay || !_isMove)
        {
            return;
        }

        // Inside FixedUpdate, Time.deltaTime gives the fixed step, so Speed 2 with a 0.02 step
        // moves 0.04 units per call.
        _cachedTrans.transform.position += Direction * Time.deltaTime * speed;
    }

    // 이동
    private void FixedUpdate()
    {
        Move(Speed);
    }

    // 이동준비
    private IEnumerator                     MoveDelay()
    {
        yield return new WaitForSeconds(DelayTime);

        MoveStart();
    }

    // 이동시작
    public virtual void                MoveStart()
    {
        _isMove                 = true;
        _isDelay                = false;
    }

    // 이동 멈춤
    public override void MoveStop()
    {
        base.MoveStop();

        _isMove                 = false;
    }
}
