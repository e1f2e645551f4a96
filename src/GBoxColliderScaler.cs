/*
 * Component whose OnEnable handler runs no statements.
 */
using UnityEngine;

public class GBoxColliderScaler : MonoBehaviour 
{
    void OnEnable()
    {
        
    }
}
