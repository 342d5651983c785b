/*
 * A logging helper that passes each message to Debug.Log.
 */
using UnityEngine;

public static class dcUtil
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}
}
