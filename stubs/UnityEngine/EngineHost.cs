// Stand-in for the game engine's runtime loop, and the one host-facing class that the player and the
// tests use: it resets the world, runs frames (messages, coroutines, physics, destroy), feeds input and
// keeps what the stand-ins print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		public const float FRAME = 1f / 60f;

		static List<GameObject> sLive = new List<GameObject>();
		static List<Object> sDestroyQueue = new List<Object>();
		static Dictionary<string, Object> sResources = new Dictionary<string, Object>();
		static List<CoRun> sCoroutines = new List<CoRun>();
		static Dictionary<string, MethodInfo[]> sMethods = new Dictionary<string, MethodInfo[]>();
		static string sDataPath = ".";

		public static bool Loading { get; set; }
		public static bool QuitRequested { get; internal set; }
		public static SystemLanguage Language { get; set; } = SystemLanguage.English;
		public static Action<string> Output { get; set; } = Console.WriteLine;
		public static List<string> Lines { get; } = new List<string>();
		/// <summary>Exceptions thrown by scripts during messages (the engine logs them and goes on).</summary>
		public static List<Exception> Errors { get; } = new List<Exception>();
		public static IEnumerable<GameObject> LiveObjects { get { return sLive.ToArray(); } }

		public static string DataPath
		{
			get { return sDataPath; }
			set { sDataPath = value; PlayerPrefs.Load(); }
		}

		public static void Print( string line )
		{
			Lines.Add( line );
			if( Output != null ) Output( line );
		}

		/// <summary>An empty world: no objects, no resources, time and input at rest, save data read again.</summary>
		public static void Reset()
		{
			// the old world ends as the engine ends a program: OnDisable, then OnDestroy
			foreach( GameObject g in sLive.ToArray() )
				if( !g.mDestroyed && g.activeInHierarchy )
					foreach( Component c in g.mComponents.ToArray() ) if( c is Behaviour ) Disable( (Behaviour)c );
			foreach( GameObject g in sLive.ToArray() )
				foreach( Component c in g.mComponents.ToArray() ) if( c.mAwoken && !c.mDestroyed ) Call( c, "OnDestroy" );
			foreach( GameObject g in sLive ) MarkDestroyed( g );
			sLive.Clear(); sDestroyQueue.Clear(); sResources.Clear(); sCoroutines.Clear();
			Lines.Clear(); Errors.Clear();
			Loading = false; QuitRequested = false;
			Time.Reset(); Input.Reset(); Physics.Reset();
			Random.InitState( 1 );
			PlayerPrefs.Load();
		}

		public static void RegisterResource( string name, Object asset ) { sResources[name] = asset; }
		internal static Object LoadResource( string name ) { Object o; return sResources.TryGetValue( name, out o ) ? o : null; }

		internal static void AddLive( GameObject g ) { sLive.Add( g ); }

		/// <summary>Wakes a hierarchy built while Loading as a live scene object.</summary>
		public static void Activate( GameObject root )
		{
			List<GameObject> all = new List<GameObject>();
			Walk( root, all );
			foreach( GameObject g in all ) if( !g.mLive ) { g.mLive = true; sLive.Add( g ); }
			WakeAll( all );
		}

		static void Walk( GameObject g, List<GameObject> list )
		{
			list.Add( g );
			foreach( Transform t in g.mTransform.mChildren.ToArray() ) Walk( t.mGameObject, list );
		}

		static void WakeAll( List<GameObject> all )
		{
			foreach( GameObject g in all )
				if( !g.mDestroyed && g.activeInHierarchy )
					foreach( Component c in g.mComponents.ToArray() ) Wake( c );
		}

		/// <summary>Awake once, then OnEnable when enabled.</summary>
		internal static void Wake( Component c )
		{
			if( c.mDestroyed ) return;
			if( !c.mAwoken )
			{
				c.mAwoken = true;
				Call( c, "Awake" );
			}
			Behaviour b = c as Behaviour;
			if( b != null && b.mEnabled && !b.mEnableCalled && b.mGameObject.activeInHierarchy ) Enable( b );
		}
		internal static void Enable( Behaviour b ) { b.mEnableCalled = true; Call( b, "OnEnable" ); }
		internal static void Disable( Behaviour b ) { if( b.mEnableCalled ) { b.mEnableCalled = false; Call( b, "OnDisable" ); } }

		/// <summary>Runs a change to an object's active state or parent, then sends OnEnable/OnDisable (and
		/// Awake the first time) to what became active or inactive.</summary>
		internal static void ChangeActive( GameObject root, Action change )
		{
			List<GameObject> all = new List<GameObject>();
			Walk( root, all );
			bool[] before = new bool[all.Count];
			for( int i = 0; i < all.Count; i++ ) before[i] = all[i].activeInHierarchy;
			change();
			if( !root.mLive ) return;
			List<GameObject> woke = new List<GameObject>();
			for( int i = 0; i < all.Count; i++ )
			{
				bool now = all[i].activeInHierarchy;
				if( now && !before[i] ) woke.Add( all[i] );
				else if( !now && before[i] )
					foreach( Component c in all[i].mComponents.ToArray() ) if( c is Behaviour ) Disable( (Behaviour)c );
			}
			WakeAll( woke );
		}

		internal static void QueueDestroy( Object o ) { if( !sDestroyQueue.Contains( o ) ) sDestroyQueue.Add( o ); }

		static void DestroyNow( Object o )
		{
			if( o.mDestroyed ) return;
			GameObject g = o as GameObject;
			if( g != null )
			{
				List<GameObject> all = new List<GameObject>();
				Walk( g, all );
				foreach( GameObject x in all )
					if( x.mLive && x.activeInHierarchy )
						foreach( Component c in x.mComponents.ToArray() ) if( c is Behaviour ) Disable( (Behaviour)c );
				foreach( GameObject x in all )
					foreach( Component c in x.mComponents.ToArray() ) if( c.mAwoken ) Call( c, "OnDestroy" );
				if( g.mTransform.mParent != null ) g.mTransform.mParent.mChildren.Remove( g.mTransform );
				g.mTransform.mParent = null;
				foreach( GameObject x in all ) { MarkDestroyed( x ); sLive.Remove( x ); }
			}
			else
			{
				Component c = (Component)o;
				// A Transform is left in place with no message; Unity also refuses to destroy a
				// Transform, but it logs an error saying so.
				if( c is Transform ) return;
				if( c is Behaviour && c.mGameObject.activeInHierarchy ) Disable( (Behaviour)c );
				if( c.mAwoken ) Call( c, "OnDestroy" );
				c.mGameObject.mComponents.Remove( c );
				c.mDestroyed = true;
			}
		}

		static void MarkDestroyed( GameObject g )
		{
			g.mDestroyed = true;
			foreach( Component c in g.mComponents ) c.mDestroyed = true;
		}

		//---------------------------------------------------------------- frames

		/// <summary>One frame: input, Start, physics, Update, coroutines, LateUpdate, end of frame, Destroy.</summary>
		public static void Step( float dt = FRAME )
		{
			Time.Advance( dt );
			Input.NextFrame();
			foreach( Behaviour b in Behaviours() )
				if( !b.mStarted && Runs( b ) ) { b.mStarted = true; Call( b, "Start" ); }
			// Physics is stepped exactly once per Step, whatever dt is; Unity steps physics on a
			// fixed timestep, so a long frame there may hold several physics steps and a short one
			// none.
			Physics.Simulate();
			foreach( Behaviour b in Behaviours() ) if( b.mStarted && Runs( b ) ) Call( b, "Update" );
			ResumeCoroutines( false );
			foreach( Behaviour b in Behaviours() ) if( b.mStarted && Runs( b ) ) Call( b, "LateUpdate" );
			ResumeCoroutines( true );
			while( sDestroyQueue.Count > 0 )
			{
				Object[] q = sDestroyQueue.ToArray();
				sDestroyQueue.Clear();
				foreach( Object o in q ) DestroyNow( o );
			}
		}

		public static void Run( float seconds )
		{
			int frames = (int)Math.Round( seconds / FRAME );
			for( int i = 0; i < frames && !QuitRequested; i++ ) Step( FRAME );
		}

		public static void TouchDown( Vector2 screenPos, int finger = 0 ) { Input.Feed( finger, TouchPhase.Began, screenPos ); }
		public static void TouchMove( Vector2 screenPos, int finger = 0 ) { Input.Feed( finger, TouchPhase.Moved, screenPos ); }
		public static void TouchUp( int finger = 0 ) { Input.Feed( finger, TouchPhase.Ended, null ); }
		public static void PressKey( KeyCode key ) { Input.FeedKey( key ); }

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach( GameObject g in sLive )
				if( !g.mDestroyed && g.activeInHierarchy )
					foreach( Component c in g.mComponents ) if( c is Behaviour ) list.Add( (Behaviour)c );
			return list;
		}
		static bool Runs( Behaviour b ) { return !b.mDestroyed && b.mEnabled && b.mAwoken && b.mGameObject.activeInHierarchy; }

		//---------------------------------------------------------------- messages

		static MethodInfo[] Methods( Type type, string name )
		{
			string key = type.AssemblyQualifiedName + ":" + name;
			MethodInfo[] found;
			if( sMethods.TryGetValue( key, out found ) ) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for( Type t = type; t != null && t != typeof( Component ); t = t.BaseType )
				foreach( MethodInfo m in t.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
					if( m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition ) list.Add( m );
			found = list.ToArray();
			sMethods[key] = found;
			return found;
		}

		/// <summary>Calls the most-derived method of that name with no parameter.</summary>
		internal static bool Call( Component c, string name )
		{
			foreach( MethodInfo m in Methods( c.GetType(), name ) )
				if( m.GetParameters().Length == 0 ) { Invoke( c, m, null ); return true; }
			return false;
		}

		/// <summary>Calls the most-derived method of that name taking one argument (or none).</summary>
		internal static bool Call( Component c, string name, object arg, bool hasArg )
		{
			MethodInfo[] ms = Methods( c.GetType(), name );
			foreach( MethodInfo m in ms )
			{
				ParameterInfo[] ps = m.GetParameters();
				if( ps.Length == 1 && ( ( arg == null && hasArg ) || ps[0].ParameterType.IsInstanceOfType( arg ) ) ) { Invoke( c, m, new object[] { arg } ); return true; }
			}
			foreach( MethodInfo m in ms )
			{
				ParameterInfo[] ps = m.GetParameters();
				if( ps.Length == 0 ) { Invoke( c, m, null ); return true; }
				// With no argument sent, a one-parameter method still runs and gets its parameter
				// type's default value (0, false or null); Unity logs an error instead and does
				// not call it.
				if( !hasArg ) { Invoke( c, m, new object[] { ps[0].ParameterType.IsValueType ? Activator.CreateInstance( ps[0].ParameterType ) : null } ); return true; }
			}
			return false;
		}

		static void Invoke( Component c, MethodInfo m, object[] args )
		{
			try
			{
				object r = m.Invoke( c, args );
				if( r is IEnumerator && c is MonoBehaviour ) StartCoroutine( (MonoBehaviour)c, (IEnumerator)r );
			}
			catch( TargetInvocationException e ) { Report( e.InnerException ); }
		}

		internal static void Report( Exception e )
		{
			Errors.Add( e );
			Print( "[Exception] " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace );
		}

		internal static void SendMessage( GameObject g, string name, object arg, bool hasArg )
		{
			bool any = false;
			foreach( Component c in g.mComponents.ToArray() )
				if( !( c is Behaviour ) || ( (Behaviour)c ).mEnabled ) any |= Call( c, name, arg, hasArg );
			if( !any ) Print( "SendMessage " + name + " has no receiver on " + g.name );
		}

		internal static void SendTrigger( GameObject g, Collider other )
		{
			// Only enabled Behaviours get OnTriggerEnter here; Unity sends trigger messages to
			// disabled MonoBehaviours as well, so a disabled script that reacts to triggers
			// behaves differently under this host.
			foreach( Component c in g.mComponents.ToArray() )
				if( c is Behaviour && ( (Behaviour)c ).mEnabled ) Call( c, "OnTriggerEnter", other, true );
		}

		/// <summary>OnApplicationQuit to every live component, then PlayerPrefs written, as the engine does when the program ends.</summary>
		public static void Quit()
		{
			QuitRequested = true;
			// The world stays live afterwards: OnDisable and OnDestroy, which Unity sends after
			// OnApplicationQuit as it tears the scene down, arrive here only when Reset is called.
			foreach( Behaviour b in Behaviours() ) Call( b, "OnApplicationQuit" );
			PlayerPrefs.Save();
		}

		//---------------------------------------------------------------- coroutines

		class CoRun
		{
			public MonoBehaviour mOwner;
			public Stack<IEnumerator> mStack = new Stack<IEnumerator>();
			public object mWait;
			public float mWakeTime;
			public int mFrame;
			public Coroutine mHandle = new Coroutine();
		}

		internal static Coroutine StartCoroutine( MonoBehaviour owner, IEnumerator routine )
		{
			CoRun r = new CoRun();
			r.mOwner = owner;
			r.mStack.Push( routine );
			Advance( r );
			if( !r.mHandle.mDone ) sCoroutines.Add( r );
			return r.mHandle;
		}

		static void Advance( CoRun r )
		{
			r.mFrame = Time.frameCount;
			while( r.mStack.Count > 0 )
			{
				IEnumerator top = r.mStack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch( Exception e ) { Report( e ); r.mStack.Clear(); break; }
				if( !more ) { r.mStack.Pop(); continue; }
				object cur = top.Current;
				if( cur is IEnumerator ) { r.mStack.Push( (IEnumerator)cur ); continue; }
				r.mWait = cur;
				if( cur is WaitForSeconds ) r.mWakeTime = Time.time + ( (WaitForSeconds)cur ).mSeconds;
				return;
			}
			r.mHandle.mDone = true;
		}

		static void ResumeCoroutines( bool endOfFrame )
		{
			foreach( CoRun r in sCoroutines.ToArray() )
			{
				if( r.mHandle.mDone ) continue;
				if( !r.mOwner || !r.mOwner.mGameObject.activeInHierarchy ) { r.mHandle.mDone = true; continue; }
				bool go;
				if( r.mWait is WaitForEndOfFrame ) go = endOfFrame;
				else if( endOfFrame || r.mFrame == Time.frameCount ) go = false;
				else if( r.mWait is WaitForSeconds ) go = Time.time >= r.mWakeTime;
				else if( r.mWait is Coroutine ) go = ( (Coroutine)r.mWait ).mDone;
				else go = true;
				if( go ) Advance( r );
			}
			sCoroutines.RemoveAll( r => r.mHandle.mDone );
		}

		//---------------------------------------------------------------- Instantiate

		internal static Object Clone( Object original, Vector3? position, Quaternion? rotation )
		{
			GameObject src = original is Component ? ( (Component)original ).mGameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>( ReferenceEqualityComparer.Instance );
			GameObject copy = CopyTree( src, null, map );
			copy.name = src.name + "(Clone)";
			foreach( KeyValuePair<Object, Object> p in map )
				if( p.Key is Component ) CopyFields( p.Key, p.Value, map );
			if( position.HasValue ) copy.mTransform.mLocalPosition = position.Value;
			if( rotation.HasValue ) copy.mTransform.mLocalRotation = rotation.Value;
			if( !position.HasValue && src.mTransform.mParent != null )
			{
				copy.mTransform.mLocalPosition = src.mTransform.position;
				copy.mTransform.mLocalRotation = src.mTransform.rotation;
			}
			List<GameObject> all = new List<GameObject>();
			Walk( copy, all );
			if( copy.mLive ) WakeAll( all );
			return map[original];
		}

		static GameObject CopyTree( GameObject src, Transform parent, Dictionary<Object, Object> map )
		{
			GameObject g = new GameObject( src.name );
			g.tag = src.tag; g.layer = src.layer; g.mActiveSelf = src.mActiveSelf;
			map[src] = g;
			if( src.mTransform.GetType() != typeof( Transform ) ) g.mTransform.ReplaceWith( (Transform)Activator.CreateInstance( src.mTransform.GetType(), true ) );
			map[src.mTransform] = g.mTransform;
			g.mTransform.mParent = parent;
			if( parent != null ) parent.mChildren.Add( g.mTransform );
			foreach( Component c in src.mComponents )
			{
				if( c is Transform ) continue;
				Component n = (Component)Activator.CreateInstance( c.GetType(), true );
				g.Attach( n );
				map[c] = n;
			}
			foreach( Transform t in src.mTransform.mChildren ) CopyTree( t.mGameObject, g.mTransform, map );
			return g;
		}

		static readonly Assembly sEngine = typeof( Object ).Assembly;

		static void CopyFields( object from, object to, Dictionary<Object, Object> map )
		{
			for( Type t = from.GetType(); t != null && t != typeof( Object ) && t != typeof( object ); t = t.BaseType )
			{
				bool engine = t.Assembly == sEngine;
				foreach( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
				{
					// engine bookkeeping stays with each object; a Behaviour's enabled flag and a Transform's local values are copied
					if( t == typeof( Component ) || t == typeof( Behaviour ) && f.Name != "mEnabled" ) continue;
					if( t == typeof( Transform ) && ( f.Name == "mParent" || f.Name == "mChildren" ) ) continue;
					if( !engine && ( f.IsInitOnly || ( f.Attributes & FieldAttributes.NotSerialized ) != 0 || !( f.IsPublic || f.IsDefined( typeof( SerializeField ), true ) ) ) ) continue;
					f.SetValue( to, CloneValue( f.GetValue( from ), map ) );
				}
			}
		}

		static object CloneValue( object v, Dictionary<Object, Object> map )
		{
			if( v == null || v is string || v.GetType().IsValueType ) return v;
			if( v is Object )
			{
				Object o;
				return map.TryGetValue( (Object)v, out o ) ? o : v;
			}
			if( v is Array )
			{
				Array a = (Array)v;
				Array n = Array.CreateInstance( a.GetType().GetElementType(), a.Length );
				for( int i = 0; i < a.Length; i++ ) n.SetValue( CloneValue( a.GetValue( i ), map ), i );
				return n;
			}
			if( v is IList && v.GetType().IsGenericType )
			{
				IList n = (IList)Activator.CreateInstance( v.GetType() );
				foreach( object e in (IList)v ) n.Add( CloneValue( e, map ) );
				return n;
			}
			// A plain delegate field is copied, and it points at the copied object when its target
			// was in the copied tree; Unity does not serialize such fields, so its copy keeps the
			// field's initial value.
			if( v is Delegate )
			{
				Delegate d = (Delegate)v;
				Object target;
				if( d.Target is Object && map.TryGetValue( (Object)d.Target, out target ) ) return Delegate.CreateDelegate( d.GetType(), target, d.Method );
				return v;
			}
			if( ( v.GetType().Attributes & TypeAttributes.Serializable ) != 0 && !( v.GetType().Namespace ?? "" ).StartsWith( "System" ) )
			{
				object n = Activator.CreateInstance( v.GetType(), true );
				CopyFields( v, n, map );
				return n;
			}
			// Anything else, such as a Dictionary or an instance of a class not marked
			// Serializable, ends up shared by the original and the copy; Unity leaves such
			// unserialized fields at their initial value in the copy.
			return v;
		}
	}
}
