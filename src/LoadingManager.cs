/*
 * Runs a screen fade with a state machine that Update advances in unscaled seconds. The phases go
 * OUT, then LOADING, then IN, then back to NONE. STATE_FADE starts the sequence. When loading was
 * requested, the scene swap happens at the moment the screen is fully dark. Finishing resets
 * timeScale through StateBaseClass.SetPauseFlg.
 */
using UnityEngine;

//シーン切り替えのフェード
//	画面を暗くし、真っ暗になったところで今のシーンを消して次のシーンを読み込み、明るく戻す。
//	ゲームは timeScale 0 で止めてあるので、時間は Time.unscaledDeltaTime で進める。
//	終わったらポーズを解除する(NextScene が GAME にしている)。
//	mFadeSprite : 画面全体を覆うスプライト。色のアルファを 0～1 で動かす(シーンで設定する)
public class LoadingManager : MonoBehaviour
{
	//フェードの種類
	public enum FADE_TYPE
	{
		OUT,		//暗転してから戻す
	}

	//フェードの段階
	enum FADE_STATE
	{
		NONE,		//フェードなし
		OUT,		//暗くしている
		LOADING,	//真っ暗のまま待つ
		IN,			//明るくしている
	}

	//画面を覆うスプライト
	[SerializeField, Label( "フェードスプライト" )]
	tk2dSprite mFadeSprite = null;

	//暗くする時間(秒)
	const float FADE_OUT_TIME = 0.3f;
	//明るくする時間(秒)
	const float FADE_IN_TIME = 0.3f;
	//読み込み待ちの1単位(1フレーム分の秒)
	const float LOADING_FRAME_TIME = 1.0f / 60.0f;

	FADE_STATE mFadeState = FADE_STATE.NONE;
	//フェード中(要求から明るく戻るまで)
	bool mFadeFlg = false;
	//真っ暗になったらシーンを切り替えるか
	bool mLoadingFlg = false;
	//真っ暗のまま待つ時間(秒)
	float mLoadingTime = 0.0f;
	//段階の経過時間(秒、timeScale に関係なく進む)
	float mTime = 0.0f;

	void Awake()
	{
		SetAlpha( 0.0f );
		// The sprite stays hidden while idle and is only switched on by STATE_FADE.
		mFadeSprite.gameObject.SetActive( false );
	}

	//フェード開始
	//	_type        : フェードの種類
	//	_loading     : true なら真っ暗になったところで SceneManager の DestroyScene → LoadScene を呼ぶ
	//	_loadingTime : 読み込み後に真っ暗のまま待つフレーム数(60分の1秒単位)。
	//	               新しく作るシーンは 15(0.25秒)で最初のフレームを隠し、作ってあるシーンや読み込みなしは 0
	public void STATE_FADE( FADE_TYPE _type, bool _loading, float _loadingTime )
	{
		mFadeFlg = true;
		mLoadingFlg = _loading;
		// Frames become seconds here, for example 15 * (1/60) = 0.25 s.
		mLoadingTime = _loadingTime * LOADING_FRAME_TIME;
		mTime = 0.0f;
		mFadeState = FADE_STATE.OUT;
		mFadeSprite.gameObject.SetActive( true );
	}

	//フェード中か
	public bool GetFadeFlg()
	{
		return mFadeFlg;
	}

	void Update()
	{
		if( mFadeState == FADE_STATE.NONE )
		{
			return;
		}

		// Unscaled time keeps the fade moving while SetPauseFlg(GAME) holds timeScale at 0.
		mTime += Time.unscaledDeltaTime;

		switch( mFadeState )
		{
		case FADE_STATE.OUT:
			// Alpha rises linearly. For example, mTime 0.15 gives 0.15 / 0.3 = 0.5. Overshoot past
			// 1 is clamped by SetAlpha.
			SetAlpha( mTime / FADE_OUT_TIME );
			if( mTime >= FADE_OUT_TIME )
			{
				SetAlpha( 1.0f );
				//真っ暗になったのでシーン切り替え
				if( mLoadingFlg )
				{
					// The old scene is destroyed before the next one loads, while the screen is
					// fully dark.
					SingletonCustom<SceneManager>.Instance.DestroyScene();
					SingletonCustom<SceneManager>.Instance.LoadScene();
				}
				// Resetting mTime lets LOADING measure its own hold time from zero.
				mTime = 0.0f;
				mFadeState = FADE_STATE.LOADING;
			}
			break;
		case FADE_STATE.LOADING:
			// With a hold time of 0, the fade moves to IN on the very next Update.
			if( mTime >= mLoadingTime )
			{
				mTime = 0.0f;
				mFadeState = FADE_STATE.IN;
			}
			break;
		case FADE_STATE.IN:
			SetAlpha( 1.0f - mTime / FADE_IN_TIME );
			if( mTime >= FADE_IN_TIME )
			{
				//フェード終了
				SetAlpha( 0.0f );
				mFadeSprite.gameObject.SetActive( false );
				mFadeState = FADE_STATE.NONE;
				mFadeFlg = false;
				// Sets timeScale back to 1 as the fade finishes.
				StateBaseClass.SetPauseFlg( StateBaseClass.PAUSE_LEVEL.NONE );
			}
			break;
		}
	}

	//フェードスプライトのアルファ設定
	void SetAlpha( float _alpha )
	{
		Color color = mFadeSprite.color;
		color.a = Mathf.Clamp01( _alpha );
		mFadeSprite.color = color;
	}
}
