// Stand-in for the 2D sprite toolkit's button (tk2dButton): it reads finger 0 (touch, or the mouse)
// itself each frame. A touch that goes down over its collider (the nearest one hit by a ray from the
// camera) shows the down sprite; releasing it over the collider shows the up sprite and sends
// messageName to targetObject; releasing it elsewhere only shows the up sprite again.
// An empty sprite name leaves the shown sprite as it is. The pressed sprite's id is kept but not shown.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";
	public string buttonDownSprite = "";
	public string buttonUpSprite = "";
	public string buttonPressedSprite = "";

	int mButtonDownSpriteId = -1;
	int mButtonUpSpriteId = -1;
	int mButtonPressedSpriteId = -1;
	bool mHeld;

	void Start()
	{
		UpdateSpriteIds();
	}

	/// <summary>Looks the three sprite names up again in the sprite's collection.</summary>
	public void UpdateSpriteIds()
	{
		mButtonDownSpriteId = SpriteId( buttonDownSprite );
		mButtonUpSpriteId = SpriteId( buttonUpSprite );
		mButtonPressedSpriteId = SpriteId( buttonPressedSprite );
	}

	int SpriteId( string _name )
	{
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		if( sprite == null || string.IsNullOrEmpty( _name ) ) return -1;
		return sprite.GetSpriteIdByName( _name );
	}

	void ShowSprite( int _id )
	{
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		if( sprite != null && _id != -1 ) sprite.spriteId = _id;
	}

	void Update()
	{
		bool down = false;
		bool up = false;
		Vector2 pos = Vector2.zero;
		bool found = false;
		foreach( Touch t in Input.touches )
		{
			if( t.fingerId != 0 ) continue;
			found = true;
			down = t.phase == TouchPhase.Began;
			up = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
			pos = t.position;
		}
		if( !found )
		{
			down = Input.GetMouseButtonDown( 0 );
			up = Input.GetMouseButtonUp( 0 );
			pos = Input.mousePosition;
		}

		if( down && IsOver( pos ) )
		{
			mHeld = true;
			ShowSprite( mButtonDownSpriteId );
		}
		else if( up && mHeld )
		{
			mHeld = false;
			ShowSprite( mButtonUpSpriteId );
			if( IsOver( pos ) && targetObject != null && !string.IsNullOrEmpty( messageName ) )
			{
				targetObject.SendMessage( messageName );
			}
		}
	}

	void OnDisable()
	{
		mHeld = false;
	}

	bool IsOver( Vector2 _screenPos )
	{
		RaycastHit hit;
		if( Camera.main == null || !Physics.Raycast( Camera.main.ScreenPointToRay( _screenPos ), out hit ) ) return false;
		return hit.collider.gameObject == gameObject;
	}
}
