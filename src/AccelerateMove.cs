using UnityEngine;

/// <summary>
/// Moves a transform in a straight line to a target position, starting from rest and speeding up
/// until it reaches the given speed (after one second); calls onFinished once on arrival.
/// </summary>
public class AccelerateMove : MonoBehaviour
{
    public delegate void OnFinished();

    public OnFinished onFinished;

    private Transform m_target;
    private Vector3 m_targetPos;
    private float m_maxSpeed;
    private float m_speed;
    private bool m_isMoving;

    public bool IsMoving
    {
        get { return m_isMoving; }
    }

    public void StartMove(Transform target, float speed, Vector3 targetPos)
    {
        m_target = target;
        m_maxSpeed = speed;
        m_targetPos = targetPos;
        m_speed = 0f;
        m_isMoving = target != null;
    }

    private void Update()
    {
        if (!m_isMoving)
        {
            return;
        }

        if (m_target == null)
        {
            m_isMoving = false;
            return;
        }

        m_speed = Mathf.Min(m_speed + m_maxSpeed * Time.deltaTime, m_maxSpeed);
        m_target.position = Vector3.MoveTowards(m_target.position, m_targetPos, m_speed * Time.deltaTime);

        if (m_target.position == m_targetPos)
        {
            m_isMoving = false;
            if (onFinished != null)
            {
                onFinished();
            }
        }
    }
}
