// Stand-in for the game engine's services: Time, Input (touches, mouse, keys fed by EngineHost), Debug,
// PlayerPrefs (kept in a file under the data path), Application, Screen, SystemInfo, Resources, Gizmos,
// WWW.EscapeURL and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static partial class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Reset() { timeScale = 1f; deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f; frameCount = 0; }
		internal static void Advance( float dt )
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			// This grows only by the fed frame time, unlike Unity, where it is real time since
			// start.
			realtimeSinceStartup += dt;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public partial struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static partial class Input
	{
		class Finger { public int mId; public Vector2 mPos; public bool mDown; public TouchPhase? mPending; public Vector2 mPendingPos; }
		static List<Finger> sFingers = new List<Finger>();
		static List<KeyCode> sPendingKeys = new List<KeyCode>();
		static List<KeyCode> sKeys = new List<KeyCode>();
		static Touch[] sTouches = new Touch[0];

		public static Touch[] touches { get { return (Touch[])sTouches.Clone(); } }
		public static bool GetKeyDown( KeyCode key ) { return sKeys.Contains( key ); }

		// Finger 0 doubles as the mouse's left button.
		public static Vector3 mousePosition { get { Finger f = Get( 0, false ); return f == null ? Vector3.zero : (Vector3)f.mPos; } }
		/// <summary>
		/// Only button 0 can report a press here; Unity also reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown( int button ) { return button == 0 && Phase( 0 ) == TouchPhase.Began; }
		public static bool GetMouseButtonUp( int button ) { return button == 0 && Phase( 0 ) == TouchPhase.Ended; }

		static TouchPhase? Phase( int id )
		{
			foreach( Touch t in sTouches ) if( t.fingerId == id ) return t.phase;
			return null;
		}
		static Finger Get( int id, bool make )
		{
			foreach( Finger f in sFingers ) if( f.mId == id ) return f;
			if( !make ) return null;
			Finger n = new Finger(); n.mId = id; sFingers.Add( n );
			return n;
		}

		internal static void Reset() { sFingers.Clear(); sPendingKeys.Clear(); sKeys.Clear(); sTouches = new Touch[0]; }
		internal static void Feed( int id, TouchPhase phase, Vector2? pos )
		{
			Finger f = Get( id, true );
			f.mPending = phase;
			f.mPendingPos = pos ?? f.mPos;
		}
		internal static void FeedKey( KeyCode key ) { sPendingKeys.Add( key ); }

		/// <summary>Builds this frame's touches from what the host fed since the last frame.</summary>
		internal static void NextFrame()
		{
			sKeys = new List<KeyCode>( sPendingKeys );
			sPendingKeys.Clear();
			List<Touch> list = new List<Touch>();
			foreach( Finger f in sFingers.ToArray() )
			{
				Touch t = new Touch();
				t.fingerId = f.mId;
				if( f.mPending.HasValue )
				{
					t.phase = f.mPending.Value;
					f.mPos = f.mPendingPos;
					f.mDown = t.phase != TouchPhase.Ended;
					f.mPending = null;
				}
				else if( f.mDown ) t.phase = TouchPhase.Stationary;
				else { sFingers.Remove( f ); continue; }
				t.position = f.mPos;
				list.Add( t );
			}
			sTouches = list.ToArray();
		}
	}

	public static partial class Debug
	{
		public static void Log( object message ) { EngineHost.Print( message == null ? "Null" : message.ToString() ); }
		public static void LogError( object message ) { EngineHost.Print( "[Error] " + message ); }
	}

	/// <summary>Kept in memory; Save writes them to playerprefs.json under the data path, read back at start.</summary>
	public static partial class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}
		static Store sStore = new Store();
		static string FilePath { get { return Path.Combine( EngineHost.DataPath, "playerprefs.json" ); } }

		internal static void Load()
		{
			sStore = File.Exists( FilePath ) ? JsonSerializer.Deserialize<Store>( File.ReadAllText( FilePath ) ) : new Store();
		}
		public static void Save()
		{
			Directory.CreateDirectory( EngineHost.DataPath );
			File.WriteAllText( FilePath, JsonSerializer.Serialize( sStore ) );
		}
		public static void SetInt( string key, int value ) { sStore.Ints[key] = value; }
		public static int GetInt( string key, int defaultValue = 0 ) { int v; return sStore.Ints.TryGetValue( key, out v ) ? v : defaultValue; }
		public static void SetString( string key, string value ) { sStore.Strings[key] = value; }
		public static string GetString( string key, string defaultValue = "" ) { string v; return sStore.Strings.TryGetValue( key, out v ) ? v : defaultValue; }
	}

	public enum SystemLanguage { Japanese, English }

	public static partial class Application
	{
		public static SystemLanguage systemLanguage { get { return EngineHost.Language; } }
		public static string persistentDataPath { get { return EngineHost.DataPath; } }
		/// <summary>
		/// This only prints the address; Unity opens it.
		/// </summary>
		public static void OpenURL( string url ) { EngineHost.Print( "[OpenURL] " + url ); }
		public static void Quit() { EngineHost.Print( "[Application] Quit" ); EngineHost.Quit(); }
	}

	/// <summary>A fixed phone-sized screen.</summary>
	public static partial class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
	}

	public static partial class SystemInfo
	{
		/// <summary>
		/// This is always true here; Unity reports whether the device can vibrate.
		/// </summary>
		public static bool supportsVibration { get { return true; } }
	}

	public static partial class Resources
	{
		/// <summary>The prefabs the host registered by name.</summary>
		public static Object Load( string path ) { return EngineHost.LoadResource( path ); }
		/// <summary>
		/// This does nothing and returns void here; Unity unloads unreferenced assets and returns
		/// an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static partial class Gizmos
	{
		public static Color color;
		public static void DrawWireCube( Vector3 center, Vector3 size ) { }
		public static void DrawCube( Vector3 center, Vector3 size ) { }
	}

	public partial class WWW
	{
		public static string EscapeURL( string s ) { return EscapeURL( s, System.Text.Encoding.UTF8 ); }
		public static string EscapeURL( string s, System.Text.Encoding e ) { return System.Web.HttpUtility.UrlEncode( s, e ); }
	}

	[AttributeUsage( AttributeTargets.Field )]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage( AttributeTargets.Field, AllowMultiple = true )]
	public class PropertyAttribute : Attribute { }
	/// <summary>
	/// The header text and the range limits are dropped here; Unity's attributes keep them in their
	/// header, min and max fields.
	/// </summary>
	public class HeaderAttribute : PropertyAttribute { public HeaderAttribute( string header ) { } }
	public class RangeAttribute : PropertyAttribute { public RangeAttribute( float min, float max ) { } }
	[AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
	public sealed class RequireComponent : Attribute { public RequireComponent( Type type ) { } }
	[AttributeUsage( AttributeTargets.Class )]
	public sealed class ExecuteInEditMode : Attribute { }
}
