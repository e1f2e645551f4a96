/*
 * Wraps Unity's Debug logging so each call joins any number of objects into one space-separated
 * message.
 */
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// 유니티 엔진 Debug.Log <--> Logger
/// </summary>
public static class Logger
{
    /// <summary>
    /// Each item is prefixed with a space and the first one is stripped, e.g. ("a", 3) gives "a 3";
    /// an empty array gives an empty string.
    /// </summary>
    static string GetMessage(object[] messages)
    {
        string message = string.Empty;

        for (int i = 0; i < messages.Length; i++)
        {
            object msg = messages[i];
            message += " " + msg;
        }
        if (!string.IsNullOrEmpty(message))
        {
            return message.Substring(1);
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// With Conditional("DEBUG"), calls and their argument evaluation are removed wherever DEBUG is
    /// not defined at the call site.
    /// </summary>
    [Conditional("DEBUG")]
    public static void Log(params object[] messages)
    {
        UnityEngine.Debug.Log(GetMessage(messages));
    }

    [Conditional("DEBUG")]
    public static void LogError(params object[] messages)
    {
        UnityEngine.Debug.LogError(GetMessage(messages));
    }

    [Conditional("DEBUG")]
    public static void LogException(params object[] messages)
    {
        UnityEngine.Debug.LogException(new UnityException(GetMessage(messages)));
    }

    [Conditional("DEBUG")]
    public static void LogWarning(params object[] messages)
    {
        UnityEngine.Debug.LogWarning(GetMessage(messages));
    }
}
