/*
 * Calls StopCallback once per activation, on the first frame that the first ParticleSystem on this
 * object or its children reports stopped.
 */
using UnityEngine;
using System;

class ParticleMessage : MonoBehaviour {

    public Action StopCallback;

    private bool _sentStopCallbak = false;
    private void OnEnable()
    {
        // Re-arms the callback each time the object is enabled.
        _sentStopCallbak = false;
    }

    public void Update()
    {
        if (transform.GetComponentInChildren<ParticleSystem>())
        {
            if (transform.GetComponentInChildren<ParticleSystem>().isStopped && !_sentStopCallbak)
            {
                if (StopCallback != null)
                    StopCallback();
                _sentStopCallbak = true;
            }
        }
    }
}
