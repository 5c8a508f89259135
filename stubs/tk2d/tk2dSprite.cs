// Stand-in for the 2D sprite toolkit's sprite components (tk2dSprite, tk2dSlicedSprite): which sprite
// of which collection is shown, its colour and its own scale. Nothing is drawn; the size is real:
// GetBounds gives the local bounds (sprite size x scale), and a sprite whose definition has a box
// collider keeps the BoxCollider beside it at that size.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	tk2dSpriteCollectionData mCollection;
	int mSpriteId;
	Color mColor = Color.white;
	Vector3 mScale = Vector3.one;

	public int spriteId
	{
		get { return mSpriteId; }
		set
		{
			if( mCollection == null || !mCollection.IsValidSpriteId( value ) )
			{
				// -1 is a name GetSpriteIdByName did not find; it has said so already.
				if( value != -1 ) EngineHost.Print( "tk2dSprite " + name + ": no sprite id " + value + " in " + CollectionName() );
				return;
			}
			mSpriteId = value;
			Build();
		}
	}

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public Vector3 scale
	{
		get { return mScale; }
		set { mScale = value; Build(); }
	}

	/// <summary>The shown sprite's definition (null without a collection).</summary>
	public tk2dSpriteDefinition CurrentSprite
	{
		get { return mCollection != null && mCollection.IsValidSpriteId( mSpriteId ) ? mCollection.spriteDefinitions[mSpriteId] : null; }
	}

	/// <summary>The id in the current collection, or -1 (and a printed line) when it has no such sprite.</summary>
	public int GetSpriteIdByName( string _name )
	{
		int id = mCollection == null ? -1 : mCollection.GetSpriteIdByName( _name );
		if( id == -1 ) EngineHost.Print( "tk2dSprite " + name + ": no sprite \"" + _name + "\" in " + CollectionName() );
		return id;
	}

	string CollectionName()
	{
		return mCollection == null ? "(no collection)" : mCollection.name;
	}

	/// <summary>The shown sprite's name ("" without one).</summary>
	public string GetTextureName()
	{
		return CurrentSprite == null ? "" : CurrentSprite.name;
	}

	public void SetSprite( tk2dSpriteCollectionData _collection, int _id )
	{
		mCollection = _collection;
		spriteId = _id;
	}

	public void SetSprite( tk2dSpriteCollectionData _collection, string _name )
	{
		mCollection = _collection;
		spriteId = GetSpriteIdByName( _name );
	}

	/// <summary>Local bounds: centred on the object, the sprite's size times the sprite scale.</summary>
	public Bounds GetBounds()
	{
		Vector2 s = BaseSize();
		return new Bounds( Vector3.zero, new Vector3( Mathf.Abs( s.x * mScale.x ), Mathf.Abs( s.y * mScale.y ), 0f ) );
	}

	protected virtual Vector2 BaseSize()
	{
		return CurrentSprite == null ? Vector2.zero : CurrentSprite.size;
	}

	void Awake()
	{
		Build();
	}

	/// <summary>Fits the BoxCollider beside it when the sprite's definition asks for a box collider.</summary>
	protected void Build()
	{
		if( CurrentSprite == null || !CurrentSprite.boxCollider ) return;
		BoxCollider box = GetComponent<BoxCollider>();
		if( box == null ) return;
		Bounds b = GetBounds();
		box.center = Vector3.zero;
		box.size = new Vector3( b.size.x, b.size.y, box.size.z );
	}
}

public class tk2dSlicedSprite : tk2dSprite
{
	Vector2 mDimensions = new Vector2( 50f, 50f );

	/// <summary>Size in pixels at scale 1; it replaces the sprite's own size.</summary>
	public Vector2 dimensions
	{
		get { return mDimensions; }
		set { mDimensions = value; Build(); }
	}

	protected override Vector2 BaseSize()
	{
		return mDimensions;
	}
}
