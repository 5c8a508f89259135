/*
 * Builds a per-finger touch snapshot for finger ids 0 to 9 from Input.touches. Positions are
 * converted through Camera.main to world space with z set to 0. The snapshot is rebuilt at most
 * once per frame: by Update or by whichever query runs first. Per-frame flags and deltas are reset
 * at each rebuild. Current, down and up positions carry over until a touch updates them. The
 * remaining queries read this snapshot, and several of them only look at finger 0.
 */
using UnityEngine;

//タッチ管理
//	Input.touches から指(fingerId)ごとの状態を作る。座標は Camera.main でワールド座標(z = 0)にしたもの。
//	状態はそのフレームで最初に使われた時(か Update)に一度だけ更新するので、呼ぶ順番に関係なく同じ値になる。
//	その他マネージャーのプレハブに置く
public class TouchManager : SingletonCustom<TouchManager>
{
	//タッチの種類
	public enum TOUCH_TYPE
	{
		DOWN,		//押した(CheckTouchFlg では、押してから離したフレームまで)
		MOVE,		//押している(押したフレームから離す前のフレームまで)
		UP,			//離した
		MAX,
	}

	//扱う指の数
	const int FINGER_MAX = 10;

	//計算用(呼び出し側の作業用にも使う)
	public Vector3 mCalcVector3;

	//更新したフレーム
	int mFrame = -1;

	//指ごとの状態
	bool[,] mTouchFlg = new bool[FINGER_MAX, (int)TOUCH_TYPE.MAX];
	//このフレームで押した
	bool[] mDownFlg = new bool[FINGER_MAX];
	//スクリーン座標
	Vector2[] mScreenPos = new Vector2[FINGER_MAX];
	//ワールド座標(現在、押した時、離した時)
	Vector3[] mPos = new Vector3[FINGER_MAX];
	Vector3[] mDownPos = new Vector3[FINGER_MAX];
	Vector3[] mUpPos = new Vector3[FINGER_MAX];
	//このフレームの移動量
	Vector3[] mDeltaPos = new Vector3[FINGER_MAX];

	void Update()
	{
		UpdateTouch();
	}

	//このフレームの状態を作る(フレームで一度だけ)
	void UpdateTouch()
	{
		// Time.frameCount guards the rebuild, so calls before or after Update in the same frame
		// see identical data.
		if( mFrame == Time.frameCount )
		{
			return;
		}
		mFrame = Time.frameCount;

		// Only flags and deltas are cleared. Positions keep their last values, so GetTouchPos
		// still returns a position after the finger lifts.
		for( int i = 0; i < FINGER_MAX; i++ )
		{
			for( int t = 0; t < (int)TOUCH_TYPE.MAX; t++ )
			{
				mTouchFlg[i, t] = false;
			}
			mDownFlg[i] = false;
			mDeltaPos[i] = Vector3.zero;
		}

		Touch[] touches = Input.touches;
		for( int n = 0; n < touches.Length; n++ )
		{
			int i = touches[n].fingerId;
			// Touches with a finger id outside 0 to 9 are skipped entirely.
			if( i < 0 || i >= FINGER_MAX )
			{
				continue;
			}

			Vector3 pos = ScreenToWorld( touches[n].position );
			mScreenPos[i] = touches[n].position;
			// DOWN is set for every phase, including Ended. It is therefore still true on the
			// release frame.
			mTouchFlg[i, (int)TOUCH_TYPE.DOWN] = true;

			switch( touches[n].phase )
			{
			case TouchPhase.Began:
				mDownFlg[i] = true;
				// Began sets MOVE too and leaves the delta at zero. That is why MOVE covers the
				// press frame.
				mTouchFlg[i, (int)TOUCH_TYPE.MOVE] = true;
				mDownPos[i] = pos;
				break;
			case TouchPhase.Moved:
			case TouchPhase.Stationary:
				mTouchFlg[i, (int)TOUCH_TYPE.MOVE] = true;
				// The delta is measured from the previous frame's stored position, since mPos is
				// only updated after this switch.
				mDeltaPos[i] = pos - mPos[i];
				break;
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				mTouchFlg[i, (int)TOUCH_TYPE.UP] = true;
				mDeltaPos[i] = pos - mPos[i];
				mUpPos[i] = pos;
				break;
			}
			mPos[i] = pos;
		}
	}

	//スクリーン座標からワールド座標
	Vector3 ScreenToWorld( Vector2 _screenPos )
	{
		//mCalcVector3 は呼び出し側が使うので使わない
		Vector3 pos = Camera.main.ScreenToWorldPoint( new Vector3( _screenPos.x, _screenPos.y, 0.0f ) );
		pos.z = 0.0f;
		return pos;
	}

	//指番号が扱えるか
	bool IsFinger( int _finger )
	{
		return _finger >= 0 && _finger < FINGER_MAX;
	}

	//このフレームで押したか
	public bool CheckTouchDown( int _finger = 0 )
	{
		UpdateTouch();
		return IsFinger( _finger ) && mDownFlg[_finger];
	}

	//押しているか(離したフレームは false)
	public bool CheckTouchMove( int _finger = 0 )
	{
		return CheckTouchFlg( TOUCH_TYPE.MOVE, _finger );
	}

	//このフレームで離したか
	public bool CheckTouchUp( int _finger = 0 )
	{
		return CheckTouchFlg( TOUCH_TYPE.UP, _finger );
	}

	//タッチの状態
	//	DOWN : 押してから離したフレームまで true(触れている間)
	//	MOVE : 押したフレームから離す前のフレームまで true
	//	UP   : 離したフレームだけ true
	public bool CheckTouchFlg( TOUCH_TYPE _type, int _finger = 0 )
	{
		UpdateTouch();
		// Invalid finger numbers and MAX return false instead of indexing out of range.
		if( !IsFinger( _finger ) || _type == TOUCH_TYPE.MAX )
		{
			return false;
		}
		return mTouchFlg[_finger, (int)_type];
	}

	//どれかの指が触れているか
	public bool TouchFlg()
	{
		UpdateTouch();
		for( int i = 0; i < FINGER_MAX; i++ )
		{
			if( mTouchFlg[i, (int)TOUCH_TYPE.DOWN] )
			{
				return true;
			}
		}
		return false;
	}

	//指0のワールド座標(DOWN : 押した位置、MOVE : 現在の位置、UP : 離した位置)
	public Vector3 GetTouchPos( TOUCH_TYPE _type )
	{
		UpdateTouch();
		switch( _type )
		{
		case TOUCH_TYPE.DOWN:
			// Only finger 0's positions are returned. For example, DOWN gives where finger 0 last
			// began, even if it has since been released.
			return mDownPos[0];
		case TOUCH_TYPE.UP:
			return mUpPos[0];
		default:
			return mPos[0];
		}
	}

	//タッチ位置の一番手前のコライダーが、そのオブジェクト(か子)のものか
	public bool CheckHitObject( GameObject _obj, int _finger = 0 )
	{
		if( !CheckTouchFlg( TOUCH_TYPE.DOWN, _finger ) || _obj == null )
		{
			return false;
		}

		RaycastHit hit;
		// This uses the stored screen position of this frame and 3D physics colliders. Only the
		// nearest hit is checked.
		if( !Physics.Raycast( Camera.main.ScreenPointToRay( new Vector3( mScreenPos[_finger].x, mScreenPos[_finger].y, 0.0f ) ), out hit ) )
		{
			return false;
		}

		// Walks up from the hit collider through its parents, so a collider on any child of _obj
		// counts as a hit.
		for( Transform t = hit.collider.transform; t != null; t = t.parent )
		{
			if( t == _obj.transform )
			{
				return true;
			}
		}
		return false;
	}

	//タッチ位置が範囲内か(_center : ワールド座標の中心、_size : 幅と高さ。z は見ない)
	public bool CheckTouchInArea( Vector3 _center, Vector3 _size, int _finger = 0 )
	{
		if( !CheckTouchFlg( TOUCH_TYPE.DOWN, _finger ) )
		{
			return false;
		}
		Vector3 pos = mPos[_finger];
		// Edges are inclusive. For centre (0,0) and size (2,4), point (1,-2) is inside and (1.1,0)
		// is outside.
		return Mathf.Abs( pos.x - _center.x ) <= _size.x * 0.5f && Mathf.Abs( pos.y - _center.y ) <= _size.y * 0.5f;
	}

	//指0の、押した位置からの軸ごとの距離
	public Vector2 MoveVec2Length()
	{
		UpdateTouch();
		// For example, pressing at (1,2) and moving to (-2,3) gives (3,1).
		return new Vector2( Mathf.Abs( mPos[0].x - mDownPos[0].x ), Mathf.Abs( mPos[0].y - mDownPos[0].y ) );
	}

	//指0の、このフレームの移動量
	public Vector3 GetMouseDeltaPos()
	{
		UpdateTouch();
		return mDeltaPos[0];
	}

	//指0の、押した位置から現在の位置への向き(長さ1。動いていなければ0)
	public Vector3 MoveDir()
	{
		UpdateTouch();
		return DirVec3( mDownPos[0], mPos[0] );
	}

	//_from から _to への向き(長さ1。同じ位置なら0)
	public Vector3 DirVec3( Vector3 _from, Vector3 _to )
	{
		// Unity's normalized returns a zero vector for zero or very short vectors.
		return ( _to - _from ).normalized;
	}

	//二点の距離
	public float Length( Vector3 _a, Vector3 _b )
	{
		return Vector3.Distance( _a, _b );
	}

	//ベクトルの長さ
	public float Length( Vector3 _vec )
	{
		return _vec.magnitude;
	}
}
