// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): destroyed objects compare equal to null, components live on game objects, and the
// engine's messages are delivered by EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Object
	{
		internal bool mDestroyed;
		string mName = "";

		public string name
		{
			get { return this is Component ? ((Component)this).gameObject.mName : mName; }
			set { if( this is Component ) ((Component)this).gameObject.mName = value; else mName = value; }
		}

		static bool IsNull( Object o ) { return (object)o == null || o.mDestroyed; }

		public static implicit operator bool( Object o ) { return !IsNull( o ); }
		public static bool operator ==( Object a, Object b )
		{
			if( IsNull( a ) || IsNull( b ) ) return IsNull( a ) && IsNull( b );
			return ReferenceEquals( a, b );
		}
		public static bool operator !=( Object a, Object b ) { return !( a == b ); }
		public override bool Equals( object o ) { return o is Object ? this == (Object)o : ( o == null && IsNull( this ) ); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode( this ); }
		/// <summary>
		/// This returns only the name. Unity's ToString adds the type in parentheses after the
		/// name.
		/// </summary>
		public override string ToString() { return name; }

		/// <summary>Destroys at the end of the frame (OnDisable and OnDestroy first).</summary>
		public static void Destroy( Object o ) { if( o ) EngineHost.QueueDestroy( o ); }
		/// <summary>
		/// This does nothing in this stub. In Unity it marks the object so that it survives loading
		/// a new scene.
		/// </summary>
		public static void DontDestroyOnLoad( Object o ) { }

		public static Object FindObjectOfType( Type type )
		{
			foreach( GameObject g in EngineHost.LiveObjects )
			{
				if( !g.activeInHierarchy ) continue;
				foreach( Component c in g.mComponents ) if( type.IsInstanceOfType( c ) ) return c;
			}
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType( typeof( T ) ); }

		public static Object Instantiate( Object original ) { return EngineHost.Clone( original, null, null ); }
		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation ) { return EngineHost.Clone( original, position, rotation ); }
		public static T Instantiate<T>( T original ) where T : Object { return (T)EngineHost.Clone( original, null, null ); }
		public static T Instantiate<T>( T original, Vector3 position, Quaternion rotation ) where T : Object { return (T)EngineHost.Clone( original, position, rotation ); }
	}

	public sealed partial class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal Transform mTransform;
		internal bool mActiveSelf = true;
		internal bool mLive;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this( "New Game Object" ) { }
		public GameObject( string name )
		{
			this.name = name;
			mLive = !EngineHost.Loading;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add( mTransform );
			if( mLive ) EngineHost.AddLive( this );
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return mActiveSelf && ( mTransform.mParent == null || mTransform.mParent.mGameObject.activeInHierarchy ); }
		}

		public void SetActive( bool value )
		{
			if( mActiveSelf == value ) return;
			EngineHost.ChangeActive( this, () => mActiveSelf = value );
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent( typeof( T ) ); }
		public Component AddComponent( Type type )
		{
			if( typeof( Transform ).IsAssignableFrom( type ) ) return mTransform.ReplaceWith( (Transform)Activator.CreateInstance( type, true ) );
			Component c = (Component)Activator.CreateInstance( type, true );
			Attach( c );
			if( mLive && activeInHierarchy ) EngineHost.Wake( c );
			return c;
		}
		internal void Attach( Component c ) { c.mGameObject = this; mComponents.Add( c ); }

		public T GetComponent<T>() { foreach( Component c in mComponents ) if( c is T ) return (T)(object)c; return default( T ); }
		public Component GetComponent( Type type ) { foreach( Component c in mComponents ) if( type.IsInstanceOfType( c ) ) return c; return null; }
		public T[] GetComponents<T>() { List<T> l = new List<T>(); foreach( Component c in mComponents ) if( c is T ) l.Add( (T)(object)c ); return l.ToArray(); }

		public T GetComponentInChildren<T>( bool includeInactive = false )
		{
			T[] all = GetComponentsInChildren<T>( includeInactive );
			return all.Length > 0 ? all[0] : default( T );
		}
		public T[] GetComponentsInChildren<T>( bool includeInactive = false )
		{
			List<T> l = new List<T>();
			Collect( this, includeInactive, l );
			return l.ToArray();
		}
		static void Collect<T>( GameObject g, bool includeInactive, List<T> l )
		{
			if( !includeInactive && !g.activeInHierarchy ) return;
			foreach( Component c in g.mComponents ) if( c is T ) l.Add( (T)(object)c );
			foreach( Transform t in g.mTransform.mChildren.ToArray() ) Collect( t.mGameObject, includeInactive, l );
		}
		public T GetComponentInParent<T>()
		{
			for( Transform t = mTransform; t != null; t = t.mParent )
			{
				T c = t.mGameObject.GetComponent<T>();
				if( c != null ) return c;
			}
			return default( T );
		}

		public void SendMessage( string methodName ) { EngineHost.SendMessage( this, methodName, null, false ); }
		public void SendMessage( string methodName, object value ) { EngineHost.SendMessage( this, methodName, value, true ); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public partial class Component : Object
	{
		internal GameObject mGameObject;
		internal bool mAwoken;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.mTransform; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
		public Component GetComponent( Type type ) { return mGameObject.GetComponent( type ); }
		public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>( bool includeInactive = false ) { return mGameObject.GetComponentInChildren<T>( includeInactive ); }
		public T[] GetComponentsInChildren<T>( bool includeInactive = false ) { return mGameObject.GetComponentsInChildren<T>( includeInactive ); }
		public T GetComponentInParent<T>() { return mGameObject.GetComponentInParent<T>(); }

		public void SendMessage( string methodName ) { mGameObject.SendMessage( methodName ); }
		public void SendMessage( string methodName, object value ) { mGameObject.SendMessage( methodName, value ); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public partial class Behaviour : Component
	{
		internal bool mEnabled = true;
		internal bool mEnableCalled;
		internal bool mStarted;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if( mEnabled == value ) return;
				mEnabled = value;
				if( mGameObject != null && mGameObject.mLive && mGameObject.activeInHierarchy && mAwoken )
				{
					if( value ) EngineHost.Enable( this ); else EngineHost.Disable( this );
				}
			}
		}
	}

	public partial class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine( IEnumerator routine ) { return EngineHost.StartCoroutine( this, routine ); }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal bool mDone; }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds( float seconds ) { mSeconds = seconds; }
	}
}
