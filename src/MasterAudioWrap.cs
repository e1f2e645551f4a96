/*
 * Exposes the MasterAudio class to Lua scripts through LuaInterface. Register builds one array of
 * method entries and one of field entries, each pairing a Lua-visible name with a static callback,
 * and hands both to LuaScriptMgr.RegisterLib under the name MasterAudio. Every callback follows
 * the Lua C function contract: it reads its arguments from numbered stack slots of the state L and
 * returns how many results it pushed. Instance accessors take the target object from slot 1 and
 * setters take the new value from slot 3, while method wrappers read slots 1 upward, convert each
 * value and forward it to the static MasterAudio member of the same name. Apart from the cached
 * class type, nothing is stored between calls, so callbacks can run in any order once registration
 * is done.
 */
using LuaInterface;

/// <summary>
/// All callbacks here are static and carry MonoPInvokeCallback with the LuaCSFunction delegate
/// type. That attribute is the Mono and IL2CPP marker which lets a static method be called back
/// from native code, so here native Lua can invoke these methods as C functions on ahead-of-time
/// compiled platforms.
/// </summary>
public class MasterAudioWrap
{
	/// <summary>
	/// The body is empty and sets nothing. Every binding below is static and gets all its input
	/// from the Lua state passed to it, so neither Register nor any callback needs an instance of
	/// this class.
	/// </summary>
	public MasterAudioWrap()
	{
	}

	/// <summary>
	/// Evaluated once when the class is initialized. GetClassType pushes this same Type object on
	/// every call, which gives Lua code a handle to the System.Type of MasterAudio.
	/// </summary>
	private static System.Type classType = typeof(MasterAudio);


	/// <summary>
	/// Needs to run for a Lua state before scripts index the MasterAudio table, because the entries
	/// listed here are exactly what RegisterLib receives. To add a binding, write its callback and
	/// also append an entry to the right array. A callback that is written but not listed cannot be
	/// reached from Lua.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry maps a Lua name to a delegate, and the string and the delegate are
		// independent, so a rename on one side has to be mirrored on the other. Overloaded C#
		// methods such as MutePlaylist, with and without a playlist name, share one entry whose
		// callback picks the overload by argument count. New is routed to a callback that raises
		// an error. __eq is the standard Lua name for the equality metamethod and is backed here
		// by Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PlaySoundAndForget", new LuaInterface.LuaCSFunction(PlaySoundAndForget)),
			new LuaMethod("PlaySound", new LuaInterface.LuaCSFunction(PlaySound)),
			new LuaMethod("PlaySound3DAtVector3AndForget", new LuaInterface.LuaCSFunction(PlaySound3DAtVector3AndForget)),
			new LuaMethod("PlaySound3DAtVector3", new LuaInterface.LuaCSFunction(PlaySound3DAtVector3)),
			new LuaMethod("PlaySound3DAtTransformAndForget", new LuaInterface.LuaCSFunction(PlaySound3DAtTransformAndForget)),
			new LuaMethod("PlaySound3DAtTransform", new LuaInterface.LuaCSFunction(PlaySound3DAtTransform)),
			new LuaMethod("PlaySound3DFollowTransformAndForget", new LuaInterface.LuaCSFunction(PlaySound3DFollowTransformAndForget)),
			new LuaMethod("PlaySound3DFollowTransform", new LuaInterface.LuaCSFunction(PlaySound3DFollowTransform)),
			new LuaMethod("PlaySound3DAndForget", new LuaInterface.LuaCSFunction(PlaySound3DAndForget)),
			new LuaMethod("PlaySoundAndWaitUntilFinished", new LuaInterface.LuaCSFunction(PlaySoundAndWaitUntilFinished)),
			new LuaMethod("PlaySound3DAtTransformAndWaitUntilFinished", new LuaInterface.LuaCSFunction(PlaySound3DAtTransformAndWaitUntilFinished)),
			new LuaMethod("PlaySound3DFollowTransformAndWaitUntilFinished", new LuaInterface.LuaCSFunction(PlaySound3DFollowTransformAndWaitUntilFinished)),
			new LuaMethod("DuckSoundGroup", new LuaInterface.LuaCSFunction(DuckSoundGroup)),
			new LuaMethod("StopAllSoundsOfTransform", new LuaInterface.LuaCSFunction(StopAllSoundsOfTransform)),
			new LuaMethod("StopSoundGroupOfTransform", new LuaInterface.LuaCSFunction(StopSoundGroupOfTransform)),
			new LuaMethod("PauseAllSoundsOfTransform", new LuaInterface.LuaCSFunction(PauseAllSoundsOfTransform)),
			new LuaMethod("PauseSoundGroupOfTransform", new LuaInterface.LuaCSFunction(PauseSoundGroupOfTransform)),
			new LuaMethod("UnpauseAllSoundsOfTransform", new LuaInterface.LuaCSFunction(UnpauseAllSoundsOfTransform)),
			new LuaMethod("UnpauseSoundGroupOfTransform", new LuaInterface.LuaCSFunction(UnpauseSoundGroupOfTransform)),
			new LuaMethod("FadeOutSoundGroupOfTransform", new LuaInterface.LuaCSFunction(FadeOutSoundGroupOfTransform)),
			new LuaMethod("StopAllOfSound", new LuaInterface.LuaCSFunction(StopAllOfSound)),
			new LuaMethod("FadeOutAllOfSound", new LuaInterface.LuaCSFunction(FadeOutAllOfSound)),
			new LuaMethod("TriggerParticleEmission", new LuaInterface.LuaCSFunction(TriggerParticleEmission)),
			new LuaMethod("CreateGroupVariationFromClip", new LuaInterface.LuaCSFunction(CreateGroupVariationFromClip)),
			new LuaMethod("ChangeVariationPitch", new LuaInterface.LuaCSFunction(ChangeVariationPitch)),
			new LuaMethod("ChangeVariationVolume", new LuaInterface.LuaCSFunction(ChangeVariationVolume)),
			new LuaMethod("ChangeVariationClipFromResources", new LuaInterface.LuaCSFunction(ChangeVariationClipFromResources)),
			new LuaMethod("ChangeVariationClip", new LuaInterface.LuaCSFunction(ChangeVariationClip)),
			new LuaMethod("GetVariationLength", new LuaInterface.LuaCSFunction(GetVariationLength)),
			new LuaMethod("RefillSoundGroupPool", new LuaInterface.LuaCSFunction(RefillSoundGroupPool)),
			new LuaMethod("SoundGroupExists", new LuaInterface.LuaCSFunction(SoundGroupExists)),
			new LuaMethod("PauseSoundGroup", new LuaInterface.LuaCSFunction(PauseSoundGroup)),
			new LuaMethod("UnpauseSoundGroup", new LuaInterface.LuaCSFunction(UnpauseSoundGroup)),
			new LuaMethod("FadeSoundGroupToVolume", new LuaInterface.LuaCSFunction(FadeSoundGroupToVolume)),
			new LuaMethod("RemoveSoundGroup", new LuaInterface.LuaCSFunction(RemoveSoundGroup)),
			new LuaMethod("CreateNewSoundGroup", new LuaInterface.LuaCSFunction(CreateNewSoundGroup)),
			new LuaMethod("GetGroupVolume", new LuaInterface.LuaCSFunction(GetGroupVolume)),
			new LuaMethod("SetGroupVolume", new LuaInterface.LuaCSFunction(SetGroupVolume)),
			new LuaMethod("MuteGroup", new LuaInterface.LuaCSFunction(MuteGroup)),
			new LuaMethod("UnmuteGroup", new LuaInterface.LuaCSFunction(UnmuteGroup)),
			new LuaMethod("SoloGroup", new LuaInterface.LuaCSFunction(SoloGroup)),
			new LuaMethod("UnsoloGroup", new LuaInterface.LuaCSFunction(UnsoloGroup)),
			new LuaMethod("GrabGroup", new LuaInterface.LuaCSFunction(GrabGroup)),
			new LuaMethod("GetGroupInfo", new LuaInterface.LuaCSFunction(GetGroupInfo)),
			new LuaMethod("PauseMixer", new LuaInterface.LuaCSFunction(PauseMixer)),
			new LuaMethod("UnpauseMixer", new LuaInterface.LuaCSFunction(UnpauseMixer)),
			new LuaMethod("StopMixer", new LuaInterface.LuaCSFunction(StopMixer)),
			new LuaMethod("StopEverything", new LuaInterface.LuaCSFunction(StopEverything)),
			new LuaMethod("PauseEverything", new LuaInterface.LuaCSFunction(PauseEverything)),
			new LuaMethod("UnpauseEverything", new LuaInterface.LuaCSFunction(UnpauseEverything)),
			new LuaMethod("MuteEverything", new LuaInterface.LuaCSFunction(MuteEverything)),
			new LuaMethod("UnmuteEverything", new LuaInterface.LuaCSFunction(UnmuteEverything)),
			new LuaMethod("ChangeBusPitch", new LuaInterface.LuaCSFunction(ChangeBusPitch)),
			new LuaMethod("MuteBus", new LuaInterface.LuaCSFunction(MuteBus)),
			new LuaMethod("UnmuteBus", new LuaInterface.LuaCSFunction(UnmuteBus)),
			new LuaMethod("SoloBus", new LuaInterface.LuaCSFunction(SoloBus)),
			new LuaMethod("UnsoloBus", new LuaInterface.LuaCSFunction(UnsoloBus)),
			new LuaMethod("PauseBus", new LuaInterface.LuaCSFunction(PauseBus)),
			new LuaMethod("StopBus", new LuaInterface.LuaCSFunction(StopBus)),
			new LuaMethod("UnpauseBus", new LuaInterface.LuaCSFunction(UnpauseBus)),
			new LuaMethod("CreateBus", new LuaInterface.LuaCSFunction(CreateBus)),
			new LuaMethod("DeleteBusByName", new LuaInterface.LuaCSFunction(DeleteBusByName)),
			new LuaMethod("DeleteBus", new LuaInterface.LuaCSFunction(DeleteBus)),
			new LuaMethod("GetBusVolume", new LuaInterface.LuaCSFunction(GetBusVolume)),
			new LuaMethod("FadeBusToVolume", new LuaInterface.LuaCSFunction(FadeBusToVolume)),
			new LuaMethod("SetBusVolumeByName", new LuaInterface.LuaCSFunction(SetBusVolumeByName)),
			new LuaMethod("GrabBusByName", new LuaInterface.LuaCSFunction(GrabBusByName)),
			new LuaMethod("AddSoundGroupToDuckList", new LuaInterface.LuaCSFunction(AddSoundGroupToDuckList)),
			new LuaMethod("RemoveSoundGroupFromDuckList", new LuaInterface.LuaCSFunction(RemoveSoundGroupFromDuckList)),
			new LuaMethod("GrabPlaylist", new LuaInterface.LuaCSFunction(GrabPlaylist)),
			new LuaMethod("ChangePlaylistPitch", new LuaInterface.LuaCSFunction(ChangePlaylistPitch)),
			new LuaMethod("MutePlaylist", new LuaInterface.LuaCSFunction(MutePlaylist)),
			new LuaMethod("MuteAllPlaylists", new LuaInterface.LuaCSFunction(MuteAllPlaylists)),
			new LuaMethod("UnmutePlaylist", new LuaInterface.LuaCSFunction(UnmutePlaylist)),
			new LuaMethod("UnmuteAllPlaylists", new LuaInterface.LuaCSFunction(UnmuteAllPlaylists)),
			new LuaMethod("ToggleMutePlaylist", new LuaInterface.LuaCSFunction(ToggleMutePlaylist)),
			new LuaMethod("ToggleMuteAllPlaylists", new LuaInterface.LuaCSFunction(ToggleMuteAllPlaylists)),
			new LuaMethod("PausePlaylist", new LuaInterface.LuaCSFunction(PausePlaylist)),
			new LuaMethod("PauseAllPlaylists", new LuaInterface.LuaCSFunction(PauseAllPlaylists)),
			new LuaMethod("ResumePlaylist", new LuaInterface.LuaCSFunction(ResumePlaylist)),
			new LuaMethod("ResumeAllPlaylists", new LuaInterface.LuaCSFunction(ResumeAllPlaylists)),
			new LuaMethod("StopPlaylist", new LuaInterface.LuaCSFunction(StopPlaylist)),
			new LuaMethod("StopAllPlaylists", new LuaInterface.LuaCSFunction(StopAllPlaylists)),
			new LuaMethod("TriggerNextPlaylistClip", new LuaInterface.LuaCSFunction(TriggerNextPlaylistClip)),
			new LuaMethod("TriggerNextClipAllPlaylists", new LuaInterface.LuaCSFunction(TriggerNextClipAllPlaylists)),
			new LuaMethod("TriggerRandomPlaylistClip", new LuaInterface.LuaCSFunction(TriggerRandomPlaylistClip)),
			new LuaMethod("TriggerRandomClipAllPlaylists", new LuaInterface.LuaCSFunction(TriggerRandomClipAllPlaylists)),
			new LuaMethod("QueuePlaylistClip", new LuaInterface.LuaCSFunction(QueuePlaylistClip)),
			new LuaMethod("TriggerPlaylistClip", new LuaInterface.LuaCSFunction(TriggerPlaylistClip)),
			new LuaMethod("ChangePlaylistByName", new LuaInterface.LuaCSFunction(ChangePlaylistByName)),
			new LuaMethod("FadePlaylistToVolume", new LuaInterface.LuaCSFunction(FadePlaylistToVolume)),
			new LuaMethod("FadeAllPlaylistsToVolume", new LuaInterface.LuaCSFunction(FadeAllPlaylistsToVolume)),
			new LuaMethod("CreatePlaylist", new LuaInterface.LuaCSFunction(CreatePlaylist)),
			new LuaMethod("DeletePlaylist", new LuaInterface.LuaCSFunction(DeletePlaylist)),
			new LuaMethod("AddSongToPlaylist", new LuaInterface.LuaCSFunction(AddSongToPlaylist)),
			new LuaMethod("AddCustomEventReceiver", new LuaInterface.LuaCSFunction(AddCustomEventReceiver)),
			new LuaMethod("RemoveCustomEventReceiver", new LuaInterface.LuaCSFunction(RemoveCustomEventReceiver)),
			new LuaMethod("ReceiversForEvent", new LuaInterface.LuaCSFunction(ReceiversForEvent)),
			new LuaMethod("CreateCustomEvent", new LuaInterface.LuaCSFunction(CreateCustomEvent)),
			new LuaMethod("DeleteCustomEvent", new LuaInterface.LuaCSFunction(DeleteCustomEvent)),
			new LuaMethod("FireCustomEvent", new LuaInterface.LuaCSFunction(FireCustomEvent)),
			new LuaMethod("CustomEventExists", new LuaInterface.LuaCSFunction(CustomEventExists)),
			new LuaMethod("UnloadAudioClips", new LuaInterface.LuaCSFunction(UnloadAudioClips)),
			new LuaMethod("LogWarning", new LuaInterface.LuaCSFunction(LogWarning)),
			new LuaMethod("LogError", new LuaInterface.LuaCSFunction(LogError)),
			new LuaMethod("LogNoPlaylist", new LuaInterface.LuaCSFunction(LogNoPlaylist)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateMasterAudio)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq)),
		};

		// Each field carries a getter and an optional setter, and a null setter leaves the field
		// without a write path in this binding. Lua keys are case-sensitive, so mixerMuted and
		// MixerMuted, groupBuses and GroupBuses, or ignoreTimeScale and IgnoreTimeScale are
		// separate entries. The lower-case ones read fields of the object at slot 1. Most
		// capitalized ones read static members, but EnableMusicDucking, DuckedVolumeMultiplier,
		// MasterCrossFadeTime and the four *Names entries still need an object.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("GIZMO_FILE_NAME", new LuaInterface.LuaCSFunction(get_GIZMO_FILE_NAME), null),
			new LuaField("HARD_CODED_BUS_OPTIONS", new LuaInterface.LuaCSFunction(get_HARD_CODED_BUS_OPTIONS), null),
			new LuaField("ALL_BUSES_NAME", new LuaInterface.LuaCSFunction(get_ALL_BUSES_NAME), null),
			new LuaField("NO_GROUP_NAME", new LuaInterface.LuaCSFunction(get_NO_GROUP_NAME), null),
			new LuaField("DYNAMIC_GROUP_NAME", new LuaInterface.LuaCSFunction(get_DYNAMIC_GROUP_NAME), null),
			new LuaField("NO_PLAYLIST_NAME", new LuaInterface.LuaCSFunction(get_NO_PLAYLIST_NAME), null),
			new LuaField("NO_VOICE_LIMIT_NAME", new LuaInterface.LuaCSFunction(get_NO_VOICE_LIMIT_NAME), null),
			new LuaField("ONLY_PLAYLIST_CONTROLLER_NAME", new LuaInterface.LuaCSFunction(get_ONLY_PLAYLIST_CONTROLLER_NAME), null),
			new LuaField("INNER_LOOP_CHECK_INTERVAL", new LuaInterface.LuaCSFunction(get_INNER_LOOP_CHECK_INTERVAL), null),
			new LuaField("endOfFrameDelay", new LuaInterface.LuaCSFunction(get_endOfFrameDelay), null),
			new LuaField("bulkLocationMode", new LuaInterface.LuaCSFunction(get_bulkLocationMode), new LuaInterface.LuaCSFunction(set_bulkLocationMode)),
			new LuaField("curDragGroupMode", new LuaInterface.LuaCSFunction(get_curDragGroupMode), new LuaInterface.LuaCSFunction(set_curDragGroupMode)),
			new LuaField("enableFastResponse", new LuaInterface.LuaCSFunction(get_enableFastResponse), new LuaInterface.LuaCSFunction(set_enableFastResponse)),
			new LuaField("mixerMuted", new LuaInterface.LuaCSFunction(get_mixerMuted), new LuaInterface.LuaCSFunction(set_mixerMuted)),
			new LuaField("playlistsMuted", new LuaInterface.LuaCSFunction(get_playlistsMuted), new LuaInterface.LuaCSFunction(set_playlistsMuted)),
			new LuaField("busFilter", new LuaInterface.LuaCSFunction(get_busFilter), new LuaInterface.LuaCSFunction(set_busFilter)),
			new LuaField("useTextGroupFilter", new LuaInterface.LuaCSFunction(get_useTextGroupFilter), new LuaInterface.LuaCSFunction(set_useTextGroupFilter)),
			new LuaField("textGroupFilter", new LuaInterface.LuaCSFunction(get_textGroupFilter), new LuaInterface.LuaCSFunction(set_textGroupFilter)),
			new LuaField("resourceClipsPauseDoNotUnload", new LuaInterface.LuaCSFunction(get_resourceClipsPauseDoNotUnload), new LuaInterface.LuaCSFunction(set_resourceClipsPauseDoNotUnload)),
			new LuaField("playlistControllerPrefab", new LuaInterface.LuaCSFunction(get_playlistControllerPrefab), new LuaInterface.LuaCSFunction(set_playlistControllerPrefab)),
			new LuaField("persistBetweenScenes", new LuaInterface.LuaCSFunction(get_persistBetweenScenes), new LuaInterface.LuaCSFunction(set_persistBetweenScenes)),
			new LuaField("areGroupsExpanded", new LuaInterface.LuaCSFunction(get_areGroupsExpanded), new LuaInterface.LuaCSFunction(set_areGroupsExpanded)),
			new LuaField("soundGroupTemplate", new LuaInterface.LuaCSFunction(get_soundGroupTemplate), new LuaInterface.LuaCSFunction(set_soundGroupTemplate)),
			new LuaField("soundGroupVariationTemplate", new LuaInterface.LuaCSFunction(get_soundGroupVariationTemplate), new LuaInterface.LuaCSFunction(set_soundGroupVariationTemplate)),
			new LuaField("groupBuses", new LuaInterface.LuaCSFunction(get_groupBuses), new LuaInterface.LuaCSFunction(set_groupBuses)),
			new LuaField("groupByBus", new LuaInterface.LuaCSFunction(get_groupByBus), new LuaInterface.LuaCSFunction(set_groupByBus)),
			new LuaField("showGizmos", new LuaInterface.LuaCSFunction(get_showGizmos), new LuaInterface.LuaCSFunction(set_showGizmos)),
			new LuaField("showAdvancedSettings", new LuaInterface.LuaCSFunction(get_showAdvancedSettings), new LuaInterface.LuaCSFunction(set_showAdvancedSettings)),
			new LuaField("playListExpanded", new LuaInterface.LuaCSFunction(get_playListExpanded), new LuaInterface.LuaCSFunction(set_playListExpanded)),
			new LuaField("playlistEditorExpanded", new LuaInterface.LuaCSFunction(get_playlistEditorExpanded), new LuaInterface.LuaCSFunction(set_playlistEditorExpanded)),
			new LuaField("musicPlaylists", new LuaInterface.LuaCSFunction(get_musicPlaylists), new LuaInterface.LuaCSFunction(set_musicPlaylists)),
			new LuaField("masterAudioVolume", new LuaInterface.LuaCSFunction(get_masterAudioVolume), new LuaInterface.LuaCSFunction(set_masterAudioVolume)),
			new LuaField("ignoreTimeScale", new LuaInterface.LuaCSFunction(get_ignoreTimeScale), new LuaInterface.LuaCSFunction(set_ignoreTimeScale)),
			new LuaField("prioritizeOnDistance", new LuaInterface.LuaCSFunction(get_prioritizeOnDistance), new LuaInterface.LuaCSFunction(set_prioritizeOnDistance)),
			new LuaField("rePrioritizeEverySecIndex", new LuaInterface.LuaCSFunction(get_rePrioritizeEverySecIndex), new LuaInterface.LuaCSFunction(set_rePrioritizeEverySecIndex)),
			new LuaField("useClipAgePriority", new LuaInterface.LuaCSFunction(get_useClipAgePriority), new LuaInterface.LuaCSFunction(set_useClipAgePriority)),
			new LuaField("LogSounds", new LuaInterface.LuaCSFunction(get_LogSounds), new LuaInterface.LuaCSFunction(set_LogSounds)),
			new LuaField("disableLogging", new LuaInterface.LuaCSFunction(get_disableLogging), new LuaInterface.LuaCSFunction(set_disableLogging)),
			new LuaField("showMusicDucking", new LuaInterface.LuaCSFunction(get_showMusicDucking), new LuaInterface.LuaCSFunction(set_showMusicDucking)),
			new LuaField("enableMusicDucking", new LuaInterface.LuaCSFunction(get_enableMusicDucking), new LuaInterface.LuaCSFunction(set_enableMusicDucking)),
			new LuaField("musicDuckingSounds", new LuaInterface.LuaCSFunction(get_musicDuckingSounds), new LuaInterface.LuaCSFunction(set_musicDuckingSounds)),
			new LuaField("defaultRiseVolStart", new LuaInterface.LuaCSFunction(get_defaultRiseVolStart), new LuaInterface.LuaCSFunction(set_defaultRiseVolStart)),
			new LuaField("duckedVolumeMultiplier", new LuaInterface.LuaCSFunction(get_duckedVolumeMultiplier), new LuaInterface.LuaCSFunction(set_duckedVolumeMultiplier)),
			new LuaField("crossFadeTime", new LuaInterface.LuaCSFunction(get_crossFadeTime), new LuaInterface.LuaCSFunction(set_crossFadeTime)),
			new LuaField("masterPlaylistVolume", new LuaInterface.LuaCSFunction(get_masterPlaylistVolume), new LuaInterface.LuaCSFunction(set_masterPlaylistVolume)),
			new LuaField("newEventName", new LuaInterface.LuaCSFunction(get_newEventName), new LuaInterface.LuaCSFunction(set_newEventName)),
			new LuaField("showCustomEvents", new LuaInterface.LuaCSFunction(get_showCustomEvents), new LuaInterface.LuaCSFunction(set_showCustomEvents)),
			new LuaField("customEvents", new LuaInterface.LuaCSFunction(get_customEvents), new LuaInterface.LuaCSFunction(set_customEvents)),
			new LuaField("duckingBySoundType", new LuaInterface.LuaCSFunction(get_duckingBySoundType), new LuaInterface.LuaCSFunction(set_duckingBySoundType)),
			new LuaField("GroupCommandsWithNoGroupSelector", new LuaInterface.LuaCSFunction(get_GroupCommandsWithNoGroupSelector), null),
			new LuaField("GroupCommandsWithNoAllGroupSelector", new LuaInterface.LuaCSFunction(get_GroupCommandsWithNoAllGroupSelector), null),
			new LuaField("PlaylistCommandsThatFailOnStart", new LuaInterface.LuaCSFunction(get_PlaylistCommandsThatFailOnStart), null),
			new LuaField("OnlyPlaylistController", new LuaInterface.LuaCSFunction(get_OnlyPlaylistController), null),
			new LuaField("PlaylistMasterVolume", new LuaInterface.LuaCSFunction(get_PlaylistMasterVolume), new LuaInterface.LuaCSFunction(set_PlaylistMasterVolume)),
			new LuaField("LogSoundsEnabled", new LuaInterface.LuaCSFunction(get_LogSoundsEnabled), new LuaInterface.LuaCSFunction(set_LogSoundsEnabled)),
			new LuaField("AudioListenerTransform", new LuaInterface.LuaCSFunction(get_AudioListenerTransform), null),
			new LuaField("MixerMuted", new LuaInterface.LuaCSFunction(get_MixerMuted), new LuaInterface.LuaCSFunction(set_MixerMuted)),
			new LuaField("PlaylistsMuted", new LuaInterface.LuaCSFunction(get_PlaylistsMuted), new LuaInterface.LuaCSFunction(set_PlaylistsMuted)),
			new LuaField("EnableMusicDucking", new LuaInterface.LuaCSFunction(get_EnableMusicDucking), new LuaInterface.LuaCSFunction(set_EnableMusicDucking)),
			new LuaField("DuckedVolumeMultiplier", new LuaInterface.LuaCSFunction(get_DuckedVolumeMultiplier), new LuaInterface.LuaCSFunction(set_DuckedVolumeMultiplier)),
			new LuaField("MasterCrossFadeTime", new LuaInterface.LuaCSFunction(get_MasterCrossFadeTime), null),
			new LuaField("MusicPlaylists", new LuaInterface.LuaCSFunction(get_MusicPlaylists), null),
			new LuaField("GroupBuses", new LuaInterface.LuaCSFunction(get_GroupBuses), null),
			new LuaField("RuntimeSoundGroupNames", new LuaInterface.LuaCSFunction(get_RuntimeSoundGroupNames), null),
			new LuaField("RuntimeBusNames", new LuaInterface.LuaCSFunction(get_RuntimeBusNames), null),
			new LuaField("Instance", new LuaInterface.LuaCSFunction(get_Instance), new LuaInterface.LuaCSFunction(set_Instance)),
			new LuaField("PreviewerInstance", new LuaInterface.LuaCSFunction(get_PreviewerInstance), null),
			new LuaField("SoundsReady", new LuaInterface.LuaCSFunction(get_SoundsReady), null),
			new LuaField("AppIsShuttingDown", new LuaInterface.LuaCSFunction(get_AppIsShuttingDown), new LuaInterface.LuaCSFunction(set_AppIsShuttingDown)),
			new LuaField("GroupNames", new LuaInterface.LuaCSFunction(get_GroupNames), null),
			new LuaField("BusNames", new LuaInterface.LuaCSFunction(get_BusNames), null),
			new LuaField("PlaylistNames", new LuaInterface.LuaCSFunction(get_PlaylistNames), null),
			new LuaField("CustomEventNames", new LuaInterface.LuaCSFunction(get_CustomEventNames), null),
			new LuaField("MasterVolumeLevel", new LuaInterface.LuaCSFunction(get_MasterVolumeLevel), new LuaInterface.LuaCSFunction(set_MasterVolumeLevel)),
			new LuaField("ListenerID", new LuaInterface.LuaCSFunction(get_ListenerID), new LuaInterface.LuaCSFunction(set_ListenerID)),
			new LuaField("IgnoreTimeScale", new LuaInterface.LuaCSFunction(get_IgnoreTimeScale), null),
			new LuaField("InnerLoopDelay", new LuaInterface.LuaCSFunction(get_InnerLoopDelay), null),
		};

		// Hands both arrays to LuaScriptMgr under the name MasterAudio, together with the
		// MasterAudio type and UnityEngine.MonoBehaviour as the declared base type. Scripts write
		// the string name, so changing it changes how every script has to refer to this table.
		LuaScriptMgr.RegisterLib(L, "MasterAudio", typeof(MasterAudio), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Bound to New. Whatever arguments it gets, it raises a Lua error with a fixed message, so a
	/// MasterAudio object cannot be constructed through this table. Lua can read an existing object
	/// through the Instance field instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMasterAudio(System.IntPtr L)
	{
		// In the Lua C API, luaL_error raises the error in the calling Lua code and does not
		// return normally. The return 0 after it only satisfies the C# signature.
		LuaInterface.LuaDLL.luaL_error(L, "MasterAudio class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Reads no argument slot and pushes the cached classType, then returns 1 so the Lua caller
	/// receives exactly that one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static getters like this one read no stack slot at all. They therefore give the same answer
	/// whether Lua reaches them through the MasterAudio table or through an instance. Each one
	/// pushes a single value and returns 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GIZMO_FILE_NAME(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.GIZMO_FILE_NAME);
		return 1;
	}

	/// <summary>
	/// Its LuaField entry has a null setter, so Lua has a read path for this value but no write
	/// path in this binding.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HARD_CODED_BUS_OPTIONS(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.HARD_CODED_BUS_OPTIONS);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALL_BUSES_NAME(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.ALL_BUSES_NAME);
		return 1;
	}

	/// <summary>
	/// Pushing the constant lets scripts refer to the value by name instead of copying its literal,
	/// so a change to the constant in MasterAudio reaches Lua without script edits.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NO_GROUP_NAME(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.NO_GROUP_NAME);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DYNAMIC_GROUP_NAME(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.DYNAMIC_GROUP_NAME);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NO_PLAYLIST_NAME(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.NO_PLAYLIST_NAME);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NO_VOICE_LIMIT_NAME(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.NO_VOICE_LIMIT_NAME);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ONLY_PLAYLIST_CONTROLLER_NAME(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.ONLY_PLAYLIST_CONTROLLER_NAME);
		return 1;
	}

	/// <summary>
	/// Pushed through the typed Push overload like the name constants above, so Lua gets a plain
	/// value rather than a wrapped object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_INNER_LOOP_CHECK_INTERVAL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.INNER_LOOP_CHECK_INTERVAL);
		return 1;
	}

	/// <summary>
	/// Unlike the constants above, this static member goes through PushObject rather than a typed
	/// Push overload. The collection fields and result objects elsewhere in this class are passed
	/// the same way.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_endOfFrameDelay(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MasterAudio.endOfFrameDelay);
		return 1;
	}

	/// <summary>
	/// Instance getters all share one shape. They fetch the value at slot 1, cast it to
	/// MasterAudio, and if that gives null they choose which error to raise before touching the
	/// field. The cast is a direct cast, not as, so a non-MasterAudio object at slot 1 throws
	/// InvalidCastException instead of reaching the null branch.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_bulkLocationMode(System.IntPtr L)
	{
		// Slot 1 holds the value being indexed. For ma.bulkLocationMode it is ma itself.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			// The type check only picks the message. A table at slot 1, such as the MasterAudio
			// class table asked for an instance field, is reported as an unknown member. Any other
			// value that did not resolve to a MasterAudio object is reported as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bulkLocationMode");
			else
				LuaDLL.luaL_error(L, "attempt to index bulkLocationMode on a nil value");
		}

		// The dereference of obj assumes the null branch above has already left through the Lua
		// error. The AudioLocation value is handed to whichever typed Push overload the compiler
		// selects for it.
		LuaScriptMgr.Push(L, obj.bulkLocationMode);
		return 1;
	}

	/// <summary>
	/// Same shape as get_bulkLocationMode. The value has type MasterAudio.DragGroupMode, the same
	/// type set_curDragGroupMode casts its input to.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_curDragGroupMode(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name curDragGroupMode");
			else
				LuaDLL.luaL_error(L, "attempt to index curDragGroupMode on a nil value");
		}

		LuaScriptMgr.Push(L, obj.curDragGroupMode);
		return 1;
	}

	/// <summary>
	/// Pairs with set_enableFastResponse, which reads its new value with GetBoolean. Both resolve
	/// the object at slot 1 identically, so they raise the same error messages for the same bad
	/// receiver.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_enableFastResponse(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name enableFastResponse");
			else
				LuaDLL.luaL_error(L, "attempt to index enableFastResponse on a nil value");
		}

		LuaScriptMgr.Push(L, obj.enableFastResponse);
		return 1;
	}

	/// <summary>
	/// Reads the lower-case instance field of the object at slot 1. MixerMuted, with a capital M,
	/// is a separate static entry that needs no object, and the two are not linked by anything in
	/// this binding.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mixerMuted(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mixerMuted");
			else
				LuaDLL.luaL_error(L, "attempt to index mixerMuted on a nil value");
		}

		LuaScriptMgr.Push(L, obj.mixerMuted);
		return 1;
	}

	/// <summary>
	/// Instance counterpart of the static PlaylistsMuted entry. A script indexing the class table
	/// with this lower-case name gets the unknown member error, not the static value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_playlistsMuted(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name playlistsMuted");
			else
				LuaDLL.luaL_error(L, "attempt to index playlistsMuted on a nil value");
		}

		LuaScriptMgr.Push(L, obj.playlistsMuted);
		return 1;
	}

	/// <summary>
	/// A string field. Its setter reads slot 3 with GetString, so reading and writing go through
	/// different conversion helpers.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_busFilter(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name busFilter");
			else
				LuaDLL.luaL_error(L, "attempt to index busFilter on a nil value");
		}

		LuaScriptMgr.Push(L, obj.busFilter);
		return 1;
	}

	/// <summary>
	/// Read together with textGroupFilter below. This binding exposes the flag and the filter text
	/// as two independent fields and enforces no relation between them.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_useTextGroupFilter(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name useTextGroupFilter");
			else
				LuaDLL.luaL_error(L, "attempt to index useTextGroupFilter on a nil value");
		}

		LuaScriptMgr.Push(L, obj.useTextGroupFilter);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_textGroupFilter(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textGroupFilter");
			else
				LuaDLL.luaL_error(L, "attempt to index textGroupFilter on a nil value");
		}

		LuaScriptMgr.Push(L, obj.textGroupFilter);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_resourceClipsPauseDoNotUnload(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name resourceClipsPauseDoNotUnload");
			else
				LuaDLL.luaL_error(L, "attempt to index resourceClipsPauseDoNotUnload on a nil value");
		}

		LuaScriptMgr.Push(L, obj.resourceClipsPauseDoNotUnload);
		return 1;
	}

	/// <summary>
	/// Pushed as a Transform reference. The matching setter accepts only what GetUnityObject
	/// returns for the Transform type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_playlistControllerPrefab(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name playlistControllerPrefab");
			else
				LuaDLL.luaL_error(L, "attempt to index playlistControllerPrefab on a nil value");
		}

		LuaScriptMgr.Push(L, obj.playlistControllerPrefab);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_persistBetweenScenes(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name persistBetweenScenes");
			else
				LuaDLL.luaL_error(L, "attempt to index persistBetweenScenes on a nil value");
		}

		LuaScriptMgr.Push(L, obj.persistBetweenScenes);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_areGroupsExpanded(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name areGroupsExpanded");
			else
				LuaDLL.luaL_error(L, "attempt to index areGroupsExpanded on a nil value");
		}

		LuaScriptMgr.Push(L, obj.areGroupsExpanded);
		return 1;
	}

	/// <summary>
	/// One of two template Transforms, the other being soundGroupVariationTemplate. Both are plain
	/// field reads, so whatever MasterAudio later does with them is not reached from here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_soundGroupTemplate(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name soundGroupTemplate");
			else
				LuaDLL.luaL_error(L, "attempt to index soundGroupTemplate on a nil value");
		}

		LuaScriptMgr.Push(L, obj.soundGroupTemplate);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_soundGroupVariationTemplate(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name soundGroupVariationTemplate");
			else
				LuaDLL.luaL_error(L, "attempt to index soundGroupVariationTemplate on a nil value");
		}

		LuaScriptMgr.Push(L, obj.soundGroupVariationTemplate);
		return 1;
	}

	/// <summary>
	/// A list-valued field pushed through PushObject, like musicPlaylists, musicDuckingSounds and
	/// customEvents. Its setter swaps in a whole List of GroupBus rather than editing single
	/// entries.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_groupBuses(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name groupBuses");
			else
				LuaDLL.luaL_error(L, "attempt to index groupBuses on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.groupBuses);
		return 1;
	}

	/// <summary>
	/// A boolean field read from the object at slot 1. The static GroupBuses entry is a different
	/// member and has nothing to do with this flag.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_groupByBus(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name groupByBus");
			else
				LuaDLL.luaL_error(L, "attempt to index groupByBus on a nil value");
		}

		LuaScriptMgr.Push(L, obj.groupByBus);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_showGizmos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name showGizmos");
			else
				LuaDLL.luaL_error(L, "attempt to index showGizmos on a nil value");
		}

		LuaScriptMgr.Push(L, obj.showGizmos);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_showAdvancedSettings(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name showAdvancedSettings");
			else
				LuaDLL.luaL_error(L, "attempt to index showAdvancedSettings on a nil value");
		}

		LuaScriptMgr.Push(L, obj.showAdvancedSettings);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_playListExpanded(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name playListExpanded");
			else
				LuaDLL.luaL_error(L, "attempt to index playListExpanded on a nil value");
		}

		LuaScriptMgr.Push(L, obj.playListExpanded);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_playlistEditorExpanded(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name playlistEditorExpanded");
			else
				LuaDLL.luaL_error(L, "attempt to index playlistEditorExpanded on a nil value");
		}

		LuaScriptMgr.Push(L, obj.playlistEditorExpanded);
		return 1;
	}

	/// <summary>
	/// Instance list of playlists. The capitalized MusicPlaylists entry reads a static member
	/// instead and has no setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_musicPlaylists(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name musicPlaylists");
			else
				LuaDLL.luaL_error(L, "attempt to index musicPlaylists on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.musicPlaylists);
		return 1;
	}

	/// <summary>
	/// Instance volume field. The static MasterVolumeLevel entry, which has both getter and setter,
	/// is a separate member, and this binding does not relate the two values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_masterAudioVolume(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name masterAudioVolume");
			else
				LuaDLL.luaL_error(L, "attempt to index masterAudioVolume on a nil value");
		}

		LuaScriptMgr.Push(L, obj.masterAudioVolume);
		return 1;
	}

	/// <summary>
	/// Instance flag. The capitalized IgnoreTimeScale entry reads a static member and is read-only
	/// here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ignoreTimeScale(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ignoreTimeScale");
			else
				LuaDLL.luaL_error(L, "attempt to index ignoreTimeScale on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ignoreTimeScale);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_prioritizeOnDistance(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name prioritizeOnDistance");
			else
				LuaDLL.luaL_error(L, "attempt to index prioritizeOnDistance on a nil value");
		}

		LuaScriptMgr.Push(L, obj.prioritizeOnDistance);
		return 1;
	}

	/// <summary>
	/// Stored as an int. Its setter truncates the incoming Lua number, so what Lua reads back can
	/// differ from what it wrote.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_rePrioritizeEverySecIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name rePrioritizeEverySecIndex");
			else
				LuaDLL.luaL_error(L, "attempt to index rePrioritizeEverySecIndex on a nil value");
		}

		LuaScriptMgr.Push(L, obj.rePrioritizeEverySecIndex);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_useClipAgePriority(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name useClipAgePriority");
			else
				LuaDLL.luaL_error(L, "attempt to index useClipAgePriority on a nil value");
		}

		LuaScriptMgr.Push(L, obj.useClipAgePriority);
		return 1;
	}

	/// <summary>
	/// Instance flag named LogSounds. The static LogSoundsEnabled entry is a different member with
	/// its own getter and setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LogSounds(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LogSounds");
			else
				LuaDLL.luaL_error(L, "attempt to index LogSounds on a nil value");
		}

		LuaScriptMgr.Push(L, obj.LogSounds);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_disableLogging(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name disableLogging");
			else
				LuaDLL.luaL_error(L, "attempt to index disableLogging on a nil value");
		}

		LuaScriptMgr.Push(L, obj.disableLogging);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_showMusicDucking(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name showMusicDucking");
			else
				LuaDLL.luaL_error(L, "attempt to index showMusicDucking on a nil value");
		}

		LuaScriptMgr.Push(L, obj.showMusicDucking);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_enableMusicDucking(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name enableMusicDucking");
			else
				LuaDLL.luaL_error(L, "attempt to index enableMusicDucking on a nil value");
		}

		LuaScriptMgr.Push(L, obj.enableMusicDucking);
		return 1;
	}

	/// <summary>
	/// Pushed through PushObject as a List of DuckGroupInfo. The setter replaces the list object as
	/// a whole.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_musicDuckingSounds(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name musicDuckingSounds");
			else
				LuaDLL.luaL_error(L, "attempt to index musicDuckingSounds on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.musicDuckingSounds);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_defaultRiseVolStart(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name defaultRiseVolStart");
			else
				LuaDLL.luaL_error(L, "attempt to index defaultRiseVolStart on a nil value");
		}

		LuaScriptMgr.Push(L, obj.defaultRiseVolStart);
		return 1;
	}

	/// <summary>
	/// Lower-case instance field. DuckedVolumeMultiplier with a capital D is also an instance
	/// entry, but it reaches a different member, so through this binding they can be read and set
	/// independently.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_duckedVolumeMultiplier(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name duckedVolumeMultiplier");
			else
				LuaDLL.luaL_error(L, "attempt to index duckedVolumeMultiplier on a nil value");
		}

		LuaScriptMgr.Push(L, obj.duckedVolumeMultiplier);
		return 1;
	}

	/// <summary>
	/// Instance field with a setter. MasterCrossFadeTime is a different instance member and has no
	/// setter in this binding.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_crossFadeTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name crossFadeTime");
			else
				LuaDLL.luaL_error(L, "attempt to index crossFadeTime on a nil value");
		}

		LuaScriptMgr.Push(L, obj.crossFadeTime);
		return 1;
	}

	/// <summary>
	/// Instance field. The static PlaylistMasterVolume entry is a separate member with its own
	/// setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_masterPlaylistVolume(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name masterPlaylistVolume");
			else
				LuaDLL.luaL_error(L, "attempt to index masterPlaylistVolume on a nil value");
		}

		LuaScriptMgr.Push(L, obj.masterPlaylistVolume);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_newEventName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name newEventName");
			else
				LuaDLL.luaL_error(L, "attempt to index newEventName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.newEventName);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_showCustomEvents(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name showCustomEvents");
			else
				LuaDLL.luaL_error(L, "attempt to index showCustomEvents on a nil value");
		}

		LuaScriptMgr.Push(L, obj.showCustomEvents);
		return 1;
	}

	/// <summary>
	/// A List of CustomEvent pushed through PushObject. set_customEvents replaces the whole list
	/// reference.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_customEvents(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name customEvents");
			else
				LuaDLL.luaL_error(L, "attempt to index customEvents on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.customEvents);
		return 1;
	}

	/// <summary>
	/// A Dictionary keyed by string with DuckGroupInfo values, passed through PushObject. The
	/// matching setter expects that exact dictionary type from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_duckingBySoundType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name duckingBySoundType");
			else
				LuaDLL.luaL_error(L, "attempt to index duckingBySoundType on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.duckingBySoundType);
		return 1;
	}

	/// <summary>
	/// Static collection with no setter. This and the following collection getters push through
	/// PushObject rather than a typed Push overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GroupCommandsWithNoGroupSelector(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MasterAudio.GroupCommandsWithNoGroupSelector);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GroupCommandsWithNoAllGroupSelector(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MasterAudio.GroupCommandsWithNoAllGroupSelector);
		return 1;
	}

	/// <summary>
	/// Read-only static collection pushed through PushObject. Like the other static getters, it
	/// ignores the stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PlaylistCommandsThatFailOnStart(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MasterAudio.PlaylistCommandsThatFailOnStart);
		return 1;
	}

	/// <summary>
	/// Static and read-only. Its value goes through the typed Push overload rather than PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnlyPlaylistController(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.OnlyPlaylistController);
		return 1;
	}

	/// <summary>
	/// Static getter that has a matching static setter, set_PlaylistMasterVolume. Neither one looks
	/// at slot 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PlaylistMasterVolume(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.PlaylistMasterVolume);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LogSoundsEnabled(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.LogSoundsEnabled);
		return 1;
	}

	/// <summary>
	/// Static and read-only from Lua. The Transform is pushed through the typed Push overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AudioListenerTransform(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.AudioListenerTransform);
		return 1;
	}

	/// <summary>
	/// Static, so it can be read through the class table without an object. The lower-case
	/// mixerMuted entry needs a MasterAudio object at slot 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MixerMuted(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.MixerMuted);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PlaylistsMuted(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.PlaylistsMuted);
		return 1;
	}

	/// <summary>
	/// Despite the capital E, this getter needs a MasterAudio object at slot 1 and raises the same
	/// errors as the lower-case instance getters when it does not get one.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnableMusicDucking(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnableMusicDucking");
			else
				LuaDLL.luaL_error(L, "attempt to index EnableMusicDucking on a nil value");
		}

		LuaScriptMgr.Push(L, obj.EnableMusicDucking);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DuckedVolumeMultiplier(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DuckedVolumeMultiplier");
			else
				LuaDLL.luaL_error(L, "attempt to index DuckedVolumeMultiplier on a nil value");
		}

		LuaScriptMgr.Push(L, obj.DuckedVolumeMultiplier);
		return 1;
	}

	/// <summary>
	/// An instance property with no registered setter. It still needs a MasterAudio object at slot
	/// 1, unlike the static read-only entries around it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MasterCrossFadeTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MasterCrossFadeTime");
			else
				LuaDLL.luaL_error(L, "attempt to index MasterCrossFadeTime on a nil value");
		}

		LuaScriptMgr.Push(L, obj.MasterCrossFadeTime);
		return 1;
	}

	/// <summary>
	/// Static counterpart of the musicPlaylists field, pushed through PushObject. No setter is
	/// registered for it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MusicPlaylists(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MasterAudio.MusicPlaylists);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GroupBuses(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MasterAudio.GroupBuses);
		return 1;
	}

	/// <summary>
	/// Static and read-only. This one and RuntimeBusNames need no object and push their collections
	/// through PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RuntimeSoundGroupNames(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MasterAudio.RuntimeSoundGroupNames);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RuntimeBusNames(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MasterAudio.RuntimeBusNames);
		return 1;
	}

	/// <summary>
	/// Pushes the static MasterAudio.Instance. This is the way for Lua to get an object, because
	/// New always raises an error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.Instance);
		return 1;
	}

	/// <summary>
	/// Static and read-only. It is pushed through the typed Push overload, just as Instance is.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PreviewerInstance(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.PreviewerInstance);
		return 1;
	}

	/// <summary>
	/// Static, read-only boolean. Scripts can poll it without holding an object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SoundsReady(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.SoundsReady);
		return 1;
	}

	/// <summary>
	/// Static flag with a setter. set_AppIsShuttingDown writes it directly from slot 3 without any
	/// object check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AppIsShuttingDown(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.AppIsShuttingDown);
		return 1;
	}

	/// <summary>
	/// An instance member even though it is capitalized. The object at slot 1 must resolve to
	/// MasterAudio, and the collection goes through PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GroupNames(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GroupNames");
			else
				LuaDLL.luaL_error(L, "attempt to index GroupNames on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.GroupNames);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BusNames(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BusNames");
			else
				LuaDLL.luaL_error(L, "attempt to index BusNames on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.BusNames);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PlaylistNames(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PlaylistNames");
			else
				LuaDLL.luaL_error(L, "attempt to index PlaylistNames on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.PlaylistNames);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CustomEventNames(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CustomEventNames");
			else
				LuaDLL.luaL_error(L, "attempt to index CustomEventNames on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.CustomEventNames);
		return 1;
	}

	/// <summary>
	/// Static volume value with a setter. It is independent in this binding from the instance
	/// masterAudioVolume field.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MasterVolumeLevel(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.MasterVolumeLevel);
		return 1;
	}

	/// <summary>
	/// Static value with a setter. set_ListenerID truncates the incoming number to an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ListenerID(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.ListenerID);
		return 1;
	}

	/// <summary>
	/// Static and read-only. To write the flag, Lua has to use the lower-case instance entry
	/// ignoreTimeScale, which reaches a different member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IgnoreTimeScale(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, MasterAudio.IgnoreTimeScale);
		return 1;
	}

	/// <summary>
	/// Static and read-only, passed through PushObject like endOfFrameDelay.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InnerLoopDelay(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MasterAudio.InnerLoopDelay);
		return 1;
	}

	/// <summary>
	/// Setters repeat the getter's receiver check on slot 1, then read the new value from slot 3.
	/// That matches the __newindex argument order of object, key, value. They return 0 because a
	/// Lua assignment yields no results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_bulkLocationMode(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bulkLocationMode");
			else
				LuaDLL.luaL_error(L, "attempt to index bulkLocationMode on a nil value");
		}

		// GetNetObject fetches slot 3 as an object and the cast unboxes it. An object of an
		// unrelated type makes this cast throw InvalidCastException.
		obj.bulkLocationMode = (MasterAudio.AudioLocation)LuaScriptMgr.GetNetObject(L, 3, typeof(MasterAudio.AudioLocation));
		return 0;
	}

	/// <summary>
	/// Same pattern as set_bulkLocationMode, with MasterAudio.DragGroupMode as the target type of
	/// the slot 3 conversion and cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_curDragGroupMode(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name curDragGroupMode");
			else
				LuaDLL.luaL_error(L, "attempt to index curDragGroupMode on a nil value");
		}

		obj.curDragGroupMode = (MasterAudio.DragGroupMode)LuaScriptMgr.GetNetObject(L, 3, typeof(MasterAudio.DragGroupMode));
		return 0;
	}

	/// <summary>
	/// The new value is taken from slot 3 with GetBoolean. Slot 2, which the setter never reads,
	/// would hold the key under the __newindex layout.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_enableFastResponse(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name enableFastResponse");
			else
				LuaDLL.luaL_error(L, "attempt to index enableFastResponse on a nil value");
		}

		obj.enableFastResponse = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mixerMuted(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mixerMuted");
			else
				LuaDLL.luaL_error(L, "attempt to index mixerMuted on a nil value");
		}

		obj.mixerMuted = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_playlistsMuted(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name playlistsMuted");
			else
				LuaDLL.luaL_error(L, "attempt to index playlistsMuted on a nil value");
		}

		obj.playlistsMuted = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Reads slot 3 with GetString. The method wrappers further down read their strings with
	/// GetLuaString, so any difference in how the two helpers treat non-string values applies here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_busFilter(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name busFilter");
			else
				LuaDLL.luaL_error(L, "attempt to index busFilter on a nil value");
		}

		obj.busFilter = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_useTextGroupFilter(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name useTextGroupFilter");
			else
				LuaDLL.luaL_error(L, "attempt to index useTextGroupFilter on a nil value");
		}

		obj.useTextGroupFilter = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_textGroupFilter(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textGroupFilter");
			else
				LuaDLL.luaL_error(L, "attempt to index textGroupFilter on a nil value");
		}

		obj.textGroupFilter = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_resourceClipsPauseDoNotUnload(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name resourceClipsPauseDoNotUnload");
			else
				LuaDLL.luaL_error(L, "attempt to index resourceClipsPauseDoNotUnload on a nil value");
		}

		obj.resourceClipsPauseDoNotUnload = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// GetUnityObject is asked for a Transform and the result is cast to Transform. The field is
	/// replaced with whatever reference that yields.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_playlistControllerPrefab(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name playlistControllerPrefab");
			else
				LuaDLL.luaL_error(L, "attempt to index playlistControllerPrefab on a nil value");
		}

		obj.playlistControllerPrefab = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_persistBetweenScenes(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name persistBetweenScenes");
			else
				LuaDLL.luaL_error(L, "attempt to index persistBetweenScenes on a nil value");
		}

		obj.persistBetweenScenes = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_areGroupsExpanded(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name areGroupsExpanded");
			else
				LuaDLL.luaL_error(L, "attempt to index areGroupsExpanded on a nil value");
		}

		obj.areGroupsExpanded = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_soundGroupTemplate(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name soundGroupTemplate");
			else
				LuaDLL.luaL_error(L, "attempt to index soundGroupTemplate on a nil value");
		}

		obj.soundGroupTemplate = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_soundGroupVariationTemplate(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name soundGroupVariationTemplate");
			else
				LuaDLL.luaL_error(L, "attempt to index soundGroupVariationTemplate on a nil value");
		}

		obj.soundGroupVariationTemplate = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	/// <summary>
	/// Assigns a whole List of GroupBus from slot 3 in one step. The list Lua passes has to be a
	/// real C# List of that element type, because the cast accepts nothing else.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_groupBuses(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name groupBuses");
			else
				LuaDLL.luaL_error(L, "attempt to index groupBuses on a nil value");
		}

		obj.groupBuses = (System.Collections.Generic.List<GroupBus>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<GroupBus>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_groupByBus(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name groupByBus");
			else
				LuaDLL.luaL_error(L, "attempt to index groupByBus on a nil value");
		}

		obj.groupByBus = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_showGizmos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name showGizmos");
			else
				LuaDLL.luaL_error(L, "attempt to index showGizmos on a nil value");
		}

		obj.showGizmos = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_showAdvancedSettings(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name showAdvancedSettings");
			else
				LuaDLL.luaL_error(L, "attempt to index showAdvancedSettings on a nil value");
		}

		obj.showAdvancedSettings = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_playListExpanded(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name playListExpanded");
			else
				LuaDLL.luaL_error(L, "attempt to index playListExpanded on a nil value");
		}

		obj.playListExpanded = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_playlistEditorExpanded(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name playlistEditorExpanded");
			else
				LuaDLL.luaL_error(L, "attempt to index playlistEditorExpanded on a nil value");
		}

		obj.playlistEditorExpanded = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_musicPlaylists(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name musicPlaylists");
			else
				LuaDLL.luaL_error(L, "attempt to index musicPlaylists on a nil value");
		}

		obj.musicPlaylists = (System.Collections.Generic.List<MasterAudio.Playlist>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<MasterAudio.Playlist>));
		return 0;
	}

	/// <summary>
	/// The Lua number arrives as a double and is narrowed to float. For example, 0.3 becomes the
	/// nearest float, about 0.30000001, so reading it back may not match the written value exactly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_masterAudioVolume(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name masterAudioVolume");
			else
				LuaDLL.luaL_error(L, "attempt to index masterAudioVolume on a nil value");
		}

		obj.masterAudioVolume = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ignoreTimeScale(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ignoreTimeScale");
			else
				LuaDLL.luaL_error(L, "attempt to index ignoreTimeScale on a nil value");
		}

		obj.ignoreTimeScale = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_prioritizeOnDistance(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name prioritizeOnDistance");
			else
				LuaDLL.luaL_error(L, "attempt to index prioritizeOnDistance on a nil value");
		}

		obj.prioritizeOnDistance = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// The cast to int truncates toward zero. Writing 2.7 stores 2, and writing -0.5 stores 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_rePrioritizeEverySecIndex(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name rePrioritizeEverySecIndex");
			else
				LuaDLL.luaL_error(L, "attempt to index rePrioritizeEverySecIndex on a nil value");
		}

		obj.rePrioritizeEverySecIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_useClipAgePriority(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name useClipAgePriority");
			else
				LuaDLL.luaL_error(L, "attempt to index useClipAgePriority on a nil value");
		}

		obj.useClipAgePriority = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LogSounds(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LogSounds");
			else
				LuaDLL.luaL_error(L, "attempt to index LogSounds on a nil value");
		}

		obj.LogSounds = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_disableLogging(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name disableLogging");
			else
				LuaDLL.luaL_error(L, "attempt to index disableLogging on a nil value");
		}

		obj.disableLogging = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_showMusicDucking(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name showMusicDucking");
			else
				LuaDLL.luaL_error(L, "attempt to index showMusicDucking on a nil value");
		}

		obj.showMusicDucking = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_enableMusicDucking(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name enableMusicDucking");
			else
				LuaDLL.luaL_error(L, "attempt to index enableMusicDucking on a nil value");
		}

		obj.enableMusicDucking = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces the ducking list with the List of DuckGroupInfo found at slot 3. Nothing here
	/// merges it with the old list.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_musicDuckingSounds(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name musicDuckingSounds");
			else
				LuaDLL.luaL_error(L, "attempt to index musicDuckingSounds on a nil value");
		}

		obj.musicDuckingSounds = (System.Collections.Generic.List<DuckGroupInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<DuckGroupInfo>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_defaultRiseVolStart(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name defaultRiseVolStart");
			else
				LuaDLL.luaL_error(L, "attempt to index defaultRiseVolStart on a nil value");
		}

		obj.defaultRiseVolStart = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Narrows the Lua number to float before storing it in the lower-case field.
	/// DuckedVolumeMultiplier has its own setter, set_DuckedVolumeMultiplier.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_duckedVolumeMultiplier(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name duckedVolumeMultiplier");
			else
				LuaDLL.luaL_error(L, "attempt to index duckedVolumeMultiplier on a nil value");
		}

		obj.duckedVolumeMultiplier = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_crossFadeTime(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name crossFadeTime");
			else
				LuaDLL.luaL_error(L, "attempt to index crossFadeTime on a nil value");
		}

		obj.crossFadeTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_masterPlaylistVolume(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name masterPlaylistVolume");
			else
				LuaDLL.luaL_error(L, "attempt to index masterPlaylistVolume on a nil value");
		}

		obj.masterPlaylistVolume = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_newEventName(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name newEventName");
			else
				LuaDLL.luaL_error(L, "attempt to index newEventName on a nil value");
		}

		obj.newEventName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_showCustomEvents(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name showCustomEvents");
			else
				LuaDLL.luaL_error(L, "attempt to index showCustomEvents on a nil value");
		}

		obj.showCustomEvents = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Swaps in a whole List of CustomEvent. Lua has to supply an object of exactly that list type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_customEvents(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name customEvents");
			else
				LuaDLL.luaL_error(L, "attempt to index customEvents on a nil value");
		}

		obj.customEvents = (System.Collections.Generic.List<CustomEvent>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CustomEvent>));
		return 0;
	}

	/// <summary>
	/// Casts slot 3 to a Dictionary with string keys and DuckGroupInfo values and replaces the
	/// field. A Lua table is not a C# Dictionary, so a plain table will not satisfy the cast unless
	/// GetNetObject converts it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_duckingBySoundType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name duckingBySoundType");
			else
				LuaDLL.luaL_error(L, "attempt to index duckingBySoundType on a nil value");
		}

		obj.duckingBySoundType = (System.Collections.Generic.Dictionary<string, DuckGroupInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string, DuckGroupInfo>));
		return 0;
	}

	/// <summary>
	/// Static setters skip the receiver check entirely. Whatever sits at slot 1, including the
	/// class table, the value still comes from slot 3 and is narrowed to float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_PlaylistMasterVolume(System.IntPtr L)
	{
		MasterAudio.PlaylistMasterVolume = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes the static flag straight from GetBoolean on slot 3, with no object needed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LogSoundsEnabled(System.IntPtr L)
	{
		MasterAudio.LogSoundsEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Sets the static MixerMuted member. The instance field mixerMuted is reached only through
	/// set_mixerMuted.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MixerMuted(System.IntPtr L)
	{
		MasterAudio.MixerMuted = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_PlaylistsMuted(System.IntPtr L)
	{
		MasterAudio.PlaylistsMuted = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Needs a MasterAudio object at slot 1, like the lower-case setters, even though the name is
	/// capitalized.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EnableMusicDucking(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnableMusicDucking");
			else
				LuaDLL.luaL_error(L, "attempt to index EnableMusicDucking on a nil value");
		}

		obj.EnableMusicDucking = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_DuckedVolumeMultiplier(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MasterAudio obj = (MasterAudio)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DuckedVolumeMultiplier");
			else
				LuaDLL.luaL_error(L, "attempt to index DuckedVolumeMultiplier on a nil value");
		}

		obj.DuckedVolumeMultiplier = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces the static Instance with the MasterAudio object GetUnityObject returns for slot 3.
	/// Lua reads of Instance afterwards return that object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Instance(System.IntPtr L)
	{
		MasterAudio.Instance = (MasterAudio)LuaScriptMgr.GetUnityObject(L, 3, typeof(MasterAudio));
		return 0;
	}

	/// <summary>
	/// Static flag written directly from slot 3. Which MasterAudio code consults it is outside this
	/// binding.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AppIsShuttingDown(System.IntPtr L)
	{
		MasterAudio.AppIsShuttingDown = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Narrows the Lua number to float and writes the static member, with no receiver check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MasterVolumeLevel(System.IntPtr L)
	{
		MasterAudio.MasterVolumeLevel = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Truncates toward zero before storing. For example, 3.9 becomes 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ListenerID(System.IntPtr L)
	{
		MasterAudio.ListenerID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Slots map in order to MasterAudio.PlaySoundAndForget: 1 string, 2 number, 3 optional number,
	/// 4 number, 5 string. It pushes nothing and returns 0, so Lua gets no result from this call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySoundAndForget(System.IntPtr L)
	{
		// Compares the Lua argument count against 5 before any slot is read, so a call with too
		// few or too many arguments stops before conversion.
		LuaScriptMgr.CheckArgsCount(L, 5);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		// If GetNetObject yields null, the cast gives a float? with no value, which the called
		// method can tell apart from an explicit 0.
		float? arg2 = (float?)LuaScriptMgr.GetNetObject(L, 3, typeof(float?));
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		MasterAudio.PlaySoundAndForget(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}

	/// <summary>
	/// Seven slots: the same five as PlaySoundAndForget plus two booleans at 6 and 7. The
	/// PlaySoundResult is pushed with PushObject and returned as the single result. For example,
	/// PlaySound("x", 1, nil, 0, nil, false, false) passes arg2 with no value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float? arg2 = (float?)LuaScriptMgr.GetNetObject(L, 3, typeof(float?));
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		bool arg5 = LuaScriptMgr.GetBoolean(L, 6);
		bool arg6 = LuaScriptMgr.GetBoolean(L, 7);
		PlaySoundResult o = MasterAudio.PlaySound(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is read with GetVector3, so Lua passes a vector value there, and the nullable number
	/// moves to slot 4. Nothing is returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound3DAtVector3AndForget(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float? arg3 = (float?)LuaScriptMgr.GetNetObject(L, 4, typeof(float?));
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		MasterAudio.PlaySound3DAtVector3AndForget(arg0,arg1,arg2,arg3,arg4,arg5);
		return 0;
	}

	/// <summary>
	/// Takes the same six slots as the AndForget variant but pushes the PlaySoundResult. Unlike
	/// PlaySound, it has no trailing booleans.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound3DAtVector3(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float? arg3 = (float?)LuaScriptMgr.GetNetObject(L, 4, typeof(float?));
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		PlaySoundResult o = MasterAudio.PlaySound3DAtVector3(arg0,arg1,arg2,arg3,arg4,arg5);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is converted with GetUnityObject to a Transform. Otherwise the slots match
	/// PlaySound3DAtVector3AndForget.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound3DAtTransformAndForget(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float? arg3 = (float?)LuaScriptMgr.GetNetObject(L, 4, typeof(float?));
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		MasterAudio.PlaySound3DAtTransformAndForget(arg0,arg1,arg2,arg3,arg4,arg5);
		return 0;
	}

	/// <summary>
	/// Eight slots: the six of the AndForget form plus booleans at 7 and 8. It returns one
	/// PlaySoundResult through PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound3DAtTransform(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 8);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float? arg3 = (float?)LuaScriptMgr.GetNetObject(L, 4, typeof(float?));
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		bool arg6 = LuaScriptMgr.GetBoolean(L, 7);
		bool arg7 = LuaScriptMgr.GetBoolean(L, 8);
		PlaySoundResult o = MasterAudio.PlaySound3DAtTransform(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Slot layout is identical to PlaySound3DAtTransformAndForget; only the MasterAudio method
	/// called differs.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound3DFollowTransformAndForget(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float? arg3 = (float?)LuaScriptMgr.GetNetObject(L, 4, typeof(float?));
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		MasterAudio.PlaySound3DFollowTransformAndForget(arg0,arg1,arg2,arg3,arg4,arg5);
		return 0;
	}

	/// <summary>
	/// Eight-slot form with two trailing booleans, mirroring PlaySound3DAtTransform. It pushes the
	/// PlaySoundResult.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound3DFollowTransform(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 8);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float? arg3 = (float?)LuaScriptMgr.GetNetObject(L, 4, typeof(float?));
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		bool arg6 = LuaScriptMgr.GetBoolean(L, 7);
		bool arg7 = LuaScriptMgr.GetBoolean(L, 8);
		PlaySoundResult o = MasterAudio.PlaySound3DFollowTransform(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// A boolean sits at slot 3, so every later argument moves one slot to the right compared with
	/// the other 3D wrappers. The nullable number is at slot 5 here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound3DAndForget(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float? arg4 = (float?)LuaScriptMgr.GetNetObject(L, 5, typeof(float?));
		float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
		string arg6 = LuaScriptMgr.GetLuaString(L, 7);
		MasterAudio.PlaySound3DAndForget(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
		return 0;
	}

	/// <summary>
	/// Forwards the same five arguments as PlaySoundAndForget and pushes the returned IEnumerator.
	/// This wrapper does not iterate it, so anything the sequence does happens only when Lua or
	/// other code steps through it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySoundAndWaitUntilFinished(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float? arg2 = (float?)LuaScriptMgr.GetNetObject(L, 3, typeof(float?));
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		System.Collections.IEnumerator o = MasterAudio.PlaySoundAndWaitUntilFinished(arg0,arg1,arg2,arg3,arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Six slots with the Transform at slot 2. The resulting IEnumerator is pushed, not run.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound3DAtTransformAndWaitUntilFinished(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float? arg3 = (float?)LuaScriptMgr.GetNetObject(L, 4, typeof(float?));
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		System.Collections.IEnumerator o = MasterAudio.PlaySound3DAtTransformAndWaitUntilFinished(arg0,arg1,arg2,arg3,arg4,arg5);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same slots and result handling as PlaySound3DAtTransformAndWaitUntilFinished, forwarding to
	/// the follow-transform variant.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound3DFollowTransformAndWaitUntilFinished(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float? arg3 = (float?)LuaScriptMgr.GetNetObject(L, 4, typeof(float?));
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		string arg5 = LuaScriptMgr.GetLuaString(L, 6);
		System.Collections.IEnumerator o = MasterAudio.PlaySound3DFollowTransformAndWaitUntilFinished(arg0,arg1,arg2,arg3,arg4,arg5);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 1 is the group name and slot 2 an AudioSource fetched with GetUnityObject. Nothing is
	/// returned to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DuckSoundGroup(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.AudioSource arg1 = (UnityEngine.AudioSource)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AudioSource));
		MasterAudio.DuckSoundGroup(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Takes only a Transform at slot 1. The transform-based stop, pause and unpause wrappers that
	/// follow use the same Transform conversion.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopAllSoundsOfTransform(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		MasterAudio.StopAllSoundsOfTransform(arg0);
		return 0;
	}

	/// <summary>
	/// Transform first, then the group name string. This is the reverse of the name-first order
	/// that most other wrappers use.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopSoundGroupOfTransform(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		MasterAudio.StopSoundGroupOfTransform(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PauseAllSoundsOfTransform(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		MasterAudio.PauseAllSoundsOfTransform(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PauseSoundGroupOfTransform(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		MasterAudio.PauseSoundGroupOfTransform(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnpauseAllSoundsOfTransform(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		MasterAudio.UnpauseAllSoundsOfTransform(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnpauseSoundGroupOfTransform(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		MasterAudio.UnpauseSoundGroupOfTransform(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Three slots: Transform, group name, then a number narrowed to float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FadeOutSoundGroupOfTransform(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		MasterAudio.FadeOutSoundGroupOfTransform(arg0,arg1,arg2);
		return 0;
	}

	/// <summary>
	/// One string argument, forwarded as is, and nothing pushed back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopAllOfSound(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.StopAllOfSound(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FadeOutAllOfSound(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		MasterAudio.FadeOutAllOfSound(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Slot 2 is truncated to an int, so 4.8 passes 4.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TriggerParticleEmission(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		MasterAudio.TriggerParticleEmission(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Five slots: group name, an AudioClip from GetUnityObject, a string, and two numbers narrowed
	/// to float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateGroupVariationFromClip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.AudioClip arg1 = (UnityEngine.AudioClip)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AudioClip));
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		MasterAudio.CreateGroupVariationFromClip(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}

	/// <summary>
	/// Slots are group name, a boolean, a string, then a number. ChangeVariationVolume below uses
	/// the identical layout.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ChangeVariationPitch(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		MasterAudio.ChangeVariationPitch(arg0,arg1,arg2,arg3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ChangeVariationVolume(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		MasterAudio.ChangeVariationVolume(arg0,arg1,arg2,arg3);
		return 0;
	}

	/// <summary>
	/// All three text arguments are strings. The boolean at slot 2 keeps the same position as in
	/// the other ChangeVariation wrappers.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ChangeVariationClipFromResources(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		MasterAudio.ChangeVariationClipFromResources(arg0,arg1,arg2,arg3);
		return 0;
	}

	/// <summary>
	/// Same as ChangeVariationClipFromResources except that slot 4 is an AudioClip object rather
	/// than a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ChangeVariationClip(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.AudioClip arg3 = (UnityEngine.AudioClip)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.AudioClip));
		MasterAudio.ChangeVariationClip(arg0,arg1,arg2,arg3);
		return 0;
	}

	/// <summary>
	/// Two strings in, and the float result is pushed as one Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetVariationLength(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		float o = MasterAudio.GetVariationLength(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RefillSoundGroupPool(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.RefillSoundGroupPool(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the boolean result with the typed Push overload and returns 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SoundGroupExists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = MasterAudio.SoundGroupExists(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PauseSoundGroup(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.PauseSoundGroup(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnpauseSoundGroup(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.UnpauseSoundGroup(arg0);
		return 0;
	}

	/// <summary>
	/// Slot 4 is the completion callback and may be either a Lua function or a C# System.Action.
	/// The type check chooses how to turn it into the Action passed on.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FadeSoundGroupToVolume(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		System.Action arg3 = null;
		// lua_type reads only the type tag of slot 4, so the test does not convert or remove the
		// value.
		LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

		if(funcType4 != LuaTypes.LUA_TFUNCTION)
		{
			 // Any non-function value, including nil, goes through GetNetObject. If that gives
			 // null, MasterAudio receives a null Action.
			 arg3 = (System.Action)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action));
		}
		else
		{
			// The LuaFunction wrapper is captured by the lambda below, so it stays referenced for
			// as long as the Action is held.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			// The lambda calls the Lua function with no arguments and discards its results. A Lua
			// callback that expects parameters sees them as nil.
			arg3 = () => {
				func.Call();
			};
		}

		MasterAudio.FadeSoundGroupToVolume(arg0,arg1,arg2,arg3);
		return 0;
	}

	/// <summary>
	/// Takes the group's Transform rather than its name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveSoundGroup(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Transform));
		MasterAudio.RemoveSoundGroup(arg0);
		return 0;
	}

	/// <summary>
	/// Slot 1 must resolve to a DynamicSoundGroup through GetUnityObject. The created Transform is
	/// pushed back to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateNewSoundGroup(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DynamicSoundGroup arg0 = (DynamicSoundGroup)LuaScriptMgr.GetUnityObject(L, 1, typeof(DynamicSoundGroup));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform o = MasterAudio.CreateNewSoundGroup(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// GetGroupVolume returns a float pushed as one number. SetGroupVolume below takes the name and
	/// a number narrowed to float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetGroupVolume(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float o = MasterAudio.GetGroupVolume(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetGroupVolume(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		MasterAudio.SetGroupVolume(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int MuteGroup(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.MuteGroup(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnmuteGroup(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.UnmuteGroup(arg0);
		return 0;
	}

	/// <summary>
	/// One string argument. SoloGroup and UnsoloGroup follow the same single-name shape as
	/// MuteGroup.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SoloGroup(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.SoloGroup(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnsoloGroup(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.UnsoloGroup(arg0);
		return 0;
	}

	/// <summary>
	/// Slot 2 is a boolean passed through unchanged. The returned MasterAudioGroup goes through the
	/// typed Push overload rather than PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GrabGroup(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		MasterAudioGroup o = MasterAudio.GrabGroup(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The AudioGroupInfo result is pushed with PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetGroupInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.AudioGroupInfo o = MasterAudio.GetGroupInfo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Zero-argument wrappers like this one check for an empty argument list and call straight
	/// through.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PauseMixer(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.PauseMixer();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnpauseMixer(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.UnpauseMixer();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopMixer(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.StopMixer();
		return 0;
	}

	/// <summary>
	/// Same zero-argument shape as PauseMixer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopEverything(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.StopEverything();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PauseEverything(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.PauseEverything();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnpauseEverything(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.UnpauseEverything();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int MuteEverything(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.MuteEverything();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnmuteEverything(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.UnmuteEverything();
		return 0;
	}

	/// <summary>
	/// Bus name at slot 1, pitch narrowed to float at slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ChangeBusPitch(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		MasterAudio.ChangeBusPitch(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int MuteBus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.MuteBus(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnmuteBus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.UnmuteBus(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SoloBus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.SoloBus(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnsoloBus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.UnsoloBus(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PauseBus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.PauseBus(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopBus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.StopBus(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnpauseBus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.UnpauseBus(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the boolean returned by MasterAudio.CreateBus.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateBus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = MasterAudio.CreateBus(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Deletes by name. DeleteBus below takes a number instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DeleteBusByName(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.DeleteBusByName(arg0);
		return 0;
	}

	/// <summary>
	/// The number at slot 1 is truncated to an int before being passed on. For example, 1.9 passes
	/// 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DeleteBus(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		MasterAudio.DeleteBus(arg0);
		return 0;
	}

	/// <summary>
	/// Takes a MasterAudioGroup object at slot 1, not a bus name, so Lua needs a group, for example
	/// one from GrabGroup.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetBusVolume(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MasterAudioGroup arg0 = (MasterAudioGroup)LuaScriptMgr.GetUnityObject(L, 1, typeof(MasterAudioGroup));
		float o = MasterAudio.GetBusVolume(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Handles the callback at slot 4 exactly as FadeSoundGroupToVolume does: a Lua function is
	/// wrapped in a closure, and anything else is fetched as a System.Action.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FadeBusToVolume(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		System.Action arg3 = null;
		LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

		if(funcType4 != LuaTypes.LUA_TFUNCTION)
		{
			 arg3 = (System.Action)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg3 = () => {
				func.Call();
			};
		}

		MasterAudio.FadeBusToVolume(arg0,arg1,arg2,arg3);
		return 0;
	}

	/// <summary>
	/// Bus name and a number narrowed to float. Nothing is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetBusVolumeByName(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		MasterAudio.SetBusVolumeByName(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// The GroupBus result goes through PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GrabBusByName(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		GroupBus o = MasterAudio.GrabBusByName(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Group name plus a number narrowed to float. RemoveSoundGroupFromDuckList below needs only
	/// the name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddSoundGroupToDuckList(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		MasterAudio.AddSoundGroupToDuckList(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveSoundGroupFromDuckList(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.RemoveSoundGroupFromDuckList(arg0);
		return 0;
	}

	/// <summary>
	/// The boolean at slot 2 is forwarded as is, and the Playlist result goes through PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GrabPlaylist(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		MasterAudio.Playlist o = MasterAudio.GrabPlaylist(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ChangePlaylistPitch(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		MasterAudio.ChangePlaylistPitch(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// The overload is picked by argument count rather than argument types: 0 arguments calls the
	/// parameterless MutePlaylist, and 1 passes slot 1 as a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int MutePlaylist(System.IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which at entry is the number of
		// arguments.
		int count = LuaDLL.lua_gettop(L);

		if(count == 0)
		{
			MasterAudio.MutePlaylist();
			return 0;
		}
		else if(count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			MasterAudio.MutePlaylist(arg0);
			return 0;
		}
		else
		{
			// Two or more arguments have no matching overload and raise a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: MasterAudio.MutePlaylist");
		}

		// Reached only if the error call above returns. It reports zero results.
		return 0;
	}

	/// <summary>
	/// The all-playlists form takes no arguments and checks for that.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int MuteAllPlaylists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.MuteAllPlaylists();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnmutePlaylist(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if(count == 0)
		{
			MasterAudio.UnmutePlaylist();
			return 0;
		}
		else if(count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			MasterAudio.UnmutePlaylist(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MasterAudio.UnmutePlaylist");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnmuteAllPlaylists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.UnmuteAllPlaylists();
		return 0;
	}

	/// <summary>
	/// Same 0-or-1 argument dispatch as MutePlaylist, forwarding to ToggleMutePlaylist.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToggleMutePlaylist(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if(count == 0)
		{
			MasterAudio.ToggleMutePlaylist();
			return 0;
		}
		else if(count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			MasterAudio.ToggleMutePlaylist(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MasterAudio.ToggleMutePlaylist");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToggleMuteAllPlaylists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.ToggleMuteAllPlaylists();
		return 0;
	}

	/// <summary>
	/// 0 arguments calls PausePlaylist(), 1 calls PausePlaylist with slot 1 as a string, and more
	/// raises an error. ResumePlaylist and StopPlaylist below follow the same shape.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PausePlaylist(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if(count == 0)
		{
			MasterAudio.PausePlaylist();
			return 0;
		}
		else if(count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			MasterAudio.PausePlaylist(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MasterAudio.PausePlaylist");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PauseAllPlaylists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.PauseAllPlaylists();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ResumePlaylist(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if(count == 0)
		{
			MasterAudio.ResumePlaylist();
			return 0;
		}
		else if(count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			MasterAudio.ResumePlaylist(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MasterAudio.ResumePlaylist");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ResumeAllPlaylists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.ResumeAllPlaylists();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopPlaylist(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if(count == 0)
		{
			MasterAudio.StopPlaylist();
			return 0;
		}
		else if(count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			MasterAudio.StopPlaylist(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MasterAudio.StopPlaylist");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopAllPlaylists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.StopAllPlaylists();
		return 0;
	}

	/// <summary>
	/// Same dispatch pattern. With one argument, slot 1 is read as a string and passed to
	/// TriggerNextPlaylistClip.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TriggerNextPlaylistClip(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if(count == 0)
		{
			MasterAudio.TriggerNextPlaylistClip();
			return 0;
		}
		else if(count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			MasterAudio.TriggerNextPlaylistClip(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MasterAudio.TriggerNextPlaylistClip");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TriggerNextClipAllPlaylists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.TriggerNextClipAllPlaylists();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TriggerRandomPlaylistClip(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if(count == 0)
		{
			MasterAudio.TriggerRandomPlaylistClip();
			return 0;
		}
		else if(count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			MasterAudio.TriggerRandomPlaylistClip(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MasterAudio.TriggerRandomPlaylistClip");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TriggerRandomClipAllPlaylists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.TriggerRandomClipAllPlaylists();
		return 0;
	}

	/// <summary>
	/// Needs at least one argument: 1 passes one string, 2 passes two strings, and 0 or 3 and more
	/// raise the error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int QueuePlaylistClip(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if(count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			MasterAudio.QueuePlaylistClip(arg0);
			return 0;
		}
		else if(count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			MasterAudio.QueuePlaylistClip(arg0,arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MasterAudio.QueuePlaylistClip");
		}

		return 0;
	}

	/// <summary>
	/// Both overloads return a boolean, which is pushed, so a successful dispatch returns 1 result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TriggerPlaylistClip(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if(count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			bool o = MasterAudio.TriggerPlaylistClip(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if(count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			bool o = MasterAudio.TriggerPlaylistClip(arg0,arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MasterAudio.TriggerPlaylistClip");
		}

		// Returns zero results, reached only past the error path.
		return 0;
	}

	/// <summary>
	/// With 2 arguments slot 2 is a boolean, and with 3 it is a string and the boolean moves to
	/// slot 3. Counting arguments is therefore the only thing that tells the forms apart.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ChangePlaylistByName(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if(count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			MasterAudio.ChangePlaylistByName(arg0,arg1);
			return 0;
		}
		else if(count == 3)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			MasterAudio.ChangePlaylistByName(arg0,arg1,arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MasterAudio.ChangePlaylistByName");
		}

		return 0;
	}

	/// <summary>
	/// Two arguments are read as two numbers, while three read a string first. For example, (0.5,
	/// 2) calls the float, float overload, and ("Main", 0.5, 2) calls the string, float, float
	/// overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FadePlaylistToVolume(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if(count == 2)
		{
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			MasterAudio.FadePlaylistToVolume(arg0,arg1);
			return 0;
		}
		else if(count == 3)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			MasterAudio.FadePlaylistToVolume(arg0,arg1,arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MasterAudio.FadePlaylistToVolume");
		}

		return 0;
	}

	/// <summary>
	/// Fixed two-number form with no playlist name. It checks the count before reading.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FadeAllPlaylistsToVolume(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		MasterAudio.FadeAllPlaylistsToVolume(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Slot 1 must be a MasterAudio.Playlist object obtained through GetNetObject. A Lua table
	/// would have to be converted by that helper first.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreatePlaylist(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MasterAudio.Playlist arg0 = (MasterAudio.Playlist)LuaScriptMgr.GetNetObject(L, 1, typeof(MasterAudio.Playlist));
		MasterAudio.CreatePlaylist(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DeletePlaylist(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.DeletePlaylist(arg0);
		return 0;
	}

	/// <summary>
	/// Five slots: playlist name, an AudioClip, a boolean, and two numbers narrowed to float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddSongToPlaylist(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.AudioClip arg1 = (UnityEngine.AudioClip)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AudioClip));
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		MasterAudio.AddSongToPlaylist(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}

	/// <summary>
	/// Slot 1 is cast to ICustomEventReceiver, so it must hold a C# object implementing that
	/// interface. Slot 2 is a GameObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddCustomEventReceiver(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ICustomEventReceiver arg0 = (ICustomEventReceiver)LuaScriptMgr.GetNetObject(L, 1, typeof(ICustomEventReceiver));
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		MasterAudio.AddCustomEventReceiver(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveCustomEventReceiver(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ICustomEventReceiver arg0 = (ICustomEventReceiver)LuaScriptMgr.GetNetObject(L, 1, typeof(ICustomEventReceiver));
		MasterAudio.RemoveCustomEventReceiver(arg0);
		return 0;
	}

	/// <summary>
	/// The returned List of GameObject is pushed with PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReceiversForEvent(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Collections.Generic.List<UnityEngine.GameObject> o = MasterAudio.ReceiversForEvent(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateCustomEvent(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.CreateCustomEvent(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DeleteCustomEvent(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.DeleteCustomEvent(arg0);
		return 0;
	}

	/// <summary>
	/// Forwards the event name from slot 1 and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FireCustomEvent(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.FireCustomEvent(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the boolean result for the given name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CustomEventExists(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = MasterAudio.CustomEventExists(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// No arguments. The call goes straight to MasterAudio.UnloadAudioClips.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnloadAudioClips(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		MasterAudio.UnloadAudioClips();
		return 0;
	}

	/// <summary>
	/// Forwards one message string. LogError below has the same shape.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LogWarning(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.LogWarning(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LogError(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		MasterAudio.LogError(arg0);
		return 0;
	}

	/// <summary>
	/// Takes two strings in order and forwards them unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LogNoPlaylist(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		MasterAudio.LogNoPlaylist(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Backs the __eq entry. Each side is fetched from the stack and converted with as, so a value
	/// that is not a UnityEngine.Object becomes null rather than throwing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Because the variables are typed UnityEngine.Object, the == below uses Unity's overloaded
		// operator rather than plain reference equality.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's operator compares object identity and also treats a destroyed object as equal to
		// null. Two values that both ended up null compare true, for example two plain tables, or
		// a destroyed object against nil.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
