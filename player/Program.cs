// The player: plays the engine's part for the game. It builds the game's objects, then runs frames
// of game time (60 a second) as the commands read from standard input ask, one a line:
//   wait S              run S seconds
//   tap X Y             touch down one frame, up the next, at screen pixel X Y (origin bottom left)
//   tap NAME            the same at the first active object of that name on the screen
//   drag X1 Y1 X2 Y2    touch down, several move frames, up
//   key escape          the back key, during one frame
//   screen              what is shown: every active object with its sprite, text or number and position
//   quit
// It prints the game's and the stand-ins' lines as they come and stops at quit, at the end of the
// input, or when the game quits, ending the game as the engine does (OnApplicationQuit, PlayerPrefs
// written). Options: --lang ja|en (default en), --data DIR (save folder,
// default ./save).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main( string[] _args )
	{
		SystemLanguage lang = SystemLanguage.English;
		string data = Path.Combine( Directory.GetCurrentDirectory(), "save" );
		for( int i = 0; i < _args.Length; i++ )
		{
			if( _args[i] == "--lang" && i + 1 < _args.Length && ( _args[i + 1] == "ja" || _args[i + 1] == "en" ) )
			{
				lang = _args[++i] == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
			}
			else if( _args[i] == "--data" && i + 1 < _args.Length )
			{
				data = _args[++i];
			}
			else
			{
				Console.Error.WriteLine( "usage: Player [--lang ja|en] [--data DIR]" );
				Console.Error.WriteLine( PlayerCommands.USAGE );
				return 2;
			}
		}
		Directory.CreateDirectory( data );

		SceneBuilder.Boot( lang, data );

		string line;
		while( !EngineHost.QuitRequested && ( line = Console.ReadLine() ) != null )
		{
			line = line.Trim();
			if( line.Length == 0 || line.StartsWith( "#" ) ) continue;
			Console.WriteLine( "> " + line );
			if( !PlayerCommands.Execute( line, Console.WriteLine ) ) break;
		}
		if( !EngineHost.QuitRequested ) EngineHost.Quit();
		return 0;
	}
}
