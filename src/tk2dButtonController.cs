using UnityEngine;


/// <summary>
/// Adds access to the tk2dButton on the same GameObject to the sprite wrapper.
/// </summary>
public class tk2dButtonController : tk2dSpriteController
{

	//----------------------------------
	//ボタン
	tk2dButton	mButton;

	/// <summary>
	/// ボタン
	/// </summary>
	public tk2dButton Button {
		get {
			// Looked up on first use and cached afterwards.
			if( mButton == null ){
				mButton=transform.GetComponent<tk2dButton>();
			}
			return mButton;
		}
	}
	/// <summary>
	/// テキスト
	/// </summary>
	public TextMesh	mText;

	/// <summary>
	/// テキスト（プロパティ）
	/// </summary>
	public TextMesh		Text
	{
		get {
			return mText;
		}
	}

    /// <summary>
    /// テクスチャ名Down
    /// </summary>
    public string TextureNameDown
    {
        set
        {
            Button.buttonDownSprite = value;
            // UpdateSpriteIds is called after every name change so the button picks up the new
            // name.
            Button.UpdateSpriteIds();
        }
    }
        
    /// <summary>
    /// テクスチャ名Press
    /// </summary>
    public string TextureNamePressed
    {
        set
        {
            Button.buttonPressedSprite = value;
            Button.UpdateSpriteIds();
        }
    }
        
	/// <summary>
	/// テクスチャ名Up
	/// </summary>
	public string TextureNameUp
	{
		set {
			Button.buttonUpSprite = value; 
			Button.UpdateSpriteIds();
		}
	}
		
	/// <summary>
	/// Target	
	/// </summary>
	public void SetTarget( GameObject _target )
	{
		// SetTarget and SendTarget write the same button field, so either form may be used.
		Button.targetObject = _target;
	}
    /// <summary>
	/// Target	
	/// </summary>
    public GameObject SendTarget
	{
        get {
            return Button.targetObject;
        }
        set
        {
            Button.targetObject = value;
        }
	}
		
		
	/// <summary>
	/// メッセージ
	/// </summary>
	public void	SetMessageName( string _name )
	{
		// SetMessageName and MessageName write the same button field.
		Button.messageName	=_name;
	}
    /// <summary>
	/// メッセージ
	/// </summary>
    public string MessageName
	{
		get {
			return Button.messageName;
		}
        set
        {
            Button.messageName = value;
        }
    }

}
