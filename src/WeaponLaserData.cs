/*
 * Scales the laser object's X to fit a collider width as boxColliderWidth / m_proportion, leaving
 * Y and Z unchanged. A width of 3 with proportion 1.5 gives 2.
 */
using UnityEngine;

public class WeaponLaserData : MonoBehaviour
{
    public GameObject m_laserGameObject = null;
    public float m_proportion = 1f;

    void Awake()
    {

    }

    public void setWeaponLaserData(float boxColliderWidth)
    {
        float newWidth = boxColliderWidth / m_proportion;

        if (m_laserGameObject != null)
        {
            m_laserGameObject.transform.localScale = new Vector3(newWidth, m_laserGameObject.transform.localScale.y, m_laserGameObject.transform.localScale.z);
        }
    }
}
