/*
 * Plays rounds through the player's own taps. EnterRound goes from boot through the start and
 * stage buttons into a round. The helpers then find balloons on the stage manager, tap them at
 * their screen position and read numbers printed to the screen. The tests cover popping, the
 * time-up result and its ranking, the blue-ended round, pause and the screenshot preview.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using BT = Main_StageManager.BALLOON_TYPE;
using Object = UnityEngine.Object;

public class RoundTests : GameTest
{
	/// <summary>
	/// _stage is the one-based button number, while the save data for that stage sits at _stage -
	/// 1.
	/// </summary>
	protected void EnterRound( int _stage )
	{
		Boot();
		Tap( "StartButton" );
		PlayerCommands.Wait( 1.5f );
		Tap( "StageButton" + _stage );
		PlayerCommands.Wait( 3f );
	}

	protected static Main_StageManager Stage()
	{
		return Object.FindObjectOfType<Main_StageManager>();
	}

	protected static Main_Balloon Pop( BT _colour )
	{
		// Picks the first balloon whose number equals the colour's enum value. If no balloon has
		// that colour, the result is null and the next line throws.
		Main_Balloon balloon = Array.Find( Stage().GetBalloonList(), b => b.GetBalloonNo() == (int)_colour );
		// The tap must land where a player would touch, so the world position goes through the
		// main camera into screen pixels.
		Vector3 s = Camera.main.WorldToScreenPoint( balloon.transform.position );
		PlayerCommands.Tap( new Vector2( s.x, s.y ) );
		return balloon;
	}

	protected static bool ShowsNumber( string _name, string _digits )
	{
		// A line matches when, after trimming, it starts with text such as TimeLimit: number "38"
		// including the closing quote, so the digits "3" do not match a shown "38".
		return PlayerCommands.ScreenLines().Exists( l => l.Trim().StartsWith( _name + ": number \"" + _digits + "\"" ) );
	}

	protected static bool Moving()
	{
		// Samples the first balloon only and lets half a second of game time pass. Each call
		// therefore advances the round by 0.5 s, and a frozen round leaves the position unchanged.
		Transform balloon = Stage().GetBalloonList()[0].transform;
		Vector3 at = balloon.position;
		PlayerCommands.Wait( 0.5f );
		return balloon.position != at;
	}

	static int Count( BT _colour )
	{
		return Array.FindAll( Stage().GetBalloonList(), b => b.GetBalloonNo() == (int)_colour ).Length;
	}

	// Job 11: balloons of the stage, start text, countdown, a pop and its replacement, attraction, time-up into the result.
	[Fact]
	public void RoundPopsBalloonsCountsDownAndEndsInTheResult()
	{
		EnterRound( 2 );
		Assert.True( Printed( "TextureName = main_start_english" ) );
		Assert.Equal( 11, Stage().GetBalloonNum() );
		Assert.All( Stage().GetBalloonList(), b => Assert.Equal( 0.9f, b.GetComponent<tk2dSprite>().scale.x, 3 ) );
		// Stage 2 holds eleven balloons: six red, three yellow, one green and one blue. This is
		// the same colour order that GetRuptureNum uses.
		Assert.Equal( new int[] { 6, 3, 1, 1 }, new int[] { Count( BT.RED ), Count( BT.YELLOW ), Count( BT.GREEN ), Count( BT.BLUE ) } );
		Transform horse = PlayerCommands.Find( "Horse0" ).transform;
		Vector3 horseAt = horse.position;
		PlayerCommands.Wait( 2f );
		Assert.True( ShowsNumber( "TimeLimit", "38" ) );
		Assert.NotEqual( horseAt, horse.position );

		Main_Balloon popped = Pop( BT.YELLOW );
		Assert.Equal( "main_rupture", popped.GetComponent<tk2dSprite>().GetTextureName() );
		Assert.True( Printed( "play one shot se_hit" ) && Printed( "[Vibrate] 50 ms" ) );
		Assert.Equal( new int[] { 0, 1, 0, 0 }, Object.FindObjectOfType<Main_PlayerManager>().GetRuptureNum() );
		// The last list entry is the replacement for the popped balloon and is already moving, so
		// the yellow count stays at three.
		Main_Balloon incoming = Stage().GetBalloonList()[10];
		Assert.Equal( 3, Count( BT.YELLOW ) );
		Assert.True( incoming.GetComponent<Rigidbody>().velocity.magnitude > 0f );
		PlayerCommands.Wait( 1f );
		// A destroyed Unity object compares false, so this checks that the popped balloon is gone
		// within a second.
		Assert.False( popped );

		PlayerCommands.Wait( 39f );
		Assert.True( Shown( "BackFade" ) && Shown( "ResultDialog" ) );
		Assert.True( ShowsNumber( "YellowCount", "1" ) );
	}

	// Job 12: counts, points, total and best shown; a better score inserted with its date; share and ranking buttons.
	[Fact]
	public void ResultShowsTheScoresAndInsertsABetterOneIntoTheRanking()
	{
		EnterRound( 1 );
		GameSaveData.SaveScoreData( 30, 0, 0 );
		GameSaveData.SaveScoreDate( "1/2/2020 10:00:00", 0, 0 );
		GameSaveData.SaveScoreData( 20, 0, 1 );
		GameSaveData.SaveScoreDate( "1/3/2020 11:00:00", 0, 1 );
		Pop( BT.RED );
		Pop( BT.GREEN );
		// One red worth 10 plus one green worth 30 gives 40, which outranks 30 and 20. It takes
		// slot 0, the old entries move to slots 1 and 2, and -1 marks the still empty slot 3.
		PlayerCommands.Wait( 32f );
		Assert.True( ShowsNumber( "RedCount", "1" ) && ShowsNumber( "RedPoint", "10" ) && ShowsNumber( "RedScore", "10" ) );
		Assert.True( ShowsNumber( "YellowCount", "0" ) && ShowsNumber( "YellowPoint", "20" ) && ShowsNumber( "YellowScore", "0" ) );
		Assert.True( ShowsNumber( "GreenCount", "1" ) && ShowsNumber( "GreenPoint", "30" ) && ShowsNumber( "GreenScore", "30" ) );
		Assert.True( ShowsNumber( "TotalScore", "40" ) && ShowsNumber( "BestScore", "40" ) );
		Assert.Equal( new int[] { 40, 30, 20, -1 }, new int[] { GameSaveData.LoadScoreData( 0, 0 ), GameSaveData.LoadScoreData( 0, 1 ), GameSaveData.LoadScoreData( 0, 2 ), GameSaveData.LoadScoreData( 0, 3 ) } );
		// The new entry's date is the save time, parsed back and required to be less than a minute
		// old.
		Assert.InRange( DateTime.Now - DateTime.Parse( GameSaveData.LoadScoreDate( 0, 0 ) ), TimeSpan.Zero, TimeSpan.FromMinutes( 1 ) );
		Assert.Equal( "1/2/2020 10:00:00", GameSaveData.LoadScoreDate( 0, 1 ) );

		Tap( "ShareButton" );
		Assert.True( Printed( "[Share]" ) && Printed( "It is a challenge to the balloon-breaking!" ) );
		Tap( "RankingButton" );
		PlayerCommands.Wait( 1.5f );
		Assert.True( Shown( "RankingList" ) );
	}

	// Job 12: a blue pop ends the round with the other dialog and saves nothing; retry and stage select leave it.
	[Fact]
	public void BlueEndedRoundShowsTheOtherDialogAndSavesNothing()
	{
		EnterRound( 2 );
		Pop( BT.RED );
		Pop( BT.BLUE );
		PlayerCommands.Wait( 1.5f );
		Assert.True( Shown( "BlueEndDialog" ) );
		Assert.False( Shown( "ResultDialog" ) );
		// Stage 2 is save index 1, and -1 there means the blue pop wrote no score.
		Assert.Equal( -1, GameSaveData.LoadScoreData( 1, 0 ) );

		Tap( "RetryButton" );
		PlayerCommands.Wait( 3f );
		Assert.False( Shown( "BlueEndDialog" ) );
		Pop( BT.BLUE );
		PlayerCommands.Wait( 1.5f );
		Tap( "StageSelectButton" );
		PlayerCommands.Wait( 1.5f );
		Assert.True( Shown( "StageButton1" ) );
	}

	// Job 13: pause button and back key freeze the round; sound toggle; return resumes; retry and stage select leave.
	[Fact]
	public void PauseFreezesTheRoundTogglesSoundAndResumesOrLeaves()
	{
		EnterRound( 1 );
		Tap( "PauseButton" );
		Assert.True( Shown( "PauseDialog" ) );
		// Moving itself spends half a second, and the round stays paused across it.
		Assert.False( Moving() );
		Tap( "SoundButton" );
		Assert.Equal( "btn_sound_off", PlayerCommands.Find( "SoundButton" ).GetComponent<tk2dSprite>().GetTextureName() );
		Assert.True( Printed( "[Audio] stop bgm_main" ) );
		Tap( "ReturnButton" );
		Assert.False( Shown( "PauseDialog" ) );
		Assert.True( Moving() );
		Pop( BT.RED );
		Assert.Equal( 1, Object.FindObjectOfType<Main_PlayerManager>().GetRuptureNum()[0] );

		PlayerCommands.Key( KeyCode.Escape );
		Assert.True( Shown( "PauseDialog" ) );
		Tap( "RetryButton" );
		PlayerCommands.Wait( 1.5f );
		Assert.False( Shown( "PauseDialog" ) );
		// The timer reads 30 again after retry, so the round restarted rather than resumed.
		Assert.True( ShowsNumber( "TimeLimit", "30" ) );
		PlayerCommands.Key( KeyCode.Escape );
		Tap( "StageSelectButton" );
		PlayerCommands.Wait( 1.5f );
		Assert.True( Shown( "StageButton1" ) );
	}

	// Job 14: the screenshot is written as JPG, previewed over a frozen round, and closing resumes it.
	[Fact]
	public void ScreenShotIsSavedAsJpgAndPreviewedUntilClosed()
	{
		EnterRound( 1 );
		Tap( "ScreenShotButton" );
		PlayerCommands.Wait( 0.1f );
		byte[] jpg = File.ReadAllBytes( Path.Combine( mDataPath, "ScreenShot.jpg" ) );
		// Every JPEG file begins with the bytes FF D8, so this checks the format without decoding
		// the image.
		Assert.Equal( new byte[] { 0xFF, 0xD8 }, new byte[] { jpg[0], jpg[1] } );
		Assert.Equal( 640, PlayerCommands.Find( "Preview" ).GetComponent<Renderer>().material.mainTexture.width );
		Assert.True( Shown( "ScreenShotDialog" ) );
		Assert.False( Moving() );
		Tap( "ScreenShotCloseButton" );
		Assert.False( Shown( "ScreenShotDialog" ) );
		Assert.True( Moving() );
	}
}
