using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	// job 2: the sound button flips and saves both flags, its sprite and the title music
	[Fact]
	public void SoundButtonFlipsSavesBothFlagsAndMusic()
	{
		Boot();
		Tap( "SoundButton" );
		Assert.Equal( "btn_sound_off", Sprite( "SoundButton" ) );
		Assert.True( Printed( "[Audio] stop bgm_title" ) );
		Boot();
		Assert.Equal( "btn_sound_off", Sprite( "SoundButton" ) );
		Assert.False( SingletonCustom<AudioManager>.Instance.GetSeFlg() || SingletonCustom<AudioManager>.Instance.GetBgmFlg() );
		Assert.False( Printed( "play bgm_title" ) );
		Tap( "SoundButton" );
		Assert.Equal( "btn_sound_on", Sprite( "SoundButton" ) );
		Assert.True( Printed( "[Audio] play bgm_title" ) );
	}

	// job 3: start fades to the stage select and makes the other-manager prefab
	[Fact]
	public void StartButtonFadesToStageSelectAndMakesOtherManager()
	{
		Boot();
		Assert.False( Shown( "OtherManagerAnchor" ) );
		Tap( "StartButton" );
		PlayerCommands.Wait( 1.5f );
		Assert.True( Shown( "StageButton1" ) );
		Assert.False( Shown( "StartButton" ) );
		Assert.True( Shown( "OtherManagerAnchor" ) );
	}

	// job 4: the back key asks はい/いいえ; no closes the dialog, yes quits
	[Fact]
	public void BackKeyAsksToQuitInJapanese()
	{
		Boot( SystemLanguage.Japanese );
		PlayerCommands.Key( KeyCode.Escape );
		Assert.Equal( "ゲームを終了しますか？", Text( "Message" ) );
		Assert.Equal( "はい", Text( "DialogButton0" ) );
		Assert.Equal( "いいえ", Text( "DialogButton1" ) );
		Tap( "DialogButton1" );
		PlayerCommands.Wait( 0.5f );
		Assert.False( Shown( "Message" ) || EngineHost.QuitRequested );
		PlayerCommands.Key( KeyCode.Escape );
		Tap( "DialogButton0" );
		PlayerCommands.Wait( 0.5f );
		Assert.True( EngineHost.QuitRequested );
	}

	// job 5: store address, one sign-in, touch sound
	[Fact]
	public void OtherAppsGameServicesAndGunButtons()
	{
		Boot();
		Tap( "OtherAppsButton" );
		Assert.True( Printed( "[OpenURL] https://play.google.com/store/apps/dev?id=" ) );
		Tap( "GameServicesButton" );
		Tap( "GameServicesButton" );
		Assert.Single( EngineHost.Lines.FindAll( l => l.Contains( "[GameServices] signed in" ) ) );
		Tap( "GunButton" );
		Assert.True( Printed( "[Audio] play one shot se_touch" ) );
	}
}
