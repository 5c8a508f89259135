using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>Boots the game the way the player does, in a fresh save folder, and drives it.</summary>
public abstract class GameTest : IDisposable
{
	protected string mDataPath = Path.Combine( Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString( "N" ) );

	/// <summary>Boots and runs one second: the fade has brought up the title.</summary>
	protected void Boot( SystemLanguage _lang = SystemLanguage.English )
	{
		Directory.CreateDirectory( mDataPath );
		EngineHost.Output = null;
		SceneBuilder.Boot( _lang, mDataPath );
		PlayerCommands.Wait( 1f );
	}

	protected static void Tap( string _name )
	{
		Assert.True( PlayerCommands.Tap( _name ), "nothing named " + _name + " on the screen" );
	}

	protected static bool Printed( string _part )
	{
		return EngineHost.Lines.Exists( l => l.Contains( _part ) );
	}

	protected static bool Shown( string _name )
	{
		return PlayerCommands.Find( _name ) != null;
	}

	protected static string Sprite( string _name )
	{
		return PlayerCommands.Find( _name ).GetComponent<tk2dSprite>().GetTextureName();
	}

	/// <summary>The string of a text mesh or UI text on or under that object.</summary>
	protected static string Text( string _name )
	{
		GameObject obj = PlayerCommands.Find( _name );
		TextMesh mesh = obj.GetComponentInChildren<TextMesh>();
		return mesh != null ? mesh.text : obj.GetComponentInChildren<UnityEngine.UI.Text>().text;
	}

	public void Dispose()
	{
		EngineHost.Output = null;
		Assert.Empty( EngineHost.Errors );
		if( Directory.Exists( mDataPath ) ) Directory.Delete( mDataPath, true );
	}
}
