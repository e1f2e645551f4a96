/*
 * Pushes a CharacterController sideways at constant speed under gravity and tracks how far it has
 * moved on x. Move stores the start x, the distance and the sign of vx. Each Update applies
 * gravity and vx, moves the controller, and calls OnFinished on any frame where the x offset from
 * the start exceeds the distance.
 */
using System;
using UnityEngine;

public class GMoveCharacterController : MonoBehaviour
{

    public float gravity = 1000f;

    public float moveSpeed = 100f;

    float vx;
    float vy;
    Vector3 moveDirection = new Vector3();


    CharacterController _charController;
    public bool IsGrouned { get { return _charController.isGrounded; } }

    float _startPosition;
    public Action OnFinished;
    float _distance;


    void Awake()
    {
        _charController = GetComponent<CharacterController>();
    }


    void Update()
    {
        if (IsGrouned)
        {
            // When grounded, the accumulated fall is cleared so gravity restarts from zero instead
            // of growing frame after frame.
            if (vy <= 0)
                moveDirection.y = 0;
            else
                vy = 0;
        }

        //重力
        moveDirection.y -= gravity * Time.deltaTime;

        moveDirection.x = vx * moveSpeed;
        //移動処理
        if (_charController && _charController.collider.enabled)
        {
            Vector3 moveSpeed = moveDirection;
            _charController.Move(moveSpeed * Time.deltaTime);
        }

        // 目標の位置に到着したか
        if (OnFinished != null)
        {
            // Only x counts. For example, with start x 10 and distance 50, this fires once x is
            // past 60 or below -40.
            if (_distance < Mathf.Abs(_charController.transform.position.x - _startPosition))
                OnFinished();
        }
    }


    public void Move(MSDirection _direction, float distance)
    {
        _distance = distance;
        _startPosition = _charController.transform.position.x;

        if (_direction.HasValue(MSDirection.Left))
            vx = -1;
        else if (_direction.HasValue(MSDirection.Right))
            vx = 1;
    }
}
