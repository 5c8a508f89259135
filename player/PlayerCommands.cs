// The player's commands: runs frames of game time, feeds taps, drags and the back key the way a
// finger on the phone would, and describes what is on the screen (the renderer's stand-in).
// Reused by the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class PlayerCommands
{
	/// <summary>Move frames of a drag between its down and up frames.</summary>
	const int DRAG_MOVE_FRAMES = 10;
	/// <summary>Longest text shown by `screen`.</summary>
	const int TEXT_MAX = 200;

	public const string USAGE = "commands: wait S | tap X Y | tap NAME | drag X1 Y1 X2 Y2 | key escape | screen | quit";

	/// <summary>Runs one command line; false when the player should stop (quit, or the game quit).</summary>
	public static bool Execute( string _line, Action<string> _print )
	{
		string[] p = _line.Split( new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries );
		if( p.Length == 0 ) return !EngineHost.QuitRequested;
		float a, b, c, d;
		switch( p[0] )
		{
		case "quit":
			return false;
		case "wait":
			if( p.Length == 2 && Num( p[1], out a ) ) Wait( a );
			else _print( "usage: wait S" );
			break;
		case "tap":
			if( p.Length == 3 && Num( p[1], out a ) && Num( p[2], out b ) ) Tap( new Vector2( a, b ) );
			else if( p.Length >= 2 )
			{
				string name = _line.Trim().Substring( 3 ).Trim();
				if( !Tap( name ) ) _print( "no active object \"" + name + "\" on the screen" );
			}
			else _print( "usage: tap X Y | tap NAME" );
			break;
		case "drag":
			if( p.Length == 5 && Num( p[1], out a ) && Num( p[2], out b ) && Num( p[3], out c ) && Num( p[4], out d ) ) Drag( new Vector2( a, b ), new Vector2( c, d ) );
			else _print( "usage: drag X1 Y1 X2 Y2" );
			break;
		case "key":
			if( p.Length == 2 && p[1] == "escape" ) Key( KeyCode.Escape );
			else _print( "usage: key escape" );
			break;
		case "screen":
			foreach( string s in ScreenLines() ) _print( s );
			break;
		default:
			_print( "unknown command: " + _line.Trim() );
			_print( USAGE );
			break;
		}
		return !EngineHost.QuitRequested;
	}

	static bool Num( string _s, out float _value )
	{
		return float.TryParse( _s, NumberStyles.Float, CultureInfo.InvariantCulture, out _value );
	}

	/// <summary>Runs frames of 1/60 s until that much game time has passed (or the game quits).</summary>
	public static void Wait( float _seconds )
	{
		int frames = (int)Math.Round( _seconds / EngineHost.FRAME );
		for( int i = 0; i < frames && !EngineHost.QuitRequested; i++ ) Frame();
	}

	static void Frame()
	{
		if( !EngineHost.QuitRequested ) EngineHost.Step( EngineHost.FRAME );
	}

	/// <summary>Touch down for one frame and up on the next, at a screen pixel (origin bottom left).</summary>
	public static void Tap( Vector2 _screen )
	{
		EngineHost.TouchDown( _screen );
		Frame();
		EngineHost.TouchUp();
		Frame();
	}

	/// <summary>Taps the first active live object of that name (or that name + "(Clone)", as copies are
	/// named) whose position is on the screen; false when there is none.</summary>
	public static bool Tap( string _name )
	{
		GameObject target = Find( _name );
		if( target == null ) return false;
		Tap( ToScreen( target ) );
		return true;
	}

	public static GameObject Find( string _name )
	{
		foreach( string name in new string[] { _name, _name + "(Clone)" } )
		{
			foreach( GameObject g in EngineHost.LiveObjects )
			{
				if( g && g.name == name && g.activeInHierarchy && OnScreen( ToScreen( g ) ) ) return g;
			}
		}
		return null;
	}

	static Vector2 ToScreen( GameObject _obj )
	{
		Vector3 s = Camera.main.WorldToScreenPoint( _obj.transform.position );
		return new Vector2( s.x, s.y );
	}

	static bool OnScreen( Vector2 _screen )
	{
		return _screen.x >= 0 && _screen.x <= Screen.width && _screen.y >= 0 && _screen.y <= Screen.height;
	}

	/// <summary>Touch down at the start, several move frames along the line, up at the end.</summary>
	public static void Drag( Vector2 _from, Vector2 _to )
	{
		EngineHost.TouchDown( _from );
		Frame();
		for( int i = 1; i <= DRAG_MOVE_FRAMES; i++ )
		{
			EngineHost.TouchMove( _from + ( _to - _from ) * ( (float)i / DRAG_MOVE_FRAMES ) );
			Frame();
		}
		EngineHost.TouchUp();
		Frame();
	}

	/// <summary>The key is down during the next frame, which is run.</summary>
	public static void Key( KeyCode _key )
	{
		EngineHost.PressKey( _key );
		Frame();
	}

	//---------------------------------------------------------------- screen

	/// <summary>Every active live object that shows something (sprite, text, number, picture), with its
	/// world position (x, y); indented under the shown object it belongs to.</summary>
	public static List<string> ScreenLines()
	{
		List<string> lines = new List<string>();
		lines.Add( "screen:" );
		foreach( GameObject g in EngineHost.LiveObjects )
		{
			if( g && g.transform.parent == null && g.activeInHierarchy ) Describe( g, 1, lines );
		}
		return lines;
	}

	static void Describe( GameObject _obj, int _depth, List<string> _lines )
	{
		string what = What( _obj );
		if( _obj.transform.parent != null && _obj.transform.parent.GetComponent<SceneManager>() != null )
		{
			// a scene the SceneManager made
			_lines.Add( new string( ' ', _depth * 2 ) + "scene " + _obj.name );
			_depth++;
		}
		if( what != null )
		{
			Vector3 p = _obj.transform.position;
			_lines.Add( new string( ' ', _depth * 2 ) + _obj.name + ": " + what + " at (" + Mathf.RoundToInt( p.x ) + ", " + Mathf.RoundToInt( p.y ) + ")"
				+ ( _obj.GetComponent<tk2dButton>() != null ? " [button]" : "" ) );
			// a number's digits are in its own line
			if( _obj.GetComponent<NumberSpriteManager>() != null ) return;
			_depth++;
		}
		foreach( Transform child in _obj.transform )
		{
			if( child.gameObject.activeSelf ) Describe( child.gameObject, _depth, _lines );
		}
	}

	static string What( GameObject _obj )
	{
		NumberSpriteManager number = _obj.GetComponent<NumberSpriteManager>();
		if( number != null )
		{
			StringBuilder digits = new StringBuilder();
			foreach( Transform child in _obj.transform )
			{
				tk2dSprite digit = child.GetComponent<tk2dSprite>();
				if( digit != null && child.gameObject.activeSelf ) digits.Append( digit.GetTextureName() );
			}
			return "number \"" + digits + "\"";
		}
		tk2dSprite sprite = _obj.GetComponent<tk2dSprite>();
		if( sprite != null ) return "sprite " + sprite.GetTextureName() + Look( sprite );
		TextMesh mesh = _obj.GetComponent<TextMesh>();
		if( mesh != null ) return "text " + Quote( mesh.text );
		tk2dTextMesh tkMesh = _obj.GetComponent<tk2dTextMesh>();
		if( tkMesh != null ) return "text " + Quote( tkMesh.text );
		UnityEngine.UI.Text ui = _obj.GetComponent<UnityEngine.UI.Text>();
		if( ui != null ) return "text " + Quote( ui.text );
		Renderer renderer = _obj.GetComponent<Renderer>();
		if( renderer != null && renderer.material != null && renderer.material.mainTexture != null )
		{
			return "picture " + renderer.material.mainTexture.width + "x" + renderer.material.mainTexture.height;
		}
		return null;
	}

	/// <summary>The sprite's scale and colour when they are not the plain ones.</summary>
	static string Look( tk2dSprite _sprite )
	{
		string s = "";
		Vector3 scale = _sprite.scale;
		if( Math.Abs( scale.x - 1f ) > 0.005f || Math.Abs( scale.y - 1f ) > 0.005f )
		{
			s += Math.Abs( scale.x - scale.y ) < 0.005f ? " scale " + F( scale.x ) : " scale " + F( scale.x ) + "x" + F( scale.y );
		}
		Color c = _sprite.color;
		if( Math.Abs( c.r - 1f ) > 0.005f || Math.Abs( c.g - 1f ) > 0.005f || Math.Abs( c.b - 1f ) > 0.005f ) s += " colour (" + F( c.r ) + ", " + F( c.g ) + ", " + F( c.b ) + ")";
		if( Math.Abs( c.a - 1f ) > 0.005f ) s += " alpha " + F( c.a );
		return s;
	}

	static string F( float _v )
	{
		return _v.ToString( "0.##", CultureInfo.InvariantCulture );
	}

	static string Quote( string _text )
	{
		string t = ( _text ?? "" ).Replace( "\r\n", "\n" ).Replace( "\r", "\n" ).Replace( "\n", "\\n" );
		if( t.Length > TEXT_MAX ) t = t.Substring( 0, TEXT_MAX ) + "...";
		return "\"" + t + "\"";
	}
}
