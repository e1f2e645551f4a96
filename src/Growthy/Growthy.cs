/*
 * Exposes a native analytics plugin to C# through static methods. Each method forwards its
 * arguments to one GrowthyPluginPINVOKE entry point and returns that result unchanged. Each string
 * is wrapped in a GrowthyPluginPINVOKE.SWIGStringMarshal and its swigCPtr is passed, and enums are
 * cast to their int values. The instance side holds only a native handle and an ownership flag,
 * which getCPtr and Dispose use. No method here checks isInitialized or isStarted before
 * forwarding, so the order of initialize, setLoginUser, start and the track and flush calls is
 * left to the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace Growthy {

public class Growthy : IDisposable {
  public const string version = "v1.1.0-Android_v1.1.0-iOS_v1.1.0";
  /// <summary>
  /// Passed to the native layer as its int value, 0 to 3; the int overload of setLoginUser accepts
  /// any other value without a check.
  /// </summary>
  public enum UserLoginType {
    UserLoginTypeLine = 0,
    UserLoginTypeGuest = 1,
    UserLoginTypeOther = 2,
    UserLoginTypeBeforeLogin = 3,
  }
  /// <summary>
  /// Cast to int by the phase overload of initialize, so Sandbox is sent as 0 and Real as 2.
  /// </summary>
  public enum GrowthySDKPhase {
    GrowthySDKPhaseSandbox = 0,
    GrowthySDKPhaseAlpha = 1,
    GrowthySDKPhaseReal = 2,
  }
  /// <summary>
  /// Plain string constants for callers to pass to trackSequentialEvent; no method in this class
  /// reads them.
  /// </summary>
  public const string SEQUENTIAL_EVENT_NAME_INITIAL = "_ini_";
  public const string SEQUENTIAL_EVENT_NAME_GAMELOOP = "_gl_";
  public const string SEQUENTIAL_EVENT_VALUE_SPLASH = "_spl_";
  public const string SEQUENTIAL_EVENT_VALUE_BEFORE_LOGIN = "_bl_";
  public const string SEQUENTIAL_EVENT_VALUE_AFTER_LOGIN = "_al_";
  public const string SEQUENTIAL_EVENT_VALUE_GAME_START = "_gs_";
  public const string SEQUENTIAL_EVENT_VALUE_GAME_END = "_ge_";
  /// <summary>
  /// Native pointer wrapped with this object as its owner, so the wrapper stays alive for the
  /// length of each native call that takes the HandleRef.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for the native object's memory; Dispose checks it before
  /// clearing the handle.
  /// </summary>
  protected bool swigCMemOwn;

  internal Growthy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so native calls get a null pointer instead of failing in C#.
  /// </summary>
  internal static HandleRef getCPtr(Growthy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// With ownership set, the first call clears swigCMemOwn and throws before the handle is zeroed
  /// and before GC.SuppressFinalize runs. A second call then finds ownership false, zeroes the
  /// handle and suppresses finalization. Without ownership, one call does both. The lock serializes
  /// concurrent disposes of the same instance.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The two overloads reach different native entry points: this one passes a config key string,
  /// the other passes a phase as its int value.
  /// </summary>
  public static void initialize(string appId, string configKey) {
    GrowthyPluginPINVOKE.CSharp_Growthy_initialize__SWIG_0(new GrowthyPluginPINVOKE.SWIGStringMarshal(appId).swigCPtr, new GrowthyPluginPINVOKE.SWIGStringMarshal(configKey).swigCPtr);
  }

  public static void initialize(string appId, Growthy.GrowthySDKPhase phase) {
    GrowthyPluginPINVOKE.CSharp_Growthy_initialize__SWIG_1(new GrowthyPluginPINVOKE.SWIGStringMarshal(appId).swigCPtr, (int)phase);
  }

  public static bool isInitialized() {
    bool ret = GrowthyPluginPINVOKE.CSharp_Growthy_isInitialized();
    return ret;
  }

  public static bool getOfflineMode() {
    bool ret = GrowthyPluginPINVOKE.CSharp_Growthy_getOfflineMode();
    return ret;
  }

  public static void setOfflineMode(bool isOffline) {
    GrowthyPluginPINVOKE.CSharp_Growthy_setOfflineMode(isOffline);
  }

  public static void setLoginUser(string userId, Growthy.UserLoginType loginType) {
    GrowthyPluginPINVOKE.CSharp_Growthy_setLoginUser(new GrowthyPluginPINVOKE.SWIGStringMarshal(userId).swigCPtr, (int)loginType);
  }

  /// <summary>
  /// Sends loginType as given, without mapping it through UserLoginType, so values outside 0 to 3
  /// reach the native side unchanged.
  /// </summary>
  public static void setLoginUser(string userId, int loginType) {
    GrowthyPluginPINVOKE.CSharp_Growthy_setLoginUser(new GrowthyPluginPINVOKE.SWIGStringMarshal(userId).swigCPtr, loginType);
  }

  public static void start() {
    GrowthyPluginPINVOKE.CSharp_Growthy_start();
  }

  public static void stop() {
    GrowthyPluginPINVOKE.CSharp_Growthy_stop();
  }

  public static bool isStarted() {
    bool ret = GrowthyPluginPINVOKE.CSharp_Growthy_isStarted();
    return ret;
  }

  public static void saveLaunchUri(string launchUrl) {
    GrowthyPluginPINVOKE.CSharp_Growthy_saveLaunchUri(new GrowthyPluginPINVOKE.SWIGStringMarshal(launchUrl).swigCPtr);
  }

  public static void sendProfile(string profileJson, bool isUpdate) {
    GrowthyPluginPINVOKE.CSharp_Growthy_sendProfile(new GrowthyPluginPINVOKE.SWIGStringMarshal(profileJson).swigCPtr, isUpdate);
  }

  public static void trackCustomEvent(string eventJson, string eventName) {
    GrowthyPluginPINVOKE.CSharp_Growthy_trackCustomEvent(new GrowthyPluginPINVOKE.SWIGStringMarshal(eventJson).swigCPtr, new GrowthyPluginPINVOKE.SWIGStringMarshal(eventName).swigCPtr);
  }

  public static void flushCustomEvents() {
    GrowthyPluginPINVOKE.CSharp_Growthy_flushCustomEvents();
  }

  public static void trackSequentialEvent(string seqValue, string seqName) {
    GrowthyPluginPINVOKE.CSharp_Growthy_trackSequentialEvent(new GrowthyPluginPINVOKE.SWIGStringMarshal(seqValue).swigCPtr, new GrowthyPluginPINVOKE.SWIGStringMarshal(seqName).swigCPtr);
  }

  public static void flushSequentialEvents() {
    GrowthyPluginPINVOKE.CSharp_Growthy_flushSequentialEvents();
  }

  public static void trackPresentSentEvent(string content, string mid, string tags) {
    GrowthyPluginPINVOKE.CSharp_Growthy_trackPresentSentEvent(new GrowthyPluginPINVOKE.SWIGStringMarshal(content).swigCPtr, new GrowthyPluginPINVOKE.SWIGStringMarshal(mid).swigCPtr, new GrowthyPluginPINVOKE.SWIGStringMarshal(tags).swigCPtr);
  }

  public static void flushPresentSentEvents() {
    GrowthyPluginPINVOKE.CSharp_Growthy_flushPresentSentEvents();
  }

  public static void trackPresentReceivedEventFromUser(string content, string mid, string tags) {
    GrowthyPluginPINVOKE.CSharp_Growthy_trackPresentReceivedEventFromUser(new GrowthyPluginPINVOKE.SWIGStringMarshal(content).swigCPtr, new GrowthyPluginPINVOKE.SWIGStringMarshal(mid).swigCPtr, new GrowthyPluginPINVOKE.SWIGStringMarshal(tags).swigCPtr);
  }

  public static void trackPresentReceivedEventFromAdmin(string content, string tags) {
    GrowthyPluginPINVOKE.CSharp_Growthy_trackPresentReceivedEventFromAdmin(new GrowthyPluginPINVOKE.SWIGStringMarshal(content).swigCPtr, new GrowthyPluginPINVOKE.SWIGStringMarshal(tags).swigCPtr);
  }

  public static void flushPresentReceivedEvents() {
    GrowthyPluginPINVOKE.CSharp_Growthy_flushPresentReceivedEvents();
  }

  public static void flushAllEvents() {
    GrowthyPluginPINVOKE.CSharp_Growthy_flushAllEvents();
  }

  /// <summary>
  /// The returned GrowthyInfo is built with the ownership flag set to true, so it owns the native
  /// object this call returns.
  /// </summary>
  public static GrowthyInfo getGrowthyClientInfo() {
    GrowthyInfo ret = new GrowthyInfo(GrowthyPluginPINVOKE.CSharp_Growthy_getGrowthyClientInfo(), true);
    return ret;
  }

}

}
