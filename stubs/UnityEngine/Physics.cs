// Stand-in for the game engine's camera and physics: an orthographic camera (1 world unit = 1 screen
// pixel, screen centre at the camera), rays, box colliders, rigidbody velocity and trigger contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		public bool orthographic = true;

		/// <summary>The first live, active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach( GameObject g in EngineHost.LiveObjects )
				{
					if( g.tag != "MainCamera" || !g.activeInHierarchy ) continue;
					Camera c = g.GetComponent<Camera>();
					if( c != null && c.enabled ) return c;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint( Vector3 p )
		{
			Vector3 c = transform.position;
			return new Vector3( c.x + p.x - Screen.width * 0.5f, c.y + p.y - Screen.height * 0.5f, c.z + p.z );
		}
		public Vector3 WorldToScreenPoint( Vector3 p )
		{
			Vector3 c = transform.position;
			return new Vector3( p.x - c.x + Screen.width * 0.5f, p.y - c.y + Screen.height * 0.5f, p.z - c.z );
		}
		public Ray ScreenPointToRay( Vector3 p )
		{
			Vector3 w = ScreenToWorldPoint( new Vector3( p.x, p.y, 0 ) );
			// The ray always points along world +z, and ScreenToWorldPoint ignores the camera's
			// rotation, unlike Unity, where the ray follows the camera's facing.
			return new Ray( w, Vector3.forward );
		}
	}

	public partial struct Ray
	{
		public Vector3 origin, direction;
		public Ray( Vector3 origin, Vector3 direction ) { this.origin = origin; this.direction = direction.normalized; }
	}

	public partial struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public partial class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds( transform.position, Vector3.zero ); } }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	public partial class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				// Rotation moves the centre but is not applied to the extents here; Unity's bounds
				// enclose the rotated box.
				return new Bounds( transform.TransformPoint( center ), new Vector3( Math.Abs( size.x * s.x ), Math.Abs( size.y * s.y ), Math.Abs( size.z * s.z ) ) );
			}
		}
	}

	/// <summary>Velocity moves the object each frame (scaled time) unless it is kinematic.</summary>
	public partial class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public static partial class Physics
	{
		static HashSet<(Collider, Collider)> sContacts = new HashSet<(Collider, Collider)>();

		static HashSet<(int, int)> sIgnoredLayers = new HashSet<(int, int)>();

		internal static void Reset() { sContacts.Clear(); sIgnoredLayers.Clear(); }

		/// <summary>The project's layer collision matrix, which the host sets up.</summary>
		public static void IgnoreLayerCollision( int layer1, int layer2, bool ignore = true )
		{
			if( ignore ) { sIgnoredLayers.Add( ( layer1, layer2 ) ); sIgnoredLayers.Add( ( layer2, layer1 ) ); }
			else { sIgnoredLayers.Remove( ( layer1, layer2 ) ); sIgnoredLayers.Remove( ( layer2, layer1 ) ); }
		}

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach( GameObject g in EngineHost.LiveObjects )
				if( g.activeInHierarchy )
					foreach( Collider c in g.GetComponents<Collider>() ) if( c.enabled ) list.Add( c );
			return list;
		}

		public static bool Raycast( Ray ray, out RaycastHit hit ) { return Raycast( ray, out hit, float.PositiveInfinity ); }
		/// <summary>The nearest active collider along the ray.</summary>
		public static bool Raycast( Ray ray, out RaycastHit hit, float maxDistance )
		{
			hit = new RaycastHit();
			float best = maxDistance;
			foreach( Collider c in Colliders() )
			{
				float d;
				if( Hit( ray, c.bounds, out d ) && d <= best ) { best = d; hit.collider = c; }
			}
			return hit.collider != null;
		}

		// slab test of a ray against a box
		static bool Hit( Ray r, Bounds b, out float dist )
		{
			// tmin starts at 0, so in this stub a ray that begins inside a box hits it at distance
			// 0, unlike Unity, which does not report colliders the ray starts inside.
			float tmin = 0f, tmax = float.PositiveInfinity;
			Vector3 mn = b.min, mx = b.max;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { mn.x, mn.y, mn.z }, hi = { mx.x, mx.y, mx.z };
			dist = 0f;
			for( int i = 0; i < 3; i++ )
			{
				if( Math.Abs( d[i] ) < 1e-8f )
				{
					if( o[i] < lo[i] || o[i] > hi[i] ) return false;
					continue;
				}
				float t1 = ( lo[i] - o[i] ) / d[i], t2 = ( hi[i] - o[i] ) / d[i];
				tmin = Math.Max( tmin, Math.Min( t1, t2 ) );
				tmax = Math.Min( tmax, Math.Max( t1, t2 ) );
				if( tmin > tmax ) return false;
			}
			dist = tmin;
			return true;
		}

		/// <summary>Moves rigidbodies, then sends OnTriggerEnter to both objects of each new overlap where one
		/// side has a Rigidbody and one side is a trigger.</summary>
		internal static void Simulate()
		{
			foreach( GameObject g in EngineHost.LiveObjects )
			{
				if( !g.activeInHierarchy ) continue;
				Rigidbody rb = g.GetComponent<Rigidbody>();
				// Only velocity moves a body here, each frame: there is no gravity and no
				// collision response, unlike Unity.
				if( rb != null && !rb.isKinematic ) g.transform.position += rb.velocity * Time.deltaTime;
			}
			List<Collider> cols = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for( int i = 0; i < cols.Count; i++ )
				for( int j = i + 1; j < cols.Count; j++ )
				{
					Collider a = cols[i], b = cols[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if( !( a.isTrigger || b.isTrigger ) || ( ra == null && rb == null ) || ra == rb ) continue;
					if( sIgnoredLayers.Contains( ( a.gameObject.layer, b.gameObject.layer ) ) || !a.bounds.Intersects( b.bounds ) ) continue;
					now.Add( ( a, b ) );
					if( sContacts.Contains( ( a, b ) ) ) continue;
					EngineHost.SendTrigger( a.gameObject, b );
					EngineHost.SendTrigger( b.gameObject, a );
				}
			// Ended overlaps are dropped without a message; Unity would also send OnTriggerExit
			// and OnTriggerStay.
			sContacts = now;
		}
	}
}
