/*
 * GDynamicSound stores a sound type and a name and passes both to MasterAudio.PlaySound at volume
 * 1; the manager singleton adds no members of its own.
 */
using DarkTonic.MasterAudio;

public class GDynamicSound
{
    public string _soundType;
    public string _soundName;

    public GDynamicSound(string soundType, string soundName)
    {
        _soundType = soundType;
        _soundName = soundName;
    }

    /// <summary>
    /// 플레이 시그널만 전달.
    /// </summary>
    public void Play()
    {
        MasterAudio.PlaySound(_soundType, 1f, null, 0f, _soundName);
    }
}

public class GDynamicSoundManager : GUnitySingleton<GDynamicSoundManager>
{
}
