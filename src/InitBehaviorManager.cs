/*
 * Keeps the behavior manager object alive across scene loads and sets its trees to tick every 0.05
 * seconds, which is 20 times a second.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
public class InitBehaviorManager : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        BehaviorManager manager = GetComponent<BehaviorManager>();
        manager.UpdateInterval = UpdateIntervalType.SpecifySeconds;
        manager.UpdateIntervalSeconds = 0.05f;
        manager.ExecutionsPerTick = BehaviorManager.ExecutionsPerTickType.Count;
    }
}
