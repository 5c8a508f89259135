/*
 * Scrolls a target object along up to three local axes, between its start position and an end
 * anchor, in response to touch drags and optional slider handles, with inertia and a final snap.
 * Start records the range and enters StateScrollCheck. In that state a drag inside the touch
 * rectangle sets a per-axis velocity, which is damped, applied and clamped with an overshoot
 * allowance. After release, once the velocity has slowed, it picks a target and switches through
 * SetState to StateAutoScroll. The target is either an anchor chosen by CheckClosestObj or the
 * clamped range position from CheckScrollArea. StateAutoScroll eases the object to that target and
 * then returns to StateScrollCheck, while held sliders drive the position through
 * SetDirectPosPercent and otherwise receive the scroll percent.
 */
using UnityEngine;

// スクロールマネージャークラス
//
// "SCROLL_OVER_LENGTH"の設定は必ずルートオブジェクトのローカルの符号とあわせること
// 例）ルートオブジェクト[100, -100, 0] / OVER_LENGTH[10, -10, 0]


public class ScrollManager : StateBaseClass {
	/// <summary>
	/// スクロールのタイプ
	/// </summary>
	public enum SCROLL_TYPE{
		/// <summary>
		/// Values are single bits so IsOutScrollArea can OR several of them into mOverFlg; each
		/// axis field holds one of them, and NONE leaves that axis out of dragging and snapping.
		/// </summary>
		NONE		= 0,
		UP			= ( 1 << 1 ),
		DOWN		= ( 1 << 2 ),
		LEFT		= ( 1 << 3 ),
		RIGHT		= ( 1 << 4 ),
		NEAR		= ( 1 << 5 ),
		FAR			= ( 1 << 6 ),
	};

	/// <summary>
	/// Each axis field picks the sign that maps a drag onto that axis; the vertical field reads
	/// UP/DOWN, the horizontal LEFT/RIGHT and the depth field NEAR/FAR.
	/// </summary>
	public SCROLL_TYPE		mScrollTypeVertical;
	public SCROLL_TYPE		mScrollTypeHorizon;
	public SCROLL_TYPE		mScrollTypeDepth;
	public GameObject		mScrollObj;
	/// <summary>
	/// Local position when the current scroll began (drag threshold passed or first held slider
	/// frame); CheckClosestObj measures the scroll travel from it.
	/// </summary>
	private Vector3			mScrollObjPosBuf;
	/// <summary>
	/// Must be set whenever any axis scrolls: Start tolerates null, but the range checks read its
	/// transform directly.
	/// </summary>
	public GameObject		mEndAnchor;
	private Vector3			mStartPos;
	private Vector3			mEndPos;
	/// <summary>
	/// The drag must reach both components, as measured by TouchManager.MoveVec2Length, before a
	/// touch counts as a scroll; e.g. (30, 0) needs 30 units on x and nothing on y.
	/// </summary>
	public Vector2			EFFECTIVE_NEED_LENGTH;
	private Vector3[]		CalcPos;
	/// <summary>
	/// Multiplied by DELTA_TIME to give the share of the remaining gap closed per frame; 10 with a
	/// DELTA_TIME of 1/60 closes about 17% each frame.
	/// </summary>
	public float			AUTO_SCROLL_SPEED = 10.0f;
	/// <summary>
	/// Swipe length on a scrolling axis needed before CheckClosestObj uses the direction-based pick
	/// instead of the nearest anchor.
	/// </summary>
	public float			AUTO_SCROLL_NEED_LENGTH = 100.0f;
	/// <summary>
	/// With anchors, release speed at or below this starts the snap; without anchors a tenth of it
	/// (3) is used, so inertia runs longer first.
	/// </summary>
	private float			AUTO_SCROLL_CHECK_SPEED = 30.0f;
	/// <summary>
	/// Distance at which StateAutoScroll jumps exactly onto its target and ends.
	/// </summary>
	private float			STOP_SCROLL_CHECK_LENGTH = 1.0f;
	/// <summary>
	/// Turns on snapping to mAutoScrollAnchor on release; when false the object coasts and is only
	/// pulled back inside the range.
	/// </summary>
	public bool				AUTO_SCROLL_FLG;
	private bool			mAutoScrollFlg;
	/// <summary>
	/// Offsets from the start position; mDefPos is added to them wherever they are used.
	/// </summary>
	public Vector3[]		mAutoScrollAnchor;
	/// <summary>
	/// Anchors in local coordinates, with the axes that do not scroll pinned to the current
	/// position; CheckClosestObj reorders it, so its indices do not match mAutoScrollAnchor.
	/// </summary>
	private Vector3[]		mAutoScrollAnchorBuf;
	private Vector3			mAutoScrollPos;
	/// <summary>
	/// Overshoot allowed past either end while dragging, applied by CheckScrollArea(true) only.
	/// </summary>
	public Vector3			SCROLL_OVER_LENGTH;
	private Vector3			mScrollOverLength;
	private bool			mTouchFlg;
	/// <summary>
	/// Per-frame translation: set from the touch delta while dragging and multiplied by 0.9 every
	/// frame. It is zeroed on release in anchor mode, at the range ends and when a snap ends.
	/// </summary>
	private Vector3			mAccele;
	private bool			mDisableFlg;
	/// <summary>
	/// Shared by every instance and set through SetAllDisableFlg.
	/// </summary>
	private static bool		mAllDisableFlg = false;
	/// <summary>
	/// Set once a drag passes EFFECTIVE_NEED_LENGTH (or on slider release) and cleared when
	/// StateAutoScroll arrives.
	/// </summary>
	private bool			mScrollFlg;
	/// <summary>
	/// Offset of the touch rectangle from this object's world position; the size is in world units
	/// and the rectangle has no depth.
	/// </summary>
	public Vector2			mEffectAreaCenter;
	public Vector2			mEffectAreaSize = new Vector2( 200, 200 );
	private Vector3			mEffectAreaCenterBuf;
	private Vector3			mEffectAreaSizeBuf;
	private Color			mGizmosColor = new Color(0.45f, 0.75f, 0.45f, 0.25f);  
	private Color			mGizmosWireColor = new Color(0.55f, 0.95f, 0.55f, 1.0f);  
	[SerializeField] private bool SHOW_TOUCH_AREA = true;
	/// <summary>
	/// Bits from the last IsOutScrollArea call; they name the opposite end from the axis type, e.g.
	/// an UP scroll past its end anchor sets DOWN.
	/// </summary>
	private int				mOverFlg;
	/// <summary>
	/// Index into mAutoScrollAnchor of the last snapped or forced anchor; 0 until one is set.
	/// </summary>
	private int				mNowAnchorNo;
	/// <summary>
	/// World position of the scroll object captured before touch-down, for GetScrollLength.
	/// </summary>
	private Vector3			mTouchDownObjPos;
	/// <summary>
	/// Start local position, the origin that anchor offsets are added to.
	/// </summary>
	private Vector3			mDefPos;

	/// <summary>
	/// Index 0, 1 and 2 map to the vertical, horizontal and depth axes in SetDirectPosPercent and
	/// GetScrollPosPercent; every element is dereferenced each frame, so all must be assigned.
	/// </summary>
	[SerializeField]
	[Header("スライダー(縦、横、奥)")]
	private ScrollSliderManager[]	mScrollSlider;
	/// <summary>
	/// Absolute start-to-end distance per axis, the scale and divisor for slider percents.
	/// </summary>
	private Vector3					mScrollLength;
	/// <summary>
	/// True from the first held slider frame until the release is handled; it blocks finger
	/// dragging and forces snapping.
	/// </summary>
	private bool					mSliderTouchFlg;
	private Vector3					mCalcVector3;

    // 初期化
	// Use this for initialization
	public void Start () {
//ゲームオブジェクトが登録されていなければ、自分を登録
		if( mScrollObj == null ){
			// Without a target the component moves its own object.
			mScrollObj = this.gameObject;
		}

		mStartPos			= mScrollObj.transform.localPosition;
		// With no end anchor mEndPos stays zero, so each length becomes the start's distance from
		// the local origin.
		if( mEndAnchor != null ){
			mEndPos				= mEndAnchor.transform.localPosition;
		}
		mScrollLength.x	= Mathf.Abs( mStartPos.x - mEndPos.x );
		mScrollLength.y	= Mathf.Abs( mStartPos.y - mEndPos.y );
		mScrollLength.z	= Mathf.Abs( mStartPos.z - mEndPos.z );

		mTouchFlg = false;
		mAutoScrollFlg = false;
		mDisableFlg = false;
		mScrollFlg = false;

		SetState( StateScrollCheck, true );

		// Sized from the inspector anchors; SetAutoScrollAnchor reallocates both arrays together.
		mAutoScrollAnchorBuf = new Vector3[ mAutoScrollAnchor.Length ];
		mOverFlg = 0;
		mNowAnchorNo = 0;
		mSliderTouchFlg = false;
		// mStartPos bounds the range, while this copy is the origin that anchor offsets are added
		// to.
		mDefPos = mScrollObj.transform.localPosition;
	}

    // タッチを監視するステート
	public void StateScrollCheck() {

		// Disabled instances freeze here, inertia included; StateAutoScroll does not read these
		// flags, so a snap already running still finishes.
		if( mDisableFlg == true ||  mAllDisableFlg == true ){
			return;
		}

		for( int i = 0; i < mScrollSlider.Length; i++ ){
			if( mScrollSlider[ i ].IsSliderTouchFlg() == true ){
				if( mSliderTouchFlg == false ){
					// Copied only on the first held frame, so CheckClosestObj later measures from
					// where the slider drag began.
					mScrollObjPosBuf = mScrollObj.transform.localPosition;
				}
				mSliderTouchFlg = true;
				SetDirectPosPercent( i, mScrollSlider[ i ].GetSliderPosPercent() );
			}
		}

// タッチダウンした座標位置を記録
		if( SingletonCustom<TouchManager>.Instance.CheckTouchFlg( TouchManager.TOUCH_TYPE.DOWN ) == false ){
			// Refreshed on every frame the DOWN check fails, so while it passes the last earlier
			// position is kept.
			mTouchDownObjPos = mScrollObj.transform.position;
		}

//タッチしていなければ処理終了
		if(	SingletonCustom<TouchManager>.Instance.CheckTouchFlg( TouchManager.TOUCH_TYPE.MOVE ) == false ||
			mSliderTouchFlg == true ){
			// Releasing, or holding a slider, ends finger dragging; mScrollFlg keeps its value so
			// the release path below can snap.
			mTouchFlg = false;
		} else {

// タッチフラグがオフなら
			if( mTouchFlg == false ){
// タッチエリアの情報設定
				mEffectAreaCenterBuf.x = this.transform.position.x + mEffectAreaCenter.x;
				mEffectAreaCenterBuf.y = this.transform.position.y + mEffectAreaCenter.y;
				mEffectAreaCenterBuf.z = this.transform.position.z;
				mEffectAreaSizeBuf.x = mEffectAreaSize.x;
				mEffectAreaSizeBuf.y = mEffectAreaSize.y;
				mEffectAreaSizeBuf.z = 0.0f;
// エリア内にあるかを調べ、あればオンにする
				if( SingletonCustom<TouchManager>.Instance.CheckTouchInArea( mEffectAreaCenterBuf, mEffectAreaSizeBuf, 0 ) == true ){
					// Tested on every held frame until it latches, so a drag that starts outside
					// the rectangle is picked up once the touch enters it; after that it stays
					// latched until release.
					mTouchFlg = true;
				}
			}

//タッチが押されている間
			if( mTouchFlg == true && mScrollFlg == false ){
				// Both axes must meet their thresholds.
				if( SingletonCustom<TouchManager>.Instance.MoveVec2Length().x >= EFFECTIVE_NEED_LENGTH.x ){
					if( SingletonCustom<TouchManager>.Instance.MoveVec2Length().y >= EFFECTIVE_NEED_LENGTH.y ){
						mScrollFlg = true;
						mScrollObjPosBuf = mScrollObj.transform.localPosition;
					}
				}
			}
		}

		if( SingletonCustom<TouchManager>.Instance.CheckTouchUp() == true ){
			// A slider release becomes a scroll so the snap block below runs in this same frame.
			if( mSliderTouchFlg == true ){
				mTouchFlg = false;
				mScrollFlg = true;
			}
		
			// Anchor mode zeroes the velocity so the snap starts at once; otherwise the slider
			// hold is dropped here and the object coasts.
			if( AUTO_SCROLL_FLG == true ){
				mAutoScrollFlg = true;
				mAccele *= 0.0f;
			} else {
				mSliderTouchFlg = false;
			}
		}

		if( mTouchFlg == true ){
			// The sign maps finger movement onto the axis; depth uses the vertical delta, e.g. a
			// FAR scroll sets +10 on z for a 10-unit upward drag.
			if( mScrollTypeVertical == SCROLL_TYPE.UP ){
				mAccele.y = SingletonCustom<TouchManager>.Instance.GetMouseDeltaPos().y;
			} else
			if( mScrollTypeVertical == SCROLL_TYPE.DOWN ){
				mAccele.y = -SingletonCustom<TouchManager>.Instance.GetMouseDeltaPos().y;
			}
			if( mScrollTypeHorizon == SCROLL_TYPE.LEFT ){
				mAccele.x = SingletonCustom<TouchManager>.Instance.GetMouseDeltaPos().x;
			} else
			if( mScrollTypeHorizon == SCROLL_TYPE.RIGHT ){
				mAccele.x = -SingletonCustom<TouchManager>.Instance.GetMouseDeltaPos().x;
			}
			if( mScrollTypeDepth == SCROLL_TYPE.FAR ){
				mAccele.z = SingletonCustom<TouchManager>.Instance.GetMouseDeltaPos().y;
			} else
			if( mScrollTypeDepth == SCROLL_TYPE.NEAR ){
				mAccele.z = -SingletonCustom<TouchManager>.Instance.GetMouseDeltaPos().y;
			}
		}

		// Damping applies in the same frame, so a 10-unit delta moves 9 units; after release the
		// speed falls to 90% per frame.
		mAccele *= 0.9f;

		// Translate works in the object's own space, and the result is then clamped with the
		// overshoot allowance.
		mScrollObj.transform.Translate( mAccele );
		mScrollObj.transform.localPosition = CheckScrollArea( true );

		// Velocity is dropped at either end so inertia cannot keep pushing against the clamp.
		if( IsOutScrollArea() == true ){
			mAccele *= 0.0f;
		}

		if( mTouchFlg == false && mScrollFlg == true ){
			if( mAutoScrollFlg == true ){
				// Speed is the length of mAccele from zero under TouchManager.Length.
				if( SingletonCustom<TouchManager>.Instance.Length( Vector3.zero, mAccele ) <= AUTO_SCROLL_CHECK_SPEED ||
					mSliderTouchFlg == true ){
					mAutoScrollPos = CheckClosestObj();
					SetState( StateAutoScroll, true );
				}
			} else {
				// Without anchors, once speed is at most 3 the object is pulled back to the exact
				// range; inside the range that target is the current position, so the snap ends at
				// once.
				if( SingletonCustom<TouchManager>.Instance.Length( Vector3.zero, mAccele ) <= AUTO_SCROLL_CHECK_SPEED * 0.1f ||
					mSliderTouchFlg == true ){
					mAutoScrollPos = CheckScrollArea();
					SetState( StateAutoScroll, true );
				}
			}

			// Cleared whether or not a snap started, so a slider release is handled only once.
			mSliderTouchFlg = false;
		}

		// Held handles are not overwritten; otherwise every slider follows the scroll.
		if( mSliderTouchFlg == false ){
			for( int i = 0; i < mScrollSlider.Length; i++ ){
				mScrollSlider[ i ].SetSliderPosPercent( GetScrollPosPercent( i ) );
			}
		}
	}

    // オートスクロールのステート
	public void StateAutoScroll(){

		// Axes that do not scroll are pinned to their current values so only the scrolled axis
		// eases; e.g. with vertical UP, x and z are copied and only y moves.
		if( mScrollTypeVertical == SCROLL_TYPE.UP || mScrollTypeVertical == SCROLL_TYPE.DOWN ){
			mAutoScrollPos.x = mScrollObj.transform.localPosition.x;
			mAutoScrollPos.z = mScrollObj.transform.localPosition.z;
		}
		if( mScrollTypeHorizon == SCROLL_TYPE.LEFT || mScrollTypeHorizon == SCROLL_TYPE.RIGHT ){
			mAutoScrollPos.y = mScrollObj.transform.localPosition.y;
			mAutoScrollPos.z = mScrollObj.transform.localPosition.z;
		}
		if( mScrollTypeDepth == SCROLL_TYPE.FAR || mScrollTypeDepth == SCROLL_TYPE.NEAR ){
			mAutoScrollPos.x = mScrollObj.transform.localPosition.x;
			mAutoScrollPos.y = mScrollObj.transform.localPosition.y;
		}

		// Each frame covers AUTO_SCROLL_SPEED × DELTA_TIME of the remaining gap, e.g. gap 100,
		// speed 10, DELTA_TIME 0.02 gives a 20-unit step.
		mScrollObj.transform.localPosition += ( mAutoScrollPos - mScrollObj.transform.localPosition ) * AUTO_SCROLL_SPEED * DELTA_TIME;

		// Flags and velocity reset before control goes back to StateScrollCheck.
		if( SingletonCustom<TouchManager>.Instance.Length( mScrollObj.transform.localPosition, mAutoScrollPos ) <= STOP_SCROLL_CHECK_LENGTH ){
			mScrollObj.transform.localPosition = mAutoScrollPos;
			mAutoScrollFlg = false;
			SetState( StateScrollCheck, true );
			mScrollFlg = false;
			mAccele *= 0.0f;
		}

		for( int i = 0; i < mScrollSlider.Length; i++ ){
			mScrollSlider[ i ].SetSliderPosPercent( GetScrollPosPercent( i ) );
		}
	}

	// 範囲を超えているかチェックを行い、戻り値を返す
	private bool IsOutScrollArea(){
		// Ignores the overshoot and counts sitting exactly on an end as out; e.g. UP with start 0
		// and end 500 sets UP at y ≤ 0 and DOWN at y ≥ 500.
		mOverFlg = 0;
		SingletonCustom<TouchManager>.Instance.mCalcVector3 = mScrollObj.transform.localPosition;
		if( mScrollTypeVertical == SCROLL_TYPE.UP ){
			if( mScrollObj.transform.localPosition.y >= mEndAnchor.transform.localPosition.y ){
				mOverFlg |= ( int )SCROLL_TYPE.DOWN;
			} else if( mScrollObj.transform.localPosition.y <= mStartPos.y ){
				mOverFlg |= ( int )SCROLL_TYPE.UP;
			}
		} else
		if( mScrollTypeVertical == SCROLL_TYPE.DOWN ){
			if( mScrollObj.transform.localPosition.y <= mEndAnchor.transform.localPosition.y ){
				mOverFlg |= ( int )SCROLL_TYPE.UP;
			} else if( mScrollObj.transform.localPosition.y >= mStartPos.y ){
				mOverFlg |= ( int )SCROLL_TYPE.DOWN;
			}
		}
		if( mScrollTypeHorizon == SCROLL_TYPE.LEFT ){
			if( mScrollObj.transform.localPosition.x <= mEndAnchor.transform.localPosition.x ){
				mOverFlg |= ( int )SCROLL_TYPE.RIGHT;
			} else if( mScrollObj.transform.localPosition.x >= mStartPos.x ){
				mOverFlg |= ( int )SCROLL_TYPE.LEFT;
			}
		} else
		if( mScrollTypeHorizon == SCROLL_TYPE.RIGHT ){
			if( mScrollObj.transform.localPosition.x >= mEndAnchor.transform.localPosition.x ){
				mOverFlg |= ( int )SCROLL_TYPE.LEFT;
			} else if( mScrollObj.transform.localPosition.x <= mStartPos.x ){
				mOverFlg |= ( int )SCROLL_TYPE.RIGHT;
			}
		}
		if( mScrollTypeDepth == SCROLL_TYPE.FAR ){
			if( mScrollObj.transform.localPosition.z >= mEndAnchor.transform.localPosition.z ){
				mOverFlg |= ( int )SCROLL_TYPE.NEAR;
			} else if( mScrollObj.transform.localPosition.z <= mStartPos.z ){
				mOverFlg |= ( int )SCROLL_TYPE.FAR;
			}
		} else
		if( mScrollTypeDepth == SCROLL_TYPE.NEAR ){
			if( mScrollObj.transform.localPosition.z <= mEndAnchor.transform.localPosition.z ){
				mOverFlg |= ( int )SCROLL_TYPE.FAR;
			} else if( mScrollObj.transform.localPosition.z >= mStartPos.z ){
				mOverFlg |= ( int )SCROLL_TYPE.NEAR;
			}
		}
		return ( ( mOverFlg != 0 ) ? true : false );
	}

	// 範囲をチェックし、もしでていれば修正する。戻り値に修正された座標が返る
	private Vector3 CheckScrollArea( bool _overFlg = false ){
		// With _overFlg the range widens by SCROLL_OVER_LENGTH, otherwise it clamps to the exact
		// ends; e.g. UP, start 0, end 500, overshoot 20: y 530 becomes 520 with it and 500
		// without.
		if( _overFlg == true ){
			mScrollOverLength = SCROLL_OVER_LENGTH;
		} else {
			mScrollOverLength.x = 0.0f;
			mScrollOverLength.y = 0.0f;
			mScrollOverLength.z = 0.0f;
		}

		// TouchManager's shared mCalcVector3 serves as scratch; the returned Vector3 is a copy,
		// and axes that do not scroll keep their current values.
		SingletonCustom<TouchManager>.Instance.mCalcVector3 = mScrollObj.transform.localPosition;

		if( mScrollTypeVertical == SCROLL_TYPE.UP ){
			if( mScrollObj.transform.localPosition.y > mEndAnchor.transform.localPosition.y + mScrollOverLength.y ){
				SingletonCustom<TouchManager>.Instance.mCalcVector3.y = mEndAnchor.transform.localPosition.y + mScrollOverLength.y;
			} else
			if( mScrollObj.transform.localPosition.y < mStartPos.y - mScrollOverLength.y ){
				SingletonCustom<TouchManager>.Instance.mCalcVector3.y = mStartPos.y - mScrollOverLength.y;
			}
		} else
		if( mScrollTypeVertical == SCROLL_TYPE.DOWN ){
			if( mScrollObj.transform.localPosition.y < mEndAnchor.transform.localPosition.y - mScrollOverLength.y ){
				SingletonCustom<TouchManager>.Instance.mCalcVector3.y = mEndAnchor.transform.localPosition.y - mScrollOverLength.y;
			} else
			if( mScrollObj.transform.localPosition.y > mStartPos.y + mScrollOverLength.y ){
				SingletonCustom<TouchManager>.Instance.mCalcVector3.y = mStartPos.y + mScrollOverLength.y;
			}
		}
		if( mScrollTypeHorizon == SCROLL_TYPE.LEFT ){
			if( mScrollObj.transform.localPosition.x < mEndAnchor.transform.localPosition.x - mScrollOverLength.x ){
				SingletonCustom<TouchManager>.Instance.mCalcVector3.x = mEndAnchor.transform.localPosition.x - mScrollOverLength.x;
			} else
			if( mScrollObj.transform.localPosition.x > mStartPos.x + mScrollOverLength.x ){
				SingletonCustom<TouchManager>.Instance.mCalcVector3.x = mStartPos.x + mScrollOverLength.x;
			}
		} else
		if( mScrollTypeHorizon == SCROLL_TYPE.RIGHT ){
			if( mScrollObj.transform.localPosition.x > mEndAnchor.transform.localPosition.x + mScrollOverLength.x ){
				SingletonCustom<TouchManager>.Instance.mCalcVector3.x = mEndAnchor.transform.localPosition.x + mScrollOverLength.x;
			} else
			if( mScrollObj.transform.localPosition.x < mStartPos.x - mScrollOverLength.x ){
				SingletonCustom<TouchManager>.Instance.mCalcVector3.x = mStartPos.x - mScrollOverLength.x;
			}
		}
		if( mScrollTypeDepth == SCROLL_TYPE.FAR ){
			if( mScrollObj.transform.localPosition.z > mEndAnchor.transform.localPosition.z + mScrollOverLength.z ){
				SingletonCustom<TouchManager>.Instance.mCalcVector3.z = mEndAnchor.transform.localPosition.z + mScrollOverLength.z;
			} else
			if( mScrollObj.transform.localPosition.z < mStartPos.z - mScrollOverLength.z ){
				SingletonCustom<TouchManager>.Instance.mCalcVector3.z = mStartPos.z - mScrollOverLength.z;
			}
		} else
		if( mScrollTypeDepth == SCROLL_TYPE.NEAR ){
			if( mScrollObj.transform.localPosition.z < mEndAnchor.transform.localPosition.z - mScrollOverLength.z ){
				SingletonCustom<TouchManager>.Instance.mCalcVector3.z = mEndAnchor.transform.localPosition.z - mScrollOverLength.z;
			} else
			if( mScrollObj.transform.localPosition.z > mStartPos.z + mScrollOverLength.z ){
				SingletonCustom<TouchManager>.Instance.mCalcVector3.z = mStartPos.z + mScrollOverLength.z;
			}
		}

		return SingletonCustom<TouchManager>.Instance.mCalcVector3;
	}

	// オートスクロールする為、座標を設定する( Objの配列型)
	public void SetAutoScrollAnchor( Transform[] _checkObj ) {

		// Both arrays are replaced together so the buffer always matches the anchor count.
		mAutoScrollAnchor = new Vector3[ _checkObj.Length ];
		mAutoScrollAnchorBuf = new Vector3[ mAutoScrollAnchor.Length ];

		for( int i = 0; i < mAutoScrollAnchor.Length; i++ ){
			mAutoScrollAnchor[ i ] = _checkObj[ i ].transform.localPosition;
		}
	}

	// オートスクロールする為、座標を設定する( Posの配列型)
	public void SetAutoScrollAnchor( Vector3[] _checkPos ) {

		mAutoScrollAnchor = new Vector3[ _checkPos.Length ];
		mAutoScrollAnchorBuf = new Vector3[ mAutoScrollAnchor.Length ];

		for( int i = 0; i < mAutoScrollAnchor.Length; i++ ){
			mAutoScrollAnchor[ i ] = _checkPos[ i ];
		}
	}

	// オートスクロールする為、座標を設定する( Posの配列型、指定する配列の座標数)
	public void SetAutoScrollAnchor( Vector3[] _checkPos, int _num ) {

		// Only the first _num entries are copied; _num above _checkPos.Length makes the loop throw
		// IndexOutOfRangeException.
		mAutoScrollAnchor = new Vector3[ _num ];
		mAutoScrollAnchorBuf = new Vector3[ _num ];

		for( int i = 0; i < mAutoScrollAnchor.Length; i++ ){
			mAutoScrollAnchor[ i ] = _checkPos[ i ];
		}
	}

	// アンカーポイントの中で一番近い座標を返す
	public Vector3 CheckClosestObj(){
		int		checkCol;

		// First pass: nearest anchor by unpinned distance, ties going to the later index, while
		// the buffer is filled with pinned local positions; at least one anchor is needed.
		checkCol = 0;
		for( int i = 0; i < mAutoScrollAnchor.Length; i++ ){
			if( SingletonCustom<TouchManager>.Instance.Length( mAutoScrollAnchor[ checkCol ] + mDefPos, mScrollObj.transform.localPosition ) >= SingletonCustom<TouchManager>.Instance.Length( mAutoScrollAnchor[ i ] + mDefPos, mScrollObj.transform.localPosition ) ){
				checkCol = i;
			}
			mAutoScrollAnchorBuf[ i ] = mAutoScrollAnchor[ i ] + mDefPos;
			if( mScrollTypeVertical == SCROLL_TYPE.NONE ){
				mAutoScrollAnchorBuf[ i ].y = mScrollObj.transform.localPosition.y;
			}
			if( mScrollTypeHorizon == SCROLL_TYPE.NONE ){
				mAutoScrollAnchorBuf[ i ].x = mScrollObj.transform.localPosition.x;
			}
			if( mScrollTypeDepth == SCROLL_TYPE.NONE ){
				mAutoScrollAnchorBuf[ i ].z = mScrollObj.transform.localPosition.z;
			}
		}

// タッチ離した時点でスクロールをしたか
		if( SingletonCustom<TouchManager>.Instance.Length( mScrollObjPosBuf, mScrollObj.transform.localPosition ) >= SingletonCustom<TouchManager>.Instance.Length( SingletonCustom<TouchManager>.Instance.MoveDir() ) ||
			mSliderTouchFlg == true ){

//横スクロールの場合、1連目のスワイプ情報が一定以上の場合、もしくはスライダータッチ中なら
			if( ( mScrollTypeHorizon != SCROLL_TYPE.NONE &&  SingletonCustom<TouchManager>.Instance.MoveVec2Length().x >= AUTO_SCROLL_NEED_LENGTH ) ||
//縦スクロールの場合、1連目のスワイプ情報が一定以上の場合、もしくはスライダータッチ中なら
				( mScrollTypeVertical != SCROLL_TYPE.NONE && SingletonCustom<TouchManager>.Instance.MoveVec2Length().y >= AUTO_SCROLL_NEED_LENGTH ) ||
				mSliderTouchFlg == true ){

				// Runs when the object moved at least Length(MoveDir()) since the scroll began and
				// the swipe reached AUTO_SCROLL_NEED_LENGTH on a scrolling axis, or a slider was
				// held. It bubble-sorts farthest first, and checkCol then indexes this sorted
				// buffer.
				for( int i = 0; i < mAutoScrollAnchorBuf.Length; i++ ){
					for( int j = 0; j < mAutoScrollAnchorBuf.Length - 1; j++ ){
						if( SingletonCustom<TouchManager>.Instance.Length( mAutoScrollAnchorBuf[ j ],
									mScrollObj.transform.localPosition ) < SingletonCustom<TouchManager>.Instance.Length(
									mAutoScrollAnchorBuf[ j + 1 ],
									mScrollObj.transform.localPosition )
							){
							SingletonCustom<TouchManager>.Instance.mCalcVector3 = mAutoScrollAnchorBuf[ j ];
							mAutoScrollAnchorBuf[ j ] = mAutoScrollAnchorBuf[ j + 1 ];
							mAutoScrollAnchorBuf[ j + 1 ] = SingletonCustom<TouchManager>.Instance.mCalcVector3;
						}
					}
				}

				// Scroll travel reversed, start minus current; e.g. a scroll from y 0 to y 120
				// gives (0, -120, 0).
				SingletonCustom<TouchManager>.Instance.mCalcVector3 = -( mScrollObj.transform.localPosition - mScrollObjPosBuf );

				for( int i = 0; i < mAutoScrollAnchorBuf.Length; i++ ){
					// Keeps the anchor whose DirVec3 from the current position is closest to that
					// vector under TouchManager.Length, ties going to later entries.
					if( SingletonCustom<TouchManager>.Instance.Length( SingletonCustom<TouchManager>.Instance.mCalcVector3, SingletonCustom<TouchManager>.Instance.DirVec3( mAutoScrollAnchorBuf[ i ], mScrollObj.transform.localPosition ) )
						<= SingletonCustom<TouchManager>.Instance.Length( SingletonCustom<TouchManager>.Instance.mCalcVector3, SingletonCustom<TouchManager>.Instance.DirVec3( mAutoScrollAnchorBuf[ checkCol ], mScrollObj.transform.localPosition ) )
					){
						checkCol = i;
					}
				}
			}
		}

//オートスクロールする座標を配列の座標を探して検索
		for( int i = 0; i < mAutoScrollAnchor.Length; i++ ){
			// The buffer holds offset plus mDefPos, with the axes that do not scroll set to the
			// current position, so offset plus mDefPos is compared on the scrolled axes only.
			mCalcVector3 = mAutoScrollAnchor[ i ] + mDefPos - mAutoScrollAnchorBuf [ checkCol ];
			if( ( mScrollTypeHorizon == SCROLL_TYPE.NONE || mCalcVector3.x == 0.0f ) && ( mScrollTypeVertical == SCROLL_TYPE.NONE || mCalcVector3.y == 0.0f ) && ( mScrollTypeDepth == SCROLL_TYPE.NONE || mCalcVector3.z == 0.0f ) ) {
				// Exact float equality holds because the buffer entry came from the same sum; a
				// later matching index wins.
				mNowAnchorNo = i;
			}
		}
		
		// A local position, already pinned on the non-scrolling axes.
		return mAutoScrollAnchorBuf[ checkCol ];
	}

	public void ForcingMove( Vector3 _pos ){
		// Used as a local target as given, with no mDefPos offset, and mNowAnchorNo is left
		// unchanged.
		mAutoScrollPos = _pos;
		SetState( StateAutoScroll, true );
	}
	public void ForcingMove( int _anchorNo ){
		// The anchor offset from the start position, as in CheckClosestObj; StateAutoScroll keeps
		// the axes that do not scroll. _anchorNo must be within the anchor array.
		mAutoScrollPos = mAutoScrollAnchor[ _anchorNo ] + mDefPos;
		mNowAnchorNo = _anchorNo;
		SetState( StateAutoScroll, true );
	}

	// 指定した軸を割合から計算し、座標を直接変更する
	public void SetDirectPosPercent( int _typ, float _percent ){
		// Percent 0 is the start and 1 the full length. UP, RIGHT and FAR add, and any other
		// setting subtracts; e.g. start y 0, length 500, 0.4 gives y 200 with UP, else -200.
		// Unknown indices do nothing.
		switch( _typ ){
		case 0:
				if( mScrollTypeVertical == SCROLL_TYPE.UP ){
					mScrollObj.transform.SetLocalPositionY( mStartPos.y + mScrollLength.y * _percent );
				} else {
					mScrollObj.transform.SetLocalPositionY( mStartPos.y - mScrollLength.y * _percent );
				}
				break;
		case 1:
				if( mScrollTypeHorizon == SCROLL_TYPE.RIGHT ){
					mScrollObj.transform.SetLocalPositionX( mStartPos.x + mScrollLength.x * _percent );
				} else {
					mScrollObj.transform.SetLocalPositionX( mStartPos.x - mScrollLength.x * _percent );
				}
				break;
		case 2:
				// Depth is set by assigning a whole vector, keeping x and y.
				mCalcVector3 = mScrollObj.transform.localPosition;
				if( mScrollTypeDepth == SCROLL_TYPE.FAR ){
					mCalcVector3.z = mStartPos.z + mScrollLength.z * _percent;
				} else {
					mCalcVector3.z = mStartPos.z - mScrollLength.z * _percent;
				}
				mScrollObj.transform.localPosition = mCalcVector3;
				break;
		default:
				break;
		}
	}
	public float GetScrollPosPercent( int _typ ){
		switch( _typ ){
		// Case 0 and any unknown index read the vertical axis.
		case 0:
		default:
			// Distance from the start over the range length, capped at 1: start 0, length 500, y
			// 150 gives 0.3, y 520 gives 1; for UP, a position below the start reads 0.
			mCalcVector3.y = Mathf.Abs( mStartPos.y - mScrollObj.transform.localPosition.y ) / mScrollLength.y;
			if( mCalcVector3.y <= float.MinValue ||
				mScrollTypeVertical == SCROLL_TYPE.UP && mStartPos.y > mScrollObj.transform.localPosition.y ){
				mCalcVector3.y = 0.0f;
			}

			if( mCalcVector3.y > 1.0f ) {
				mCalcVector3.y = 1.0f;
			}

			return mCalcVector3.y;
		case 1:
			// Only the absolute distance counts here, so overshoot behind the start also reads as
			// positive.
			mCalcVector3.x = Mathf.Abs( mStartPos.x - mScrollObj.transform.localPosition.x ) / mScrollLength.x;
			if( mCalcVector3.x <= float.MinValue ){
				mCalcVector3.x = 0.0f;
			}

			if( mCalcVector3.x > 1.0f ) {
				mCalcVector3.x = 1.0f;
			}

			return mCalcVector3.x;
		case 2:
			mCalcVector3.z = Mathf.Abs( mStartPos.z - mScrollObj.transform.localPosition.z ) / mScrollLength.z;
			if( mCalcVector3.z <= float.MinValue ){
				mCalcVector3.z = 0.0f;
			}

			if( mCalcVector3.z > 1.0f ) {
				mCalcVector3.z = 1.0f;
			}
			return mCalcVector3.z;
		}
	}

	// 一時的に無効にするかのフラグ処理
	public void SetDisableFlg( bool _flg ){
		// Pauses only this instance's StateScrollCheck.
		mDisableFlg = _flg;
	}
	public static void SetAllDisableFlg( bool _flg ) {
		// Static: pauses the check state of every ScrollManager at once, until cleared.
		mAllDisableFlg = _flg;
	}

	// スクロールの状態フラグを取得
	public bool GetScrollFlg(){
		return mScrollFlg;
	}

	// 指定したトリガースクロールしていたら True を返す
	public bool IsOverScroll( SCROLL_TYPE _flg ){
		// Bits come from the last IsOutScrollArea call, which runs only in StateScrollCheck, so
		// during a snap this reports the last checked frame.
		return ( ( mOverFlg & ( int )_flg ) == 0 ) ? false : true;
	}
	public int GetOverScrollFlg(){
		return mOverFlg;
	}

	// スナップされたアンカーの番号を返す
	public int GetNowAnchorNo() {
		// Only CheckClosestObj and ForcingMove(int) update it.
		return mNowAnchorNo;
	}

	// 領域表示
	private void OnDrawGizmos(){
		// Draws, in world space, the same rectangle StateScrollCheck tests, reusing its buffers.
		if( SHOW_TOUCH_AREA == true ) {
			mEffectAreaCenterBuf.x = this.transform.position.x + mEffectAreaCenter.x;
			mEffectAreaCenterBuf.y = this.transform.position.y + mEffectAreaCenter.y;
			mEffectAreaCenterBuf.z = this.transform.position.z;
			mEffectAreaSizeBuf.x = mEffectAreaSize.x;
			mEffectAreaSizeBuf.y = mEffectAreaSize.y;
			mEffectAreaSizeBuf.z = 0.0f;

			Gizmos.color = mGizmosColor;
			Gizmos.DrawCube( mEffectAreaCenterBuf, mEffectAreaSizeBuf );
			Gizmos.color = mGizmosWireColor;
			Gizmos.DrawWireCube( mEffectAreaCenterBuf, mEffectAreaSizeBuf );
		}
	}

	// タッチダウン時点と現在との座標の距離を返す
	public float GetScrollLength(){
		// World-space distance, unlike the local positions used elsewhere.
		return SingletonCustom<TouchManager>.Instance.Length( mTouchDownObjPos, mScrollObj.transform.position );
	}
	public bool IsMove(){
		// A fixed 50-unit threshold, independent of EFFECTIVE_NEED_LENGTH.
		return ( GetScrollLength() < 50.0f ? false : true );
	}
}
