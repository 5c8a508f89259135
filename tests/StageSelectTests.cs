/*
 * Drives the stage select screen with simulated taps, raw touches, drags and keys, then checks
 * sprites, positions, the saved stage number and which scenes are shown. OpenStageSelect taps
 * start and waits out the fade, and ScreenPos turns an object's world position into screen
 * coordinates for raw touch input.
 */
using UnityEngine;
using Xunit;

public class StageSelectTests : GameTest
{
	void OpenStageSelect()
	{
		Tap( "StartButton" );
		PlayerCommands.Wait( 1.5f );
	}

	static Vector2 ScreenPos( string _name )
	{
		Vector3 s = Camera.main.WorldToScreenPoint( PlayerCommands.Find( _name ).transform.position );
		return new Vector2( s.x, s.y );
	}

	// job 10: a held stage button looks pressed; its release saves the stage and starts the round
	[Fact]
	public void HeldStageButtonShowsPressedSpriteAndReleaseStartsItsRound()
	{
		Boot();
		OpenStageSelect();
		// Touching down without releasing holds the press, so the pressed sprite can be checked
		// before TouchUp.
		EngineHost.TouchDown( ScreenPos( "StageButton2" ) );
		PlayerCommands.Wait( 0.2f );
		Assert.Equal( "stasele_stage_2_b", Sprite( "StageButton2" ) );
		EngineHost.TouchUp();
		PlayerCommands.Wait( 1.5f );
		// The saved stage number is one below the button's number: StageButton2 expects 1, and
		// RankingButton3 later expects 2.
		Assert.Equal( 1, Main_StageManager.GetStageNo() );
		Assert.True( Shown( "Scene_Main" ) );
		Assert.False( Shown( "StageButton2" ) );
	}

	// job 10: a drag scrolls list and slider without picking; back key; ranking button
	[Fact]
	public void DragScrollsWithoutPickingBackKeyLeavesAndRankingButtonOpensRanking()
	{
		Boot();
		OpenStageSelect();
		float y = PlayerCommands.Find( "StageButton2" ).transform.position.y;
		float knob = PlayerCommands.Find( "SliderKnob" ).transform.position.y;
		// A 400 pixel upward drag must move the list up and the slider knob down by over 200 world
		// units each.
		PlayerCommands.Drag( ScreenPos( "StageButton3" ), ScreenPos( "StageButton3" ) + new Vector2( 0, 400 ) );
		PlayerCommands.Wait( 1.5f );
		Assert.True( PlayerCommands.Find( "StageButton2" ).transform.position.y > y + 200 );
		Assert.True( PlayerCommands.Find( "SliderKnob" ).transform.position.y < knob - 200 );
		// The unchanged stage number shows that the drag picked no stage.
		Assert.Equal( 0, Main_StageManager.GetStageNo() );
		PlayerCommands.Key( KeyCode.Escape );
		PlayerCommands.Wait( 1.5f );
		Assert.True( Shown( "StartButton" ) && !Shown( "StageButton3" ) );
		OpenStageSelect();
		Tap( "RankingButton3" );
		PlayerCommands.Wait( 1.5f );
		Assert.Equal( 2, Main_StageManager.GetStageNo() );
		Assert.True( Shown( "Scene_Ranking" ) );
	}
}
