/*
 * Steps particle systems by hand every frame using real time since the last frame, so they advance
 * regardless of Time.timeScale.
 */
using UnityEngine;

public class ParticaleAnimator : MonoBehaviour
{
    public ParticleSystem[] Particles;

    private double lastTime;

    private void Awake()
    {
        // When none are assigned, takes the active child systems found at wake-up.
        if (Particles == null || Particles.Length <= 0)
            Particles = GetComponentsInChildren<ParticleSystem>(false);
    }


    void OnEnable()
    {
        // Resetting the clock on enable stops the first step from spanning the whole time the
        // object was disabled.
        lastTime = Time.realtimeSinceStartup;
    }
    // Update is called once per frame
    void Update()
    {
        float delta = Time.realtimeSinceStartup - (float)lastTime;
        foreach (ParticleSystem p in Particles)
        {
            if (p)
            {
                // Simulate with restart set to false continues from the current state instead of
                // starting over.
                p.Simulate(delta, true, false);
            }
        }
        lastTime = Time.realtimeSinceStartup;
    }
}
