/*
 * Base class for components that run one state at a time. Subclasses pass delegates to SetState.
 * Each frame, Update first runs any pending init once and then runs the update delegate.
 * mStateChangeNum detects state changes made inside these calls, so the frame does not continue or
 * count time for a state that was just replaced. SetPauseFlg is static and switches timeScale for
 * the whole game.
 */
using UnityEngine;

//ステート管理の基底クラス
//	毎フレーム現在のステートを呼ぶ。mIntervalTime が残っている間はステートを止める
public abstract class StateBaseClass : MonoBehaviour
{
	//ポーズの段階
	public enum PAUSE_LEVEL
	{
		NONE,		//ポーズなし
		GAME,		//ゲームを止める(timeScale 0)
	}

	//ステートの処理
	public delegate void StateMethod();

	//ステートに入って最初に一度だけ呼ぶ処理
	StateMethod mStateInit = null;
	//ステート中、毎フレーム呼ぶ処理
	StateMethod mStateUpdate = null;
	//ステート変更の回数(ステートの中で変更されたかを見分ける)
	int mStateChangeNum = 0;

	//現在のステートの経過時間
	protected float mStateTime = 0.0f;
	//0より大きい間はカウントダウンし、ステートを動かさない
	protected float mIntervalTime = 0.0f;

	//フレーム時間(timeScale がかかる。ポーズ中は0)
	protected float DELTA_TIME
	{
		get
		{
			// This becomes 0 while timeScale is 0, so both states and interval countdowns freeze
			// during a pause.
			return Time.deltaTime;
		}
	}

	//ポーズ段階の設定
	public static void SetPauseFlg( PAUSE_LEVEL _level )
	{
		// GAME 以上は時間を止め、NONE で戻す
		if( _level == PAUSE_LEVEL.NONE )
		{
			Time.timeScale = 1.0f;
		}
		else
		{
			Time.timeScale = 0.0f;
		}
	}

	protected void Awake()
	{
		Init();
	}

	//初期化(継承先で上書きする)
	public virtual void Init()
	{
	}

	//ステート変更
	//	_timeReset が true なら経過時間を0から数え直す
	protected void SetState( StateMethod _update, bool _timeReset )
	{
		// Clears any init that has not run yet, so it cannot fire for the new state.
		mStateInit = null;
		mStateUpdate = _update;
		if( _timeReset )
		{
			mStateTime = 0.0f;
		}
		// Update compares this counter before and after running a state to tell whether that state
		// changed itself.
		mStateChangeNum++;
	}

	//ステート変更(初期化付き)
	//	_init はステートが最初に動くフレーム(インターバル明け)に一度だけ、その後 _update を毎フレーム呼ぶ
	protected void SetState( StateMethod _init, StateMethod _update )
	{
		mStateInit = _init;
		mStateUpdate = _update;
		mStateTime = 0.0f;
		mStateChangeNum++;
	}

	//ステートの更新
	protected void Update()
	{
		//インターバル中はステートを止める
		if( mIntervalTime > 0.0f )
		{
			// For example, 0.5 s at 1/60 s per frame skips about 30 frames. The last frame can
			// take the value below zero.
			mIntervalTime -= DELTA_TIME;
			return;
		}

		int changeNum = mStateChangeNum;

		if( mStateInit != null )
		{
			// mStateInit is cleared before the call, so an init that sets a new init through
			// SetState is not lost.
			StateMethod init = mStateInit;
			mStateInit = null;
			init();
			//初期化の中でステートが変わったら、次のフレームから
			if( changeNum != mStateChangeNum )
			{
				// The new state's init or update then starts on the next frame.
				return;
			}
		}

		if( mStateUpdate != null )
		{
			mStateUpdate();
		}

		//ステートの中で変更されていなければ経過時間を進める
		if( changeNum == mStateChangeNum )
		{
			// Time only accumulates for a state that survived the whole frame. A new state starts
			// at 0 or keeps its time, as SetState chose.
			mStateTime += DELTA_TIME;
		}
	}
}
