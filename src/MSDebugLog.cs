using UnityEngine;

/// <summary>
/// Log takes a message and does nothing with it.
/// </summary>
public class MSDebugLog
{
	public static void Log( object message)
	{
	}
}
