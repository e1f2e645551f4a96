/*
 * Static logging entry points that take a composite format string and arguments; every body is
 * empty, so calls produce nothing.
 */
using UnityEngine;

public class GLog 
{
	public static void Log(string format, params object[] args)
	{
	}

	public static void LogEditor(string format, params object[] args)
	{
	}
	
	public static void LogError(string format, params object[] args)
	{
	}
	
	public static void LogWarning(string format, params object[] args)
	{
	}
}
