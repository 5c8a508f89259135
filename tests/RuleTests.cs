using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using SolriLio;
using UnityEngine;
using Xunit;

public abstract class RuleTest : GameTest
{
	/// <summary>An empty world on a fresh save folder, with the main camera only.</summary>
	protected void Fresh()
	{
		Directory.CreateDirectory( mDataPath );
		EngineHost.Output = null;
		EngineHost.Reset();
		EngineHost.DataPath = mDataPath;
		GameObject cam = new GameObject( "Main Camera" );
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3( 0, 0, -10 );
	}

	protected static SceneManager Scenes { get { return SingletonCustom<SceneManager>.Instance; } }

	/// <summary>The scene copy the SceneManager made, active or not (null once destroyed).</summary>
	protected static GameObject SceneObj( string _name )
	{
		return EngineHost.LiveObjects.FirstOrDefault( g => g && g.name == _name + "(Clone)" );
	}

	protected static GameObject Box( string _name, float _z, float _size )
	{
		GameObject g = new GameObject( _name );
		g.transform.position = new Vector3( 0, 0, _z );
		g.AddComponent<BoxCollider>().size = new Vector3( _size, _size, 1 );
		return g;
	}
}

public class StateProbe : StateBaseClass
{
	public int mInitNum, mUpdateNum;
	public float StateTime { get { return mStateTime; } }

	public override void Init()
	{
		mIntervalTime = 0.5f;
		SetState( () => mInitNum++, () => mUpdateNum++ );
	}
}

public class AnswerProbe : MonoBehaviour
{
	public int mNum;
	public bool mOpenWhenSent = true;

	void Answer()
	{
		mNum++;
		mOpenWhenSent = SingletonCustom<Tk2dDialogManager>.Instance.IsOpenDialog();
	}
}

public class SceneFlowTests : RuleTest
{
	// a request during a fade is dropped; the flag and the pause last until the fade-in ends, within a second
	[Fact]
	public void FadeDropsRequestsHoldsTheFlagUntilFadeInAndEndsWithinASecond()
	{
		Boot();
		Tap( "StartButton" );
		Scenes.NextScene( SceneManager.SCENE_TYPE.RANKING );
		int frames = 0;
		while( Scenes.GetFadeFlg() && frames++ < 120 )
		{
			Assert.Equal( 0f, Time.timeScale );
			Assert.True( Shown( "Fade" ) );
			EngineHost.Step();
		}
		Assert.InRange( frames * EngineHost.FRAME, 0.5f, 1.05f );
		Assert.False( Shown( "Fade" ) );
		Assert.Equal( 1f, Time.timeScale );
		Assert.True( Scenes.CheckNowScene( SceneManager.SCENE_TYPE.STAGE_SELECT ) );
		Assert.Null( SceneObj( "Scene_Ranking" ) );
	}

	// leaving MAIN or RANKING destroys it; TITLE and STAGE_SELECT are deactivated and reused
	[Fact]
	public void RoundAndRankingAreDestroyedOnLeavingTitleAndStageSelectAreKept()
	{
		Boot();
		GameObject title = SceneObj( "Scene_Title" );
		Go( SceneManager.SCENE_TYPE.STAGE_SELECT );
		GameObject staSele = SceneObj( "Scene_StaSele" );
		Assert.True( title && !title.activeSelf );
		Go( SceneManager.SCENE_TYPE.MAIN );
		Assert.True( staSele && !staSele.activeSelf );
		Go( SceneManager.SCENE_TYPE.RANKING );
		Assert.Null( SceneObj( "Scene_Main" ) );
		Go( SceneManager.SCENE_TYPE.STAGE_SELECT );
		Assert.Null( SceneObj( "Scene_Ranking" ) );
		Assert.Same( staSele, SceneObj( "Scene_StaSele" ) );
		Assert.True( staSele.activeSelf );
		Go( SceneManager.SCENE_TYPE.TITLE );
		Assert.Same( title, SceneObj( "Scene_Title" ) );
		Assert.True( title.activeSelf );
		Assert.Single( EngineHost.LiveObjects, g => g.name == "Scene_Title(Clone)" );
	}

	// a scene given to LoadScene becomes the current one; a scene given to DestroyScene is the one put away
	[Fact]
	public void LoadAndDestroyTakeTheSceneGiven()
	{
		Boot();
		Scenes.LoadScene( SceneManager.SCENE_TYPE.STAGE_SELECT );
		Assert.True( Scenes.CheckNowScene( SceneManager.SCENE_TYPE.STAGE_SELECT ) );
		Scenes.DestroyScene( SceneManager.SCENE_TYPE.TITLE );
		Assert.False( SceneObj( "Scene_Title" ).activeSelf );
		Assert.True( SceneObj( "Scene_StaSele" ).activeSelf );
	}

	static void Go( SceneManager.SCENE_TYPE _scene )
	{
		Scenes.NextScene( _scene );
		PlayerCommands.Wait( 1f );
	}
}

public class ScrollTests : RuleTest
{
	// anchors are offsets from the start: a forced move lands on one, a snap reports the one it took; a slider knob runs down from any start
	[Fact]
	public void AnchorsAreOffsetsFromTheStartAndTheKnobRunsDown()
	{
		Boot();
		Tap( "StartButton" );
		PlayerCommands.Wait( 1.5f );
		GameObject list = new GameObject( "List" ), end = new GameObject( "End" );
		list.transform.localPosition = new Vector3( 0, -100, 0 );
		end.transform.localPosition = new Vector3( 0, 500, 0 );
		ScrollManager scroll = new GameObject( "Scroll" ).AddComponent<ScrollManager>();
		scroll.mScrollObj = list;
		scroll.mEndAnchor = end;
		scroll.mScrollTypeVertical = ScrollManager.SCROLL_TYPE.UP;
		scroll.mAutoScrollAnchor = new Vector3[] { Vector3.zero, new Vector3( 0, 300, 0 ) };
		typeof( ScrollManager ).GetField( "mScrollSlider", BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( scroll, new ScrollSliderManager[0] );
		EngineHost.Step();
		scroll.ForcingMove( 1 );
		PlayerCommands.Wait( 1f );
		Assert.Equal( 200f, list.transform.localPosition.y );
		list.transform.localPosition = new Vector3( 0, -90, 0 );
		scroll.CheckClosestObj();
		Assert.Equal( 0, scroll.GetNowAnchorNo() );
		PlayerCommands.Find( "SliderKnob" ).transform.localPosition = new Vector3( 0, -280, 0 );
		ScrollSliderManager slider = UnityEngine.Object.Instantiate( PlayerCommands.Find( "ScrollSlider" ) ).GetComponent<ScrollSliderManager>();
		slider.SetSliderPosPercent( 0.5f );
		Assert.Equal( -560f, slider.GetComponentInChildren<tk2dSpriteController>().transform.localPosition.y );
	}
}

public class StateTests : RuleTest
{
	// mIntervalTime holds the state, its init runs once, the GAME pause freezes mStateTime
	[Fact]
	public void IntervalHoldsTheStateInitRunsOncePauseFreezesStateTime()
	{
		Fresh();
		StateProbe p = new GameObject( "Probe" ).AddComponent<StateProbe>();
		EngineHost.Run( 0.4f );
		Assert.Equal( 0, p.mInitNum + p.mUpdateNum );
		Assert.Equal( 0f, p.StateTime );
		EngineHost.Run( 0.5f );
		Assert.Equal( 1, p.mInitNum );
		Assert.InRange( p.mUpdateNum, 2, 60 );
		float t = p.StateTime;
		Assert.True( t > 0f );
		StateBaseClass.SetPauseFlg( StateBaseClass.PAUSE_LEVEL.GAME );
		EngineHost.Run( 1f );
		Assert.Equal( t, p.StateTime );
		StateBaseClass.SetPauseFlg( StateBaseClass.PAUSE_LEVEL.NONE );
		EngineHost.Run( 0.5f );
		Assert.InRange( p.StateTime, t + 0.45f, t + 0.55f );
		Assert.Equal( 1, p.mInitNum );
	}
}

public class TouchTests : RuleTest
{
	// CheckHitObject is true only for the nearest collider under the touch
	[Fact]
	public void HitGoesToTheNearestColliderOnly()
	{
		Fresh();
		TouchManager touch = new GameObject( "TouchManager" ).AddComponent<TouchManager>();
		GameObject back = Box( "Back", 0, 300 ), front = Box( "Front", -1, 100 );
		EngineHost.TouchDown( new Vector2( 320, 568 ) );
		EngineHost.Step();
		Assert.True( touch.CheckHitObject( front ) );
		Assert.False( touch.CheckHitObject( back ) );
		EngineHost.TouchMove( new Vector2( 440, 568 ) );
		EngineHost.Step();
		Assert.True( touch.CheckHitObject( back ) );
		Assert.False( touch.CheckHitObject( front ) );
	}

	// down, move and up flags per frame, and the per-axis drag length from the touch-down
	[Fact]
	public void DownMoveUpFlagsPerFrameAndDragLength()
	{
		Fresh();
		TouchManager touch = new GameObject( "TouchManager" ).AddComponent<TouchManager>();
		EngineHost.TouchDown( new Vector2( 320, 568 ) );
		EngineHost.Step();
		Assert.True( touch.CheckTouchDown() && touch.CheckTouchMove() && !touch.CheckTouchUp() );
		EngineHost.TouchMove( new Vector2( 370, 543 ) );
		EngineHost.Step();
		EngineHost.TouchMove( new Vector2( 420, 518 ) );
		EngineHost.Step();
		Assert.True( !touch.CheckTouchDown() && touch.CheckTouchMove() && touch.TouchFlg() );
		Assert.Equal( new Vector2( 100, 50 ), touch.MoveVec2Length() );
		EngineHost.TouchUp();
		EngineHost.Step();
		Assert.True( touch.CheckTouchUp() && !touch.CheckTouchMove() );
		EngineHost.Step();
		Assert.False( touch.TouchFlg() || touch.CheckTouchUp() );
	}
}

public class DialogTests : RuleTest
{
	static Tk2dDialogManager Dialog { get { return SingletonCustom<Tk2dDialogManager>.Instance; } }

	// button i closes the dialog, then sends messages[i] to targets[i]; a null target only closes
	[Fact]
	public void ButtonClosesThenSendsItsMessageAndANullTargetOnlyCloses()
	{
		Boot();
		AnswerProbe probe = new GameObject( "Probe" ).AddComponent<AnswerProbe>();
		GameObject[] targets = { null, probe.gameObject };
		Dialog.OpenDialog( "?", targets, new[] { "Answer", "Answer" }, new[] { "No", "Yes" } );
		Tap( "DialogButton0" );
		Assert.False( Dialog.IsOpenDialog() );
		Assert.Equal( 0, probe.mNum );
		Dialog.OpenDialog( "?", targets, new[] { "Answer", "Answer" }, new[] { "No", "Yes" } );
		Tap( "DialogButton1" );
		Assert.Equal( 1, probe.mNum );
		Assert.False( probe.mOpenWhenSent );
	}

	// no targets: one OK button that closes; DirectDialogClose closes
	[Fact]
	public void WithoutTargetsOneOkButtonClosesAndDirectCloseCloses()
	{
		Boot();
		Dialog.OpenDialog( "!", null );
		Assert.Equal( "OK", PlayerCommands.Find( "DialogButton0" ).GetComponent<Tk2dDialogButton>().mText.text );
		Assert.False( Shown( "DialogButton1" ) );
		Tap( "DialogButton0" );
		Assert.False( Dialog.IsOpenDialog() );
		Dialog.OpenDialog( "!", null );
		Dialog.DirectDialogClose();
		Assert.False( Dialog.IsOpenDialog() || Shown( "Message" ) );
	}
}

public class SaveRuleTests : RuleTest
{
	// the save encoding round-trips with its seed and not with another; the play count's default decodes to 0
	[Fact]
	public void EncryptionRoundTripsOnlyWithItsSeedAndThePlayCountDefaultDecodes()
	{
		Fresh();
		Assert.Equal( 0, GameSaveData.LoadSavePlayNum() );
		string c = EncDec.EncryptString( "12345", "SEED_A" );
		Assert.NotEqual( "12345", c );
		Assert.Equal( "12345", EncDec.DecryptString( c, "SEED_A" ) );
		string other;
		try { other = EncDec.DecryptString( c, "SEED_B" ); }
		catch( CryptographicException ) { other = null; }
		Assert.NotEqual( "12345", other );
	}

	// SePlay does nothing while the sound is off
	[Fact]
	public void SoundEffectsAreSilentWhileSoundIsOff()
	{
		Boot();
		AudioManager audio = SingletonCustom<AudioManager>.Instance;
		audio.ReverseFlg();
		audio.SePlay( AudioManager.SE_INDEX.TOUCH );
		Assert.False( Printed( "[Audio] play one shot" ) );
		audio.ReverseFlg();
		audio.SePlay( AudioManager.SE_INDEX.TOUCH );
		Assert.True( Printed( "[Audio] play one shot se_touch" ) );
	}
}

public class ResultRuleTests : RuleTest
{
	const int STAGE = 2;

	// a score equal to a saved one goes below it, the rest move down
	[Fact]
	public void ATieRanksBelowTheEarlierScore()
	{
		Boot();
		Main_StageManager.SaveStageNo( STAGE );
		GameSaveData.SaveScoreData( 30, STAGE, 0 );
		GameSaveData.SaveScoreDate( "d0", STAGE, 0 );
		GameSaveData.SaveScoreData( 10, STAGE, 1 );
		GameSaveData.SaveScoreDate( "d1", STAGE, 1 );
		GameObject main = (GameObject)Resources.Load( "Scene_Main" );
		Main_ResultManager pref = (Main_ResultManager)typeof( Scene_Main ).GetField( "mResultManagerPref", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( main.GetComponent<Scene_Main>() );
		UnityEngine.Object.Instantiate( pref ).SetRuptureNum( new int[] { 1, 1, 0, 0 } );
		PlayerCommands.Wait( 0.1f );
		int[] want = { 30, 30, 10, -1 };
		for( int i = 0; i < want.Length; i++ ) Assert.Equal( want[i], GameSaveData.LoadScoreData( STAGE, i ) );
		Assert.Equal( "d0", GameSaveData.LoadScoreDate( STAGE, 0 ) );
		Assert.True( DateTime.TryParse( GameSaveData.LoadScoreDate( STAGE, 1 ), out DateTime _ ) );
	}

	// restore routes the inventory to the owned list, and the next query lists the products again
	[Fact]
	public void RestoreGetsTheOwnedListAndTheNextQueryTheProducts()
	{
		Boot();
		List<SatIABManager.ProductData> got = null;
		SatIABManager.Instance.Restore( l => got = l, null );
		Assert.Empty( got );
		SatIABManager.Instance.LoadProductData( l => got = l, null );
		Assert.Equal( "$0.99", got.Single().price );
	}
}
