/*
 * Orders MSGameObjects by straight-line distance from a fixed position, nearest first, so sorting
 * with it puts the closest object at the front; equal distances compare as 0.
 */
using UnityEngine;

public struct DistanceCompare : System.Collections.Generic.IComparer<MSGameObject>
{
    public Vector3 m_currentPosition;

    public DistanceCompare(Vector3 _position)
    {
        m_currentPosition = _position;
    }

    public int Compare(MSGameObject _rhs, MSGameObject _lhs)
    {
        float lenRhs = (_rhs.transform.position - m_currentPosition).magnitude;
        float lenLhs = (_lhs.transform.position - m_currentPosition).magnitude;

        if (lenLhs < lenRhs)
        {
            return 1;
        }
        else if(lenRhs < lenLhs)
        {
            return -1;
        }
        return 0;
    }
}
