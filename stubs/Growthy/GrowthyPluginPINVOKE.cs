// Stand-in for the Growthy SDK's native plug-in (an analytics device SDK, reached through SWIG
// P/Invoke): the native calls keep the SDK's state here (initialised, started, offline, login user) and
// queue tracked events until a flush, which writes them to the log. Nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Growthy
{
    internal class GrowthyPluginPINVOKE
    {
        // A string handed to native code as a pointer to its ANSI copy.
        public class SWIGStringMarshal : IDisposable
        {
            public readonly HandleRef swigCPtr;

            public SWIGStringMarshal(string str)
            {
                swigCPtr = new HandleRef(this, Marshal.StringToHGlobalAnsi(str));
            }

            ~SWIGStringMarshal()
            {
                Dispose();
            }

            public void Dispose()
            {
                if (swigCPtr.Handle != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(swigCPtr.Handle);
                }
                GC.SuppressFinalize(this);
            }
        }

        private static string appId;
        private static bool initialized;
        private static bool started;
        private static bool offline;
        private static string loginUser;
        private static int loginType;
        private static readonly List<string> pendingEvents = new List<string>();

        private static string Read(HandleRef text)
        {
            return Marshal.PtrToStringAnsi(text.Handle);
        }

        private static void Track(string kind, params HandleRef[] values)
        {
            string[] parts = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                parts[i] = Read(values[i]);
            }
            pendingEvents.Add(kind + ": " + string.Join(" | ", parts));
        }

        private static void Flush()
        {
            for (int i = 0; i < pendingEvents.Count; i++)
            {
                Debug.Log("Growthy event (user " + loginUser + ", " + (offline ? "offline" : "online") + ") " + pendingEvents[i]);
            }
            pendingEvents.Clear();
        }

        public static void CSharp_Growthy_initialize__SWIG_0(HandleRef id, HandleRef configKey)
        {
            appId = Read(id);
            initialized = true;
        }

        public static void CSharp_Growthy_initialize__SWIG_1(HandleRef id, int phase)
        {
            appId = Read(id);
            initialized = true;
        }

        public static bool CSharp_Growthy_isInitialized()
        {
            return initialized;
        }

        public static bool CSharp_Growthy_getOfflineMode()
        {
            return offline;
        }

        public static void CSharp_Growthy_setOfflineMode(bool isOffline)
        {
            offline = isOffline;
        }

        public static void CSharp_Growthy_setLoginUser(HandleRef userId, int type)
        {
            loginUser = Read(userId);
            loginType = type;
        }

        public static void CSharp_Growthy_start()
        {
            started = initialized;
        }

        public static void CSharp_Growthy_stop()
        {
            started = false;
        }

        public static bool CSharp_Growthy_isStarted()
        {
            return started;
        }

        public static void CSharp_Growthy_saveLaunchUri(HandleRef launchUrl)
        {
            Track("launchUri", launchUrl);
        }

        public static void CSharp_Growthy_sendProfile(HandleRef profileJson, bool isUpdate)
        {
            Track(isUpdate ? "profileUpdate" : "profile", profileJson);
        }

        public static void CSharp_Growthy_trackCustomEvent(HandleRef eventJson, HandleRef eventName)
        {
            Track("custom", eventName, eventJson);
        }

        public static void CSharp_Growthy_flushCustomEvents()
        {
            Flush();
        }

        public static void CSharp_Growthy_trackSequentialEvent(HandleRef seqValue, HandleRef seqName)
        {
            Track("sequential", seqName, seqValue);
        }

        public static void CSharp_Growthy_flushSequentialEvents()
        {
            Flush();
        }

        public static void CSharp_Growthy_trackPresentSentEvent(HandleRef content, HandleRef mid, HandleRef tags)
        {
            Track("presentSent", content, mid, tags);
        }

        public static void CSharp_Growthy_flushPresentSentEvents()
        {
            Flush();
        }

        public static void CSharp_Growthy_trackPresentReceivedEventFromUser(HandleRef content, HandleRef mid, HandleRef tags)
        {
            Track("presentReceivedFromUser", content, mid, tags);
        }

        public static void CSharp_Growthy_trackPresentReceivedEventFromAdmin(HandleRef content, HandleRef tags)
        {
            Track("presentReceivedFromAdmin", content, tags);
        }

        public static void CSharp_Growthy_flushPresentReceivedEvents()
        {
            Flush();
        }

        public static void CSharp_Growthy_flushAllEvents()
        {
            Flush();
        }

        // The client info lives in managed memory here; the handle indexes it.
        public static IntPtr CSharp_Growthy_getGrowthyClientInfo()
        {
            return GrowthyInfo.Store(appId, loginUser, loginType);
        }
    }

    public class GrowthyInfo : IDisposable
    {
        private static readonly List<GrowthyInfo> infos = new List<GrowthyInfo>();

        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        public string appId;
        public string userId;
        public int loginType;

        internal GrowthyInfo(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
            int index = (int)cPtr - 1;

            if (index >= 0 && index < infos.Count)
            {
                appId = infos[index].appId;
                userId = infos[index].userId;
                loginType = infos[index].loginType;
            }
        }

        private GrowthyInfo()
        {
        }

        internal static IntPtr Store(string appId, string userId, int loginType)
        {
            infos.Add(new GrowthyInfo { appId = appId, userId = userId, loginType = loginType });
            return (IntPtr)infos.Count;
        }

        public virtual void Dispose()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
            swigCMemOwn = false;
            GC.SuppressFinalize(this);
        }
    }
}
