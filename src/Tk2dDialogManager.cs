/*
 * Opens a message dialog with one or more buttons and routes a button press to a per-button
 * GameObject and method name. Awake records the prefab's text, window and button-row layout. Each
 * OpenDialog can override those values or restore them with -1. Buttons are shown and spaced
 * evenly across the window width. ClickButton closes the dialog first and only then sends the
 * stored message, so the receiver can open a new dialog immediately.
 */
using UnityEngine;

//ゲーム内のメッセージダイアログ
//
//	想定する階層(プレハブで作る)
//	このオブジェクト(Tk2dDialogManager。常にアクティブ)
//	└ mDialogObj               ダイアログ本体。開いている間だけアクティブ
//	   ├ mWindow               ウィンドウ(tk2dSlicedController + tk2dSlicedSprite)。後ろのボタンを押させないよう BoxCollider で覆う
//	   ├ mText                 メッセージ(TextMesh)
//	   └ mButtonRoot           ボタンの親
//	      ├ BUTTON_BASE_NAME + "0"   ボタン(tk2dButton : targetObject は自分、messageName は "ClickButton"、BoxCollider、
//	      ├ BUTTON_BASE_NAME + "1"    Tk2dDialogButton : mText は子のラベル TextMesh、mTexture は自分の tk2dSpriteController)
//	      …
//	ボタンは Tk2dDialogButton.ClickButton から三つ上のこのオブジェクトへ ClickButton(番号) が届く。
//	mButtons にボタンを番号順に入れる(2個以上)
public class Tk2dDialogManager : SingletonCustom<Tk2dDialogManager>
{
	//ボタンの名前(後ろに番号がつく)
	public const string BUTTON_BASE_NAME = "DialogButton";
	//レイアウト値を変えない指定
	const float KEEP_VALUE = -1.0f;
	//ボタンがひとつの時の文字
	const string OK_TEXT = "OK";

	[SerializeField, Label( "ダイアログ" )]
	GameObject mDialogObj = null;
	[SerializeField, Label( "ウィンドウ" )]
	tk2dSlicedController mWindow = null;
	[SerializeField, Label( "メッセージ" )]
	TextMesh mText = null;
	[SerializeField, Label( "ボタンの親" )]
	Transform mButtonRoot = null;
	[SerializeField, Label( "ボタン(番号順)" )]
	Tk2dDialogButton[] mButtons = null;

	//プレハブのレイアウト値
	float mDefTextScale;
	float mDefTextPosY;
	float mDefWindowWidth;
	float mDefButtonPosY;

	//ボタンごとの送り先とメッセージ
	GameObject[] mTargets = null;
	string[] mMessages = null;

	void Awake()
	{
		mDefTextScale = mText.transform.localScale.x;
		mDefTextPosY = mText.transform.localPosition.y;
		// These defaults are captured once, before anything changes them. That lets every open
		// restore the prefab layout for any value left at -1.
		mDefWindowWidth = mWindow.DimensionsX;
		mDefButtonPosY = mButtonRoot.localPosition.y;
		mDialogObj.SetActive( false );
	}

	//ダイアログを開く
	//	_text        : メッセージ
	//	_targets     : ボタンごとの送り先(null ならボタンは OK ひとつで、押すと閉じるだけ)。null の要素は閉じるだけ
	//	_messages    : ボタンごとに送り先へ送るメソッド名
	//	_buttonTexts : ボタンごとの文字(null ならプレハブのまま)
	//	レイアウト値(-1 はプレハブのまま)
	//	_textScale   : メッセージの拡大率
	//	_textPosY    : メッセージのローカルY
	//	_windowWidth : ウィンドウの幅。ボタンはこの幅に等間隔で並ぶ
	//	_buttonPosY  : ボタン列のローカルY
	public void OpenDialog( string _text, GameObject[] _targets, string[] _messages = null, string[] _buttonTexts = null,
		float _textScale = KEEP_VALUE, float _textPosY = KEEP_VALUE, float _windowWidth = KEEP_VALUE, float _buttonPosY = KEEP_VALUE )
	{
		// These are kept until the dialog closes. A button press looks them up by button number.
		mTargets = _targets;
		mMessages = _messages;

		mText.text = _text;
		// The check is an exact compare with -1, so passing -1 explicitly also keeps the prefab
		// value. Only x and y scale change. z keeps its current value.
		float scale = ( _textScale == KEEP_VALUE ) ? mDefTextScale : _textScale;
		mText.transform.localScale = new Vector3( scale, scale, mText.transform.localScale.z );
		mText.transform.SetLocalPositionY( ( _textPosY == KEEP_VALUE ) ? mDefTextPosY : _textPosY );

		float width = ( _windowWidth == KEEP_VALUE ) ? mDefWindowWidth : _windowWidth;
		mWindow.DimensionsX = width;
		mButtonRoot.SetLocalPositionY( ( _buttonPosY == KEEP_VALUE ) ? mDefButtonPosY : _buttonPosY );

		//ボタンの数
		int num = ( _targets == null ) ? 1 : _targets.Length;
		for( int i = 0; i < mButtons.Length; i++ )
		{
			if( i >= num )
			{
				// Buttons beyond the requested count are hidden. If more targets are given than
				// mButtons holds, the extra targets get no button.
				mButtons[i].gameObject.SetActive( false );
				continue;
			}
			mButtons[i].gameObject.SetActive( true );
			//ウィンドウの幅を等分した中央に置く
			mButtons[i].transform.SetLocalPositionX( width * ( ( i + 0.5f ) / num - 0.5f ) );
			if( _targets == null )
			{
				mButtons[i].SetButtonText( OK_TEXT );
			}
			else if( _buttonTexts != null && i < _buttonTexts.Length )
			{
				mButtons[i].SetButtonText( _buttonTexts[i] );
			}
		}

		mDialogObj.SetActive( true );
	}

	//ボタンが押された(Tk2dDialogButton から届く)
	//	閉じてから、そのボタンの送り先へメッセージを送る
	void ClickButton( int _no )
	{
		// Presses arriving while the dialog is closed are ignored.
		if( !IsOpenDialog() )
		{
			return;
		}

		GameObject target = null;
		string message = null;
		// A null target list, or a button number past its end, leaves target null, so the press
		// only closes the dialog.
		if( mTargets != null && _no < mTargets.Length )
		{
			target = mTargets[_no];
			if( mMessages != null && _no < mMessages.Length )
			{
				message = mMessages[_no];
			}
		}

		// Closing before sending clears the stored arrays first. This way a dialog opened by the
		// receiver is not wiped afterwards.
		DirectDialogClose();

		if( target != null && !string.IsNullOrEmpty( message ) )
		{
			// SendMessage is called with no argument and the default options. The target needs a
			// method with that name.
			target.SendMessage( message );
		}
	}

	//すぐに閉じる
	public void DirectDialogClose()
	{
		mDialogObj.SetActive( false );
		mTargets = null;
		mMessages = null;
	}

	//開いているか
	public bool IsOpenDialog()
	{
		// activeSelf reflects mDialogObj's own flag, not whether its parents are active.
		return mDialogObj.activeSelf;
	}
}
