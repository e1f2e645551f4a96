// Stand-in for MasterAudio (Dark Tonic's audio manager): the namespaced name some callers use,
// DarkTonic.MasterAudio.MasterAudio, for the same MasterAudio class (its statics are reached through it).
namespace DarkTonic.MasterAudio
{
    public class MasterAudio : global::MasterAudio
    {
    }
}
