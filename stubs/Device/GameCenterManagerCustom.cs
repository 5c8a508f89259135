// Stand-in for the game-services sign-in plugin. There is no service here: Connect signs the
// player in at once and prints it.
using UnityEngine;

public class GameCenterManagerCustom
{
	public static readonly GameCenterManagerCustom instance = new GameCenterManagerCustom();

	private bool mConnected;

	public bool IsConnect()
	{
		return mConnected;
	}

	public void Connect()
	{
		mConnected = true;
		EngineHost.Print("[GameServices] signed in");
	}

	// Host-facing: signs the player out again (the host's EngineHost.Reset cannot know this
	// stand-in; the player and tests call it between runs).
	public static void Reset()
	{
		instance.mConnected = false;
	}
}
