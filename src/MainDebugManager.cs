/*
 * Static debug switches shared across the game. IsStageDebug reports the stage override only while
 * IS_DEBUG is also on, and DebugReset clears the override.
 */
using UnityEngine;

public class MainDebugManager
{
	public static bool IS_DEBUG = true;
	public static int STAGE_NO;
	public static bool IS_STAGE_DEBUG;

	public static void DebugReset(){
		IS_STAGE_DEBUG = false;
		STAGE_NO = 0;
	}

	public static bool IsStageDebug(){
		return IS_STAGE_DEBUG && IS_DEBUG;
	}

	public static int GetStageNo(){
		return STAGE_NO;
	}
}
