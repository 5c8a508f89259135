/*
 * Checks the ranking screen. Scores are seeded into the save before stage select is opened, then
 * read back as one row per saved slot of the chosen stage. Both the back button and the Escape key
 * lead back to stage select.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RankingTests : GameTest
{
	static string Row( int _index )
	{
		// Rows are named by their zero-based slot, so a missing object means no row and Row
		// returns null.
		GameObject row = PlayerCommands.Find( _index.ToString() );
		return row == null ? null : string.Join( " ", Array.ConvertAll( row.GetComponentsInChildren<Text>(), t => t.text ) );
	}

	static void OpenRanking( int _stage )
	{
		Tap( "RankingButton" + _stage );
		PlayerCommands.Wait( 1.5f );
	}

	// Job 15: the chosen stage's rows with rank, score, date and time, empty slots hidden; back button and back key.
	[Fact]
	public void RankingListsTheChosenStagesScoresAndBackReturnsToStageSelect()
	{
		Boot();
		// Save indices are zero-based, so stage index 1 is the one opened with RankingButton2.
		GameSaveData.SaveScoreData( 50, 1, 0 );
		GameSaveData.SaveScoreDate( "12/24/2021 09:05:00", 1, 0 );
		GameSaveData.SaveScoreData( 40, 1, 1 );
		GameSaveData.SaveScoreDate( "1/2/2020 10:00:00", 1, 1 );
		GameSaveData.SaveScoreData( 999, 0, 0 );
		GameSaveData.SaveScoreDate( "1/1/2020 10:00:00", 0, 0 );
		Tap( "StartButton" );
		PlayerCommands.Wait( 1.5f );
		OpenRanking( 2 );
		Assert.Equal( "1 50 2021/12/24 09:05:00", Row( 0 ) );
		Assert.Equal( "2 40 2020/1/2 10:00:00", Row( 1 ) );
		Assert.Null( Row( 2 ) );

		Tap( "BackButton" );
		PlayerCommands.Wait( 1.5f );
		Assert.True( Shown( "StageButton1" ) );
		OpenRanking( 1 );
		Assert.Equal( "1 999 2020/1/1 10:00:00", Row( 0 ) );
		PlayerCommands.Key( KeyCode.Escape );
		PlayerCommands.Wait( 1.5f );
		Assert.True( Shown( "StageButton1" ) );
	}
}
