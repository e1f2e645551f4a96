/*
 * Carries completion and trigger callbacks that receive this effect component as their argument.
 */
using UnityEngine;


public class EffectEvent : MonoBehaviour
{
    public System.Action<EffectEvent> EffectCompleted;
    public System.Action<EffectEvent> EffectEventTriger;
}
