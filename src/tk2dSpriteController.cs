/*
 * Lets a tk2d sprite's position, scale, color and sprite name be set one value at a time. All
 * members go through the cached Sprite property, and TextureName caches the name, which Start can
 * switch to an English variant.
 */
using UnityEngine;

//2dスプライトをプロパティで設定できるように
public class tk2dSpriteController : MonoBehaviour {
	
	//英語の時は変更するかどうか
	public bool	ENGLISH_CHANGE_FLG;

	//スプライトコンポーネント
	protected tk2dSprite mThisSprite;
	//テクスチャ名
	protected string	mTextureName;


  /// <summary>
  /// On non-Japanese systems with ENGLISH_CHANGE_FLG set, appends Define.TEXTURE_ENGLISH_NAME to
  /// the current name and switches sprites, e.g. "title" becomes "title_english"; a name set before
  /// Start gets the suffix too.
  /// </summary>
  public void Start()
  {
		if (Define.IsEnglishLanguage() && ENGLISH_CHANGE_FLG)
    {
			TextureName	= TextureName +Define.TEXTURE_ENGLISH_NAME;
      Debug.Log("TextureName = " + TextureName);
    }
  }


	//--------------------------------------------
	//大きさを取る
	public Vector3 GetSize()
	{
		return Sprite.GetBounds().size;
	}
	/// <summary>
	/// 場所変更
	/// </summary>
	public void	SetPositionX( float	x )
	{	
		// Works in world space; the Vector3 is a copy, so one axis is changed and the whole
		// position written back.
		Vector3	v=Sprite.transform.position;
		v.x=x;
		Sprite.transform.position=v;
	}
	/// <summary>
	/// 場所変更
	/// </summary>
	public void	SetPositionY( float	y )
	{	
		Vector3	v=Sprite.transform.position;
		v.y=y;
		Sprite.transform.position=v;
	}
	/// <summary>
	/// 場所変更
	/// </summary>
	public void	SetPositionZ( float	z )
	{	
		Vector3	v=Sprite.transform.position;
		v.z=z;
		Sprite.transform.position=v;
	}

	/// <summary>
	/// 大きさ変更
	/// </summary>
	public void SetScale( float scale )
	{	
		// Sets x and y to one value and keeps z, e.g. 2 turns (1,1,1) into (2,2,1).
		Vector3	v=Sprite.scale;
		v.x=v.y=scale;
		Sprite.scale=v;	
	}
	/// <summary>
	/// 大きさ変更
	/// </summary>
	public void SetScale( float width , float height )
	{	
		Vector3	v=Sprite.scale;
		v.x=width;
		v.y=height;
		Sprite.scale=v;	
	}
	/// <summary>
	/// 大きさ変更
	/// </summary>
	public void SetScale( Vector2 scale )
	{	
		// The Vector2 converts to a Vector3 with z set to 0.
		Sprite.scale=scale;
	}

	public void	SetCollectionData( tk2dSpriteCollectionData newCollection )
	{
		// Always shows sprite id 0 of the new collection.
		Sprite.SetSprite(newCollection, 0);
	}
	//--------------------------------------------
	//スプライトコンポーネントの取得
	public tk2dSprite Sprite
	{
		get 
		{
			// Fetched on first access and reused afterwards.
			if( null==mThisSprite  ){
				mThisSprite=GetComponent<tk2dSprite>();	
			}
			return mThisSprite;
		}		
	}
	//--------------------------------------------
	//アサイン Rカラー
	public float ColorR 
	{
		get {
			return Sprite.color.r;
		}
		set {
			// Color is a struct, so the channel is changed on a copy and written back, keeping the
			// other channels.
			Color c=Sprite.color;
			c.r=value;
			Sprite.color=c;
		}
	}
	//--------------------------------------------
	//アサイン Gカラー
	public float ColorG
	{
		get {
			return Sprite.color.g;
		}
		set {
			Color c=Sprite.color;
			c.g=value;
			Sprite.color=c;
		}
	}
	//--------------------------------------------
	//アサイン Bカラー
	public float ColorB
	{
		get {
			return Sprite.color.b;
		}
		set {
			Color c=Sprite.color;
			c.b=value;
			Sprite.color=c;
		}
	}
	//--------------------------------------------
	//アサイン Aカラー
	public float ColorA
	{
		get {
			return Sprite.color.a;
		}
		set {
			Color c=Sprite.color;
			c.a=value;
			Sprite.color=c;
		}
	}

	//--------------------------------------------
	//アサイン カラー
	public Color SpriteColor
	{
		get {
			return Sprite.color;
		}
		set {
			Sprite.color=value;
		}
	}
	
	//--------------------------------------------
	//アサイン
	public string TextureName 
    {
		get {
            // Filled from the sprite on first read; later reads return the cached name, which the
            // setter keeps current.
            if( mTextureName==null ){
                mTextureName=Sprite.GetTextureName();
            }

			return mTextureName;
		}
		set {
            mTextureName=value;
			// Changes the shown sprite by resolving the name to an id.
			Sprite.spriteId=Sprite.GetSpriteIdByName( value );
		}
	}
	
	//--------------------------------------------
	//アサイン
	public Vector2 Scale
	{
		get {
			return Sprite.scale;
		}
		
		set {
			// Goes through SetScale(Vector2), so z becomes 0; the getter drops z.
			SetScale(value );
		}
	}
	
	
	//--------------------------------------------
	//アサイン
	public float ScaleX
	{
		get {
			return Sprite.scale.x;
		}
		set {
			//大きさを指定
			Vector3 scaleV	=Sprite.scale;
			scaleV.x=value;
			Sprite.scale=scaleV;
		}
	}

    //--------------------------------------------
    //アサイン
	public float ScaleY
	{
		get {
			return Sprite.scale.y;
		}
		set {
			//大きさを指定
			Vector3 scaleV	=Sprite.scale;
			scaleV.y=value;
			Sprite.scale=scaleV;
		}
	}
	
	
	//--------------------------------------------
	//大きさを取る
	public Vector3 Size
	{
		get {
			return Sprite.GetBounds().size;
		}
	}

}
