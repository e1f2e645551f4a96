/*
 * Keeps Target hidden after each enable, then shows it once Interval seconds of frame time have
 * built up.
 */
using UnityEngine;

/// <summary>
/// Delay Play on ParticleSystem Object.
/// </summary>
public class DelayPlay : MonoBehaviour {

    public float Interval;
    public Transform Target;

    private float delay;

    public void Awake() {
        Target.gameObject.SetActive(false);
    }

    public void OnEnable() {
        delay = 0.0f;
        Target.gameObject.SetActive(false);
    }

    public void Update() {

        // With Interval 0.5 at 60 fps, about 30 frames pass before this branch runs; after that
        // Target is set active again every frame.
        if (delay >= Interval) {
            Target.gameObject.SetActive( true );
        }
        else {

            delay += Time.deltaTime;
        }
    }
}
