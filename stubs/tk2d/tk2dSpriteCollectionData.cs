// Stand-in for the 2D sprite toolkit's sprite collection (tk2dSpriteCollectionData and its sprite
// definitions): a list of named sprites with their sizes in pixels. The art itself is blank.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class tk2dSpriteDefinition
{
	public string name;
	/// <summary>Size in pixels (= world units) at scale 1.</summary>
	public Vector2 size;
	/// <summary>The sprite sizes a BoxCollider on its object to itself (the toolkit's box collider type).</summary>
	public bool boxCollider;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public List<tk2dSpriteDefinition> spriteDefinitions = new List<tk2dSpriteDefinition>();

	/// <summary>Host-facing: adds a sprite and returns its id (ids count from 0 in the order added).</summary>
	public int AddSprite( string _name, float _width, float _height, bool _boxCollider = false )
	{
		tk2dSpriteDefinition def = new tk2dSpriteDefinition();
		def.name = _name;
		def.size = new Vector2( _width, _height );
		def.boxCollider = _boxCollider;
		spriteDefinitions.Add( def );
		return spriteDefinitions.Count - 1;
	}

	/// <summary>The id of the sprite of that name, or -1 when the collection has none.</summary>
	public int GetSpriteIdByName( string _name )
	{
		for( int i = 0; i < spriteDefinitions.Count; i++ )
		{
			if( spriteDefinitions[i].name == _name ) return i;
		}
		return -1;
	}

	public bool IsValidSpriteId( int _id )
	{
		return _id >= 0 && _id < spriteDefinitions.Count;
	}
}
