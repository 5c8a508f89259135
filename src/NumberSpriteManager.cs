/*
 * Shows a string as a row of digit sprites, one tk2dSpriteController per character, with that
 * character as its TextureName. SetNumber is the entry point: it reuses, hides or rebuilds the
 * digit array, places the first digit by anchor type, then steps right by each digit's width.
 * Awake calls it with the inspector values when CREATE_FLG is set. The other methods act on what
 * SetNumber left, skip hidden or missing digits, and fall back to the manager's own transform.
 */
using UnityEngine;

public class NumberSpriteManager : MonoBehaviour 
{
	public enum ANCHOR_TYPE
	{
		LEFT,			// 左寄せ
		RIGHT,			// 右寄せ
		CENTER,			// 中央寄せ
	}

	public enum FONT_TYPE
	{
		NORMAL = 0,

		MAX
	}
	public FONT_TYPE mFontType;

	//! Font
	public tk2dSpriteCollectionData[] mFont;

	//! 数字スプライトコントローラーのプレハブ
	public tk2dSpriteController mSpritePref;
	private tk2dSpriteController mSpritePrev;

	//! numberSprite
	private tk2dSpriteController[] mSprite;

	//! 表示数値の文字列
	private string mNumber;

	//! 臨時ベクター
	private Vector3 mCalcVector3;

	[SerializeField][Header("初期色設定")]
	private bool START_COLOR_FLG;

	[SerializeField][Header("初期色")]
	private Color START_COLOR;

	public ANCHOR_TYPE mAnchorType;	// アンカータイプ

	public float SIZE;	// 表示する数値のサイズ
	public string NUM;	// 初期表示数値の文字列
	public bool CREATE_FLG;	// 生成時初期化するか

	void Awake()
	{
		// 初期化処理
		if( CREATE_FLG )
		{
			SetNumber();
		}
	}
	
	//! 数値をセットする
	public void SetNumber( string _num = "null", float _scale = -1.0f, FONT_TYPE _fontType = FONT_TYPE.MAX )
	{
		// An argument left at its marker value (FONT_TYPE.MAX, a negative scale, or the literal
		// string "null") falls back to the stored font or to the inspector SIZE and NUM.
		if( _fontType != FONT_TYPE.MAX )
		{
			mFontType = _fontType;
		}

		if( _scale < 0.0f )
		{
			_scale = SIZE;
		}

		if( _num == "null" )
		{
			_num = NUM;
		}


		// 初期化
		mCalcVector3 = transform.position;

		if( mSprite == null )
		{
			// 数値の桁数は文字列の長さ分用意する
			mSprite = new tk2dSpriteController[_num.Length];
		}
		else
		{
			// 呼び出すたびにアクティブを削除
			if( mSprite.Length < _num.Length )
			{
				// A longer string than before destroys all old digits and allocates a new array. A
				// shorter or equal one keeps the array and hides every digit, so digits past the
				// new length stay hidden.
				for( int i=0; i<mSprite.Length; i++ )
				{
					if( mSprite[i] != null )
					{
						Destroy( mSprite[i].gameObject );
					}
				}

				mSprite = new tk2dSpriteController[_num.Length];
			}
			else
			{
				for( int i=0; i<mSprite.Length; i++ )
				{
					if( mSprite[i] != null )
					{
						mSprite[i].gameObject.SetActive(false);
						// Divides by the x scale to undo the scale applied last time, so the scaling
						// below starts from 1 again. Example: a scale of 2 becomes 1.
						mSprite[i].Scale = mSprite[i].Scale / mSprite[i].Scale.x;
					}
				}
			}

		}

		// Sets the center x of the first digit, taking each digit to be the prefab width times
		// _scale. Example with width 10, scale 1 and three digits: LEFT starts at +5, spanning
		// 0..30; RIGHT starts at -25, spanning -30..0; odd CENTER starts at -10, spanning -15..15.
		// With two digits, even CENTER starts at -5, spanning -10..10.
		switch( mAnchorType )
		{
			case ANCHOR_TYPE.LEFT:
				mCalcVector3.x += (mSpritePref.GetSize().x * _scale) * 0.5f;
				break;

			case ANCHOR_TYPE.RIGHT:
				mCalcVector3.x -= ((mSpritePref.GetSize().x * _scale) * _num.Length) - (mSpritePref.GetSize().x * _scale) * 0.5f;
				break;

			case ANCHOR_TYPE.CENTER:
				if( _num.Length % 2 == 0 )
				{
					// 偶数
					mCalcVector3.x -= ((mSpritePref.GetSize().x * _scale) * (_num.Length / 2)) - (mSpritePref.GetSize().x * _scale) * 0.5f;
				}
				else
				{
					// 奇数
					mCalcVector3.x -= ((mSpritePref.GetSize().x * _scale) * (_num.Length / 2));
				}
				
				break;
		}


		for( int i=0; i<_num.Length; i++ )
		{
			// 既にあればアクティブにして再利用
			if( mSprite[i] != null )
			{
				mSprite[i].transform.position = mCalcVector3;
				mSprite[i].gameObject.SetActive( true );
				mSprite[i].SetCollectionData( mFont[(int)mFontType] );
			}
			else
			{
				// Instantiate
				mSpritePref.SetCollectionData( mFont[(int)mFontType] );
				// The prefab gets the current font before Instantiate, so the new copy starts with
				// that font.
				mSprite[i] = Instantiate( mSpritePref, mCalcVector3, Quaternion.identity );
			}
			
			// 親子付け
			mSprite[i].transform.parent = transform;
			// テクスチャを指定
			mSprite[i].TextureName = _num[i].ToString();

			// Scale is multiplied rather than assigned, which is why the hide branch above divides
			// a kept digit's scale back to 1 first.
			mSprite[i].Scale = mSprite[i].Scale * _scale;

			// 位置を取得
			mCalcVector3.x += mSprite[i].Size.x;
		}

		// 初期色
		if( START_COLOR_FLG )
		{
			// SetColor also overwrites START_COLOR, so the last color set becomes the one later
			// SetNumber calls apply.
			SetColor( START_COLOR );
		}
	}

	/// <summary>
	/// Font変更
	/// </summary>
	/// <param name="_font">     フォントタイプ</param>
	public void SetFont( FONT_TYPE _font )
	{
		if( mSprite != null )
		{
			for( int i=0; i<mSprite.Length; i++ )
			{
				if( mSprite[i] != null )
				{
					mSprite[i].SetCollectionData( mFont[(int)_font] );
				}
			}
		}

		mFontType = _font;
	}

	/// <summary>
	/// 透明度変更
	/// </summary>
	/// <param name="_alpha">A.</param>
	public void SetAlpha( float _alpha )
	{
		for( int i=0; i<mSprite.Length; i++ )
		{
			mSprite[i].ColorA = _alpha;
		}
	}

	/// <summary>
	/// Transform取得
	/// </summary>
	/// <returns>The transform.</returns>
	/// <param name="_no">No.</param>
	public Transform GetTransform( int _no = -1 )
	{
		// Returns digit _no's transform only if that digit exists and is active; -1, an index past
		// the end or a hidden digit gives the manager's own transform.
		if( mSprite != null && _no != -1 )
		{
			if( _no < mSprite.Length )
			{
				if( mSprite[_no] != null && mSprite[_no].gameObject.activeSelf )
				{
					return mSprite[_no].transform;
				}
			}
		}

		return transform;

	}

	public int GetNumber( int _no = -1 )
	{
		if( mSprite != null && _no != -1 )
		{
			if( _no < mSprite.Length )
			{
				if( mSprite[_no] != null && mSprite[_no].gameObject.activeSelf )
				{
					return int.Parse( mSprite[_no].TextureName );
				}
			}
		}

		return 0;

	}


	/// <summary>
	/// 中心位置を取得
	/// </summary>
	/// <returns>中心</returns>
	/// <param name="_no">No.</param>
	public Vector3 GetCenterPos( int _no = -1 )
	{
		if( mSprite != null )
		{
			if( _no != -1 && _no < mSprite.Length )
			{
				if( mSprite[_no] != null && mSprite[_no].gameObject.activeSelf )
				{
					return mSprite[_no].transform.position;
				}
			}
			else
			{
				// With no usable index, scans for the first hidden or missing digit, since
				// SetNumber activates digits from index 0 onward. Example: digits at x 0, 10 and
				// 20 with the fourth hidden give x 10.
				for( int i=0; i<mSprite.Length; i++ )
				{
					if( mSprite[i] == null || !mSprite[i].gameObject.activeSelf )
					{
						if( i == 0 )
						{
							return transform.position;
						}
						else
						{
							// The midpoint of the first and the last active sprite.
							return mSprite[0].transform.position - ( mSprite[0].transform.position - mSprite[i-1].transform.position ) / 2.0f;
						}
					}
					else if( i == mSprite.Length-1 )
					{
						return mSprite[0].transform.position - ( mSprite[0].transform.position - mSprite[mSprite.Length-1].transform.position ) / 2.0f;
					}
				}
			}
		}

		return transform.position;
	}

	/// <summary>
	/// 色変更
	/// </summary>
	/// <param name="_col">     Col</param>
	public void SetColor( Color _col )
	{
		START_COLOR = _col;

		if( mSprite != null )
		{
			for( int i=0; i<mSprite.Length; i++ )
			{
				if( mSprite[i] != null )
				{
					mSprite[i].SpriteColor = _col;
				}
			}
		}
	}
}
