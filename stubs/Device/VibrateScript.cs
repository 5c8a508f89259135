// Stand-in for the phone's vibrator plugin. There is no phone here: between Initialize and
// Destruct a vibration is printed with its length.
using UnityEngine;

public static class VibrateScript
{
	private static bool mReady;

	public static void Initialize()
	{
		mReady = true;
	}

	public static void Destruct()
	{
		mReady = false;
	}

	public static void Vibrate(long _milliseconds)
	{
		if (mReady)
		{
			EngineHost.Print("[Vibrate] " + _milliseconds + " ms");
		}
	}
}
