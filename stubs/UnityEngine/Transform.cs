// Stand-in for the game engine's Transform and RectTransform: parent and children, local and world
// position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Transform : Component, IEnumerable
	{
		internal Vector3 mLocalPosition;
		internal Quaternion mLocalRotation = Quaternion.identity;
		internal Vector3 mLocalScale = Vector3.one;
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();

		public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
		public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.TransformPoint( mLocalPosition ); }
			set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint( value ); }
		}
		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : Quaternion.Inverse( mParent.rotation ) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler( value ); } }
		public Vector3 lossyScale
		{
			get { return mParent == null ? mLocalScale : Vector3.Scale( mParent.lossyScale, mLocalScale ); }
		}

		public Transform parent { get { return mParent; } set { SetParent( value, true ); } }
		public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }

		public void SetParent( Transform p ) { SetParent( p, true ); }
		public void SetParent( Transform p, bool worldPositionStays )
		{
			if( p == mParent ) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			EngineHost.ChangeActive( mGameObject, () =>
			{
				if( mParent != null ) mParent.mChildren.Remove( this );
				mParent = p;
				if( p != null ) p.mChildren.Add( this );
			} );
			if( worldPositionStays )
			{
				position = pos; rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				mLocalScale = new Vector3( ps.x != 0 ? scale.x / ps.x : scale.x, ps.y != 0 ? scale.y / ps.y : scale.y, ps.z != 0 ? scale.z / ps.z : scale.z );
			}
		}

		public Vector3 TransformPoint( Vector3 v ) { return position + rotation * Vector3.Scale( lossyScale, v ); }
		public Vector3 InverseTransformPoint( Vector3 v )
		{
			Vector3 s = lossyScale;
			Vector3 l = Quaternion.Inverse( rotation ) * ( v - position );
			return new Vector3( s.x != 0 ? l.x / s.x : 0, s.y != 0 ? l.y / s.y : 0, s.z != 0 ? l.z / s.z : 0 );
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate( Vector3 v ) { position += rotation * v; }
		public void Translate( float x, float y, float z ) { Translate( new Vector3( x, y, z ) ); }
		public void Rotate( float x, float y, float z ) { mLocalRotation = mLocalRotation * Quaternion.Euler( x, y, z ); }

		/// <summary>AddComponent of a Transform type turns this transform into that type (RectTransform).</summary>
		internal Transform ReplaceWith( Transform t )
		{
			GameObject g = mGameObject;
			t.mGameObject = g; t.mLocalPosition = mLocalPosition; t.mLocalRotation = mLocalRotation; t.mLocalScale = mLocalScale;
			t.mParent = mParent; t.mChildren = mChildren;
			if( mParent != null ) mParent.mChildren[mParent.mChildren.IndexOf( this )] = t;
			foreach( Transform c in mChildren ) c.mParent = t;
			g.mComponents[g.mComponents.IndexOf( this )] = t;
			g.mTransform = t;
			return t;
		}
	}

	public partial class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition
		{
			// Here this is simply the local x and y; Unity measures it from the anchor reference
			// point, so the two differ there unless the anchors and pivot sit at the parent's
			// centre.
			get { return new Vector2( mLocalPosition.x, mLocalPosition.y ); }
			set { mLocalPosition = new Vector3( value.x, value.y, mLocalPosition.z ); }
		}
	}
}
