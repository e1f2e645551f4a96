// The host's part of the Unity player standing in for the game's sound asset: the prefab
// "Sound/NewMasterAudio" that each scene's SoundStart instantiates when no MasterAudio is there,
// MasterAudio with its music bus and a sound group for each sound that the game's code and the
// Lua bundle's Data/SoundData ask for in the battles the host starts; each group holds one
// variation with a blank clip (art stays blank). The steps tell the sounds MasterAudio played.
using UnityEngine;
using static StartScene;

public static class SoundPrefabs
{
    public const string Path = "Sound/NewMasterAudio";

    // the music bus (Data/SoundData's bgmBus) and its groups, which play on until stopped
    const string MusicBus = "BGM";
    static readonly string[] Music = { "bgm_ingame", "boss_bgm" };

    static readonly string[] Sounds =
    {
        // the code's own: the hero's jump, the wave warning, the arena's win and loss calls
        "e_jump_hero", "e_middle_warning", "vox_ann_pvp_win", "vox_ann_pvp_lose",
        // the hero's shot (its skill's TriggerSound in the skill table)
        "w_shot_g",
        // Data/SoundData's: a boss's entrance, the units' deaths, the hero's failure, the item
        // taken and the prisoner's rescue
        "e_big_warning", "e_pc_men_death", "e_Mission_failed", "e_Dead_Slug", "e_death_01", "b_get", "v_Prisoner_rescue",
        // the bosses' scripts: their steps, attacks, summons, idles, hits and deaths
        "boss_step", "boss_death_hit",
        "boss_hugehermit_attack01", "boss_hugehermit_attack02", "boss_hugehermit_attack03", "boss_hugehermit_attack04",
        "boss_hugehermit_summon", "boss_hugehermit_idle", "boss_hugehermit_die",
        "boss_bluepanther_attack01", "boss_bluepanther_attack02", "boss_bluepanther_attack03", "boss_bluepanther_attack04",
        "boss_bluepanther_summon", "boss_bluepanther_idle", "boss_bluepanther_die",
        "boss_zgok_attack01", "boss_zgok_attack02", "boss_zgok_attack03", "boss_zgok_attack04", "boss_zgok_summon", "boss_zgok_idle", "boss_zgok_die",
        "boss_ironnokana_attack01", "boss_ironnokana_attack02", "boss_ironnokana_attack03", "boss_ironnokana_attack04", "boss_ironnokana_attack05",
        "boss_ironnokana_summon", "boss_ironnokana_idle", "boss_ironnokana_die",
        // the survival prisoner's reward of time
        "skill_surv_addtime",
    };

    /// <summary>Registers the prefab (again on each call).</summary>
    public static void Build()
    {
        GameObject audio = Resources.NewPrefab(Path, typeof(MasterAudio));
        audio.GetComponent<MasterAudio>().groupBuses.Add(new GroupBus { busName = MusicBus });
        foreach (string name in Music) Group(audio, name, MusicBus);
        foreach (string name in Sounds) Group(audio, name, null);
    }

    // A group on the bus with its one variation, a blank second of sound (looped on the music bus).
    static void Group(GameObject audio, string name, string bus)
    {
        GameObject group = Child(audio, name, typeof(MasterAudioGroup));
        group.GetComponent<MasterAudioGroup>().busName = bus;
        AudioSource source = Child(group, name, typeof(SoundGroupVariation), typeof(AudioSource)).GetComponent<AudioSource>();
        source.clip = AudioClip.Create(name, 44100, 1, 44100, false);
        source.loop = bus == MusicBus;
    }
}
