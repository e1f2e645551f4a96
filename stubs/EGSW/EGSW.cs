// Stand-in for the EGSW shock-wave screen-effect plug-in: Init keeps the quality, Emit records each wave
// (type, point, speed, scale, delay, force and the time it starts) in Waves. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public enum EGSWQuality
{
    Balanced,
}

public enum ShockWaveType
{
    WATER,
    SKYFORCE,
    FIRE,
}

// One emitted wave; the options of Emit fill in the fields they name.
public class EGSWShockWave
{
    public ShockWaveType type;
    public Vector3 position;
    public float speed = 1f;
    public float initialScale;
    public float delay;
    public float force = 1f;
    public float startTime;
}

public delegate void EGSWOption(EGSWShockWave wave);

public static class EGSW
{
    public static bool initialized;
    public static EGSWQuality quality;
    public static readonly List<EGSWShockWave> Waves = new List<EGSWShockWave>();

    public static void Init(EGSWQuality q)
    {
        quality = q;
        initialized = true;
        Waves.Clear();
    }

    public static EGSWShockWave Emit(ShockWaveType type, Vector3 position, params EGSWOption[] options)
    {
        EGSWShockWave wave = new EGSWShockWave();
        wave.type = type;
        wave.position = position;
        for (int i = 0; i < options.Length; i++)
        {
            options[i](wave);
        }
        wave.startTime = Time.time + wave.delay;
        Waves.Add(wave);
        return wave;
    }

    public static EGSWOption Speed(float value)
    {
        return w => w.speed = value;
    }

    public static EGSWOption InitialScale(float value)
    {
        return w => w.initialScale = value;
    }

    public static EGSWOption Delay(float value)
    {
        return w => w.delay = value;
    }

    public static EGSWOption Force(float value)
    {
        return w => w.force = value;
    }
}
