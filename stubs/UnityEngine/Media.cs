// Stand-in for the game engine's audio, text, rendering and texture types. Nothing is drawn or heard:
// audio prints what plays and stops; Texture2D keeps real pixels and encodes and decodes them through
// SkiaSharp; the screen that ReadPixels reads is blank.
using System;
using SkiaSharp;

namespace UnityEngine
{
	/// <summary>A placeholder clip: a name and a length in seconds.</summary>
	public partial class AudioClip : Object
	{
		public float length;
		public AudioClip( string name, float length = 1f ) { this.name = name; this.length = length; }
	}

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public float time;
		bool mPlaying;
		float mOneShot;

		public bool isPlaying { get { return mPlaying || mOneShot > 0f; } }
		public void Play() { mPlaying = true; EngineHost.Print( "[Audio] play " + ClipName( clip ) + ( loop ? " (loop)" : "" ) ); }
		public void Stop() { if( isPlaying ) EngineHost.Print( "[Audio] stop " + ClipName( clip ) ); mPlaying = false; mOneShot = 0f; time = 0f; }
		public void PlayOneShot( AudioClip c ) { mOneShot = c == null ? 0f : c.length; EngineHost.Print( "[Audio] play one shot " + ClipName( c ) ); }
		static string ClipName( AudioClip c ) { return c == null ? "(no clip)" : c.name; }

		void Update()
		{
			float dt = Time.unscaledDeltaTime * pitch;
			if( mOneShot > 0f ) mOneShot -= dt;
			if( !mPlaying ) return;
			time += dt;
			if( clip != null && time >= clip.length )
			{
				if( loop ) time -= clip.length;
				else { mPlaying = false; time = 0f; }
			}
		}
	}

	public partial class TextMesh : Component
	{
		public string text = "";
		public float characterSize = 1f;
		public int fontSize;
		public Color color = Color.white;
	}

	public partial class Material
	{
		public Color color = Color.white;
		public Texture2D mainTexture;
	}

	public partial class Renderer : Component
	{
		public Material material = new Material();
	}

	public partial class MeshRenderer : Renderer { }

	/// <summary>Prints the motion it is asked to play.</summary>
	public partial class Animator : Behaviour
	{
		public void Play( string stateName ) { EngineHost.Print( "[Animator] " + name + " plays " + stateName ); }
	}

	public partial class ParticleSystem : Component
	{
		public void Play() { EngineHost.Print( "[Particle] " + name + " plays" ); }
	}

	public enum TextureFormat { ARGB32, RGB24, RGBA32 }

	/// <summary>Real pixels (RGBA, rows from the bottom as the engine keeps them).</summary>
	public partial class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		Color[] mPixels;

		public Texture2D( int width, int height ) : this( width, height, TextureFormat.RGBA32, false ) { }
		public Texture2D( int width, int height, TextureFormat format, bool mipmap )
		{
			this.width = width; this.height = height;
			mPixels = new Color[width * height];
		}

		/// <summary>Reads the stand-in screen, which is blank (black).</summary>
		public void ReadPixels( Rect source, int destX, int destY )
		{
			for( int y = 0; y < (int)source.height && destY + y < height; y++ )
				for( int x = 0; x < (int)source.width && destX + x < width; x++ )
					mPixels[( destY + y ) * width + destX + x] = Color.black;
		}
		public void Apply() { }

		public byte[] EncodeToJPG() { return EncodeToJPG( 75 ); }
		public byte[] EncodeToJPG( int quality ) { return Encode( SKEncodedImageFormat.Jpeg, quality ); }
		public byte[] EncodeToPNG() { return Encode( SKEncodedImageFormat.Png, 100 ); }

		byte[] Encode( SKEncodedImageFormat format, int quality )
		{
			using( SKBitmap bmp = new SKBitmap( width, height, SKColorType.Rgba8888, SKAlphaType.Unpremul ) )
			{
				for( int y = 0; y < height; y++ )
					for( int x = 0; x < width; x++ )
					{
						Color c = mPixels[( height - 1 - y ) * width + x];
						bmp.SetPixel( x, y, new SKColor( B( c.r ), B( c.g ), B( c.b ), B( c.a ) ) );
					}
				using( SKImage img = SKImage.FromBitmap( bmp ) )
				using( SKData data = img.Encode( format, quality ) )
					return data.ToArray();
			}
		}
		static byte B( float f ) { return (byte)Math.Round( Mathf.Clamp01( f ) * 255f ); }

		/// <summary>Decodes a JPG or PNG file's bytes into this texture, resizing it.</summary>
		public bool LoadImage( byte[] data )
		{
			using( SKBitmap bmp = SKBitmap.Decode( data ) )
			{
				if( bmp == null ) return false;
				width = bmp.Width; height = bmp.Height;
				mPixels = new Color[width * height];
				for( int y = 0; y < height; y++ )
					for( int x = 0; x < width; x++ )
					{
						SKColor c = bmp.GetPixel( x, y );
						mPixels[( height - 1 - y ) * width + x] = new Color( c.Red / 255f, c.Green / 255f, c.Blue / 255f, c.Alpha / 255f );
					}
			}
			return true;
		}
	}
}
