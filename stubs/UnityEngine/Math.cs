// Stand-in for the game engine's math types: Vector2, Vector3, Quaternion, Color, Rect, Bounds, Mathf
// and Random.
using System;

namespace UnityEngine
{
	public partial struct Vector2
	{
		public float x, y;
		public Vector2( float x, float y ) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2( 0, 0 ); } }
		public float magnitude { get { return (float)Math.Sqrt( x * x + y * y ); } }
		public float sqrMagnitude { get { return x * x + y * y; } }
		public static Vector2 operator +( Vector2 a, Vector2 b ) { return new Vector2( a.x + b.x, a.y + b.y ); }
		public static Vector2 operator -( Vector2 a, Vector2 b ) { return new Vector2( a.x - b.x, a.y - b.y ); }
		public static Vector2 operator -( Vector2 a ) { return new Vector2( -a.x, -a.y ); }
		public static Vector2 operator *( Vector2 a, float d ) { return new Vector2( a.x * d, a.y * d ); }
		public static Vector2 operator *( float d, Vector2 a ) { return new Vector2( a.x * d, a.y * d ); }
		public static Vector2 operator /( Vector2 a, float d ) { return new Vector2( a.x / d, a.y / d ); }
		/// <summary>
		/// Vectors closer than about 3.2e-5 compare equal here, since their squared distance is
		/// below 1e-9; Unity's limit is 1e-5 squared, which is 1e-10, so it is stricter. Vector3
		/// below uses the same looser limit.
		/// </summary>
		public static bool operator ==( Vector2 a, Vector2 b ) { return ( a - b ).sqrMagnitude < 1e-9f; }
		public static bool operator !=( Vector2 a, Vector2 b ) { return !( a == b ); }
		public override bool Equals( object o ) { return o is Vector2 && this == (Vector2)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ ( y.GetHashCode() << 2 ); }
		public static implicit operator Vector3( Vector2 v ) { return new Vector3( v.x, v.y, 0 ); }
		public static implicit operator Vector2( Vector3 v ) { return new Vector2( v.x, v.y ); }
		public override string ToString() { return string.Format( "({0:F1}, {1:F1})", x, y ); }
	}

	public partial struct Vector3
	{
		public float x, y, z;
		public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }
		public Vector3( float x, float y ) { this.x = x; this.y = y; this.z = 0; }
		public static Vector3 zero { get { return new Vector3( 0, 0, 0 ); } }
		public static Vector3 one { get { return new Vector3( 1, 1, 1 ); } }
		public static Vector3 forward { get { return new Vector3( 0, 0, 1 ); } }
		public float magnitude { get { return (float)Math.Sqrt( x * x + y * y + z * z ); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { return Normalize( this ); } }
		public static Vector3 Normalize( Vector3 v ) { float m = v.magnitude; return m > 1e-5f ? v / m : zero; }
		public static float Distance( Vector3 a, Vector3 b ) { return ( a - b ).magnitude; }
		public static Vector3 Scale( Vector3 a, Vector3 b ) { return new Vector3( a.x * b.x, a.y * b.y, a.z * b.z ); }
		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator -( Vector3 a ) { return new Vector3( -a.x, -a.y, -a.z ); }
		public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
		public static Vector3 operator *( float d, Vector3 a ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
		public static Vector3 operator /( Vector3 a, float d ) { return new Vector3( a.x / d, a.y / d, a.z / d ); }
		public static bool operator ==( Vector3 a, Vector3 b ) { return ( a - b ).sqrMagnitude < 1e-9f; }
		public static bool operator !=( Vector3 a, Vector3 b ) { return !( a == b ); }
		public override bool Equals( object o ) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ ( y.GetHashCode() << 2 ) ^ ( z.GetHashCode() >> 2 ); }
		public override string ToString() { return string.Format( "({0:F1}, {1:F1}, {2:F1})", x, y, z ); }
	}

	public partial struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }

		/// <summary>Rotation by z, then x, then y degrees, as the engine composes Euler angles.</summary>
		public static Quaternion Euler( float ex, float ey, float ez )
		{
			return Axis( 1, ey ) * Axis( 0, ex ) * Axis( 2, ez );
		}
		public static Quaternion Euler( Vector3 e ) { return Euler( e.x, e.y, e.z ); }
		static Quaternion Axis( int axis, float deg )
		{
			double h = deg * Math.PI / 360.0;
			float s = (float)Math.Sin( h ), c = (float)Math.Cos( h );
			return new Quaternion( axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, c );
		}
		public Vector3 eulerAngles
		{
			get
			{
				double sx = 2 * ( w * x - y * z );
				double ex = Math.Abs( sx ) >= 1 ? Math.Sign( sx ) * Math.PI / 2 : Math.Asin( sx );
				double ey = Math.Atan2( 2 * ( w * y + x * z ), 1 - 2 * ( x * x + y * y ) );
				double ez = Math.Atan2( 2 * ( w * z + x * y ), 1 - 2 * ( x * x + z * z ) );
				return new Vector3( Deg( ex ), Deg( ey ), Deg( ez ) );
			}
		}
		static float Deg( double r ) { double d = r * 180.0 / Math.PI; if( d < 0 ) d += 360; return (float)d; }
		public static Quaternion Inverse( Quaternion q ) { return new Quaternion( -q.x, -q.y, -q.z, q.w ); }
		public static Quaternion operator *( Quaternion a, Quaternion b )
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
		}
		public static Vector3 operator *( Quaternion q, Vector3 v )
		{
			Quaternion r = q * new Quaternion( v.x, v.y, v.z, 0 ) * Inverse( q );
			return new Vector3( r.x, r.y, r.z );
		}
	}

	public partial struct Color
	{
		public float r, g, b, a;
		public Color( float r, float g, float b, float a ) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color( float r, float g, float b ) : this( r, g, b, 1f ) { }
		public static Color white { get { return new Color( 1, 1, 1, 1 ); } }
		public static Color black { get { return new Color( 0, 0, 0, 1 ); } }
		public static Color Lerp( Color a, Color b, float t )
		{
			t = Mathf.Clamp01( t );
			return new Color( a.r + ( b.r - a.r ) * t, a.g + ( b.g - a.g ) * t, a.b + ( b.b - a.b ) * t, a.a + ( b.a - a.a ) * t );
		}
		public static Color operator *( Color c, float d ) { return new Color( c.r * d, c.g * d, c.b * d, c.a * d ); }
		public override string ToString() { return string.Format( "RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a ); }
	}

	public partial struct Rect
	{
		public float x, y, width, height;
		public Rect( float x, float y, float width, float height ) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public partial struct Bounds
	{
		public Vector3 center, size;
		public Bounds( Vector3 center, Vector3 size ) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Contains( Vector3 p )
		{
			Vector3 a = min, b = max;
			return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
		}
		public bool Intersects( Bounds o )
		{
			Vector3 a = min, b = max, c = o.min, d = o.max;
			return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
		}
	}

	public static partial class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Rad2Deg = 180f / PI;
		public static float Abs( float f ) { return Math.Abs( f ); }
		public static int Abs( int i ) { return Math.Abs( i ); }
		public static float Sin( float f ) { return (float)Math.Sin( f ); }
		public static float Cos( float f ) { return (float)Math.Cos( f ); }
		public static float Atan2( float y, float x ) { return (float)Math.Atan2( y, x ); }
		public static float Min( float a, float b ) { return a < b ? a : b; }
		public static float Max( float a, float b ) { return a > b ? a : b; }
		public static int Min( int a, int b ) { return a < b ? a : b; }
		public static int Max( int a, int b ) { return a > b ? a : b; }
		public static float Clamp( float v, float min, float max ) { return v < min ? min : ( v > max ? max : v ); }
		public static int Clamp( int v, int min, int max ) { return v < min ? min : ( v > max ? max : v ); }
		public static float Clamp01( float v ) { return Clamp( v, 0f, 1f ); }
		public static float Lerp( float a, float b, float t ) { return a + ( b - a ) * Clamp01( t ); }
		public static float Repeat( float t, float length ) { return Clamp( t - (float)Math.Floor( t / length ) * length, 0f, length ); }
		public static float LerpAngle( float a, float b, float t )
		{
			float d = Repeat( b - a, 360f );
			if( d > 180f ) d -= 360f;
			return a + d * Clamp01( t );
		}
		public static int FloorToInt( float f ) { return (int)Math.Floor( f ); }
		public static int RoundToInt( float f ) { return (int)Math.Round( f, MidpointRounding.ToEven ); }
	}

	public static partial class Random
	{
		/// <summary>
		/// The generator starts from the fixed seed 1, so every run draws the same numbers until
		/// InitState is called. Unity starts from a seed that changes from run to run.
		/// </summary>
		static System.Random sRandom = new System.Random( 1 );
		public static void InitState( int seed ) { sRandom = new System.Random( seed ); }
		/// <summary>Integers: max exclusive (min when max &lt;= min).</summary>
		public static int Range( int min, int max ) { return max <= min ? min : sRandom.Next( min, max ); }
		/// <summary>Floats: both ends inclusive.</summary>
		public static float Range( float min, float max ) { return min + (float)sRandom.NextDouble() * ( max - min ); }
	}
}
