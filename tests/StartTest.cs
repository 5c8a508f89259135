/*
 * Booting alone must show the title's start button and log the title music, bottom banner and text
 * pop-up.
 */
using UnityEngine;
using Xunit;

public class StartTest : GameTest
{
	[Fact]
	public void BootShowsTheTitleWithMusicAndAds()
	{
		Boot();
		Assert.True( Shown( "StartButton" ) );
		Assert.True( Printed( "[Audio] play bgm_title" ) );
		Assert.True( Printed( "banner Bottom shown" ) );
		Assert.True( Printed( "text pop-up shown" ) );
	}
}
