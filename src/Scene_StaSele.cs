/*
 * Drives a selection screen: balloons bob on sine waves, clouds drift right across a band between
 * two anchors and are destroyed at the far edge, and stage and ranking buttons swap sprites while
 * touched. Awake sizes the per-balloon and per-button arrays that Start and Update index, so it
 * must run first. Start wires each button to send its index back to ClickStageButton or
 * ClickRankingButton and seeds the first clouds. Update handles Escape, animation, cloud spawning
 * and touch feedback every frame. A click saves the index and starts a faded change to the next
 * scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class Scene_StaSele : MonoBehaviour
{
	[SerializeField, Header( "風船" )]
	Transform[] mBalloonObj;
	/// <summary>
	/// Each balloon's resting position, captured in Awake; the bob offset is added to this fixed
	/// point each frame rather than accumulated, so drift cannot build up.
	/// </summary>
	Vector3[] mBalloonDefPos;
	/// <summary>
	/// Indexed in step with mBalloonObj, as is BALLOON_MOVE_LENGTH, so the scene supports at most
	/// three balloons.
	/// </summary>
	float[] BALLOON_MOVE_SPEED = { 1f, 1f, 1f };
	float[] BALLOON_MOVE_LENGTH = { 25f, 20f, 22.5f };
	/// <summary>
	/// Per-balloon phase time; random start values between -1 and 1 keep the balloons from moving
	/// in unison.
	/// </summary>
	float[] mBalloonMoveTime;

	[SerializeField, Header( "生成アンカー" )]
	Transform[] mCloudCreateAnchor;
	[SerializeField, Header( "雲" )]
	tk2dSpriteController[] mCloud;
	[SerializeField, Header( "雲生成インターバル(範囲)" )]
	Vector2 CLOUD_INTERVAL;
	[SerializeField, Header( "雲移動速度(範囲)" )]
	Vector2 CLOUD_MOVE_SPEED;
	[SerializeField, Header( "拡大率" )]
	Vector2 CLOUD_EXPAND;
	/// <summary>
	/// Parallel to mCloudMoveSpeed: index i in both lists is the same cloud, so every add and
	/// remove must touch both lists.
	/// </summary>
	List<tk2dSpriteController> mCloudList = new List<tk2dSpriteController>();
	List<float> mCloudMoveSpeed = new List<float>();
	[SerializeField, Header( "初期雲数" )]
	int START_CLOUD_NUM = 5;
	/// <summary>
	/// Seconds until the next cloud spawns, counted down in Update and re-rolled within
	/// CLOUD_INTERVAL each time it reaches zero.
	/// </summary>
	float mCloudTime;

	[SerializeField, Header( "ステージボタン" )]
	StaSele_StageButton[] mStageButton;
	/// <summary>
	/// Whether the current touch began on each stage button; only those buttons follow the finger
	/// while it moves.
	/// </summary>
	bool[] mStgBtnTouchFlg;

	[SerializeField, Header( "ランキングボタン" )]
	StaSele_StageButton[] mRankingButton;
	bool[] mRnkBtnTouchFlg;

	[SerializeField, Header( "スクロール" )]
	ScrollManager mScrollManager;



	void Awake()
	{
		mBalloonMoveTime = new float[mBalloonObj.Length];
		for( int i = 0; i < mBalloonMoveTime.Length; i++ ) mBalloonMoveTime[i] = Random.Range( -1f, 1f );
		mBalloonDefPos = new Vector3[mBalloonObj.Length];
		for( int i = 0; i < mBalloonDefPos.Length; i++ ) mBalloonDefPos[i] = mBalloonObj[i].position;
		mStgBtnTouchFlg = new bool[mStageButton.Length];
		mRnkBtnTouchFlg = new bool[mRankingButton.Length];
	}


	void Start()
	{
		for( int i = 0; i < mStageButton.Length; i++ ) mStageButton[i].SetButtonData( i, gameObject, "ClickStageButton" );
		for( int i = 0; i < mRankingButton.Length; i++ ) mRankingButton[i].SetButtonData( i, gameObject, "ClickRankingButton" );

		// The offsets below are positive only when anchor 0 lies left of and above anchor 1; the
		// initial clouds are scattered anywhere inside that band so the sky is not empty at first.
		for( int i = 0; i < START_CLOUD_NUM; i++ )
		{
			CalcManager.mCalcVector3 = mCloudCreateAnchor[0].position;
			// With anchors at x 0 and 800 the start x falls anywhere from 0 to 800, whereas clouds
			// spawned later in Update always start at anchor 0's x.
			CalcManager.mCalcVector3.x += Random.Range( 0, mCloudCreateAnchor[1].position.x - mCloudCreateAnchor[0].position.x );
			CalcManager.mCalcVector3.y -= Random.Range( 0, mCloudCreateAnchor[0].position.y - mCloudCreateAnchor[1].position.y );
			mCloudList.Add( Instantiate( mCloud[Random.Range( 0, mCloud.Length )], CalcManager.mCalcVector3, Quaternion.identity ) );
			mCloudList[mCloudList.Count - 1].transform.parent = transform;
			// ScaleX and ScaleY both take ScaleY times one random factor, so clouds keep their
			// proportions.
			mCloudList[mCloudList.Count - 1].ScaleX = mCloudList[mCloudList.Count - 1].ScaleY = mCloudList[mCloudList.Count - 1].ScaleY * Random.Range( CLOUD_EXPAND.x, CLOUD_EXPAND.y );																			//ランダムに拡大縮小
			// Only shrunken clouds fade: scale 0.6 gives alpha 1 - 0.4 * 0.5 = 0.8, and for any
			// positive scale alpha stays above 0.5.
			if( mCloudList[mCloudList.Count - 1].ScaleX < 1 ) mCloudList[mCloudList.Count - 1].ColorA = 1f - ( 1f - mCloudList[mCloudList.Count - 1].ScaleX ) * 0.5f;		//若干透過
			mCloudMoveSpeed.Add( Random.Range( CLOUD_MOVE_SPEED.x, CLOUD_MOVE_SPEED.y ) );																												//移動速度決定
		}
		mCloudTime = Random.Range( CLOUD_INTERVAL.x, CLOUD_INTERVAL.y );																																						//雲発生インターバル決定
	}

	void OnEnable()
	{
		// Ads and music are handled in OnEnable rather than Start, so they run each time this
		// object is enabled.
		AdManager.Instance.ShowBanner( AdManager.BANNER_POS.BOTTOM, true );		//下部バナー広告表示
		AdManager.Instance.ShowInterstitial( 0 );								//インタースティシャル広告表示

		// Title music that is already playing continues uninterrupted; otherwise music is stopped
		// and title music started.
		if( !SingletonCustom<AudioManager>.Instance.IsBgmPlaying( AudioManager.BGM_INDEX.TITLE ) )
		{
			SingletonCustom<AudioManager>.Instance.BgmStop( AudioManager.BGM_INDEX.MAX_NUM );
			SingletonCustom<AudioManager>.Instance.BgmPlay( AudioManager.BGM_INDEX.TITLE, true, 0f, Define.BGM_VOLUME, 1f );

		}
	}

	void Update()
	{
		// Escape is ignored during a fade, so a second scene change cannot be requested
		// mid-transition.
		if( !SingletonCustom<SceneManager>.Instance.GetFadeFlg() && Input.GetKeyDown( KeyCode.Escape ) )
		{
			SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.TITLE, LoadingManager.FADE_TYPE.OUT );
		}


		//===== 風船上下動処理 =====
		for( int i = 0; i < mBalloonMoveTime.Length; i++ )
		{
			mBalloonMoveTime[i] += Time.deltaTime;					//時間加算
			CalcManager.mCalcVector3 = mBalloonDefPos[i];
			// Offset is sin(time * speed) * length: with speed 1 and length 25 the balloon swings
			// 25 units above and below its rest point over about 6.28 seconds.
			CalcManager.mCalcVector3.y += Mathf.Sin( mBalloonMoveTime[i] * BALLOON_MOVE_SPEED[i] ) * BALLOON_MOVE_LENGTH[i];
			mBalloonObj[i].position = CalcManager.mCalcVector3;
		}


		//===== 雲処理 =====
		mCloudTime -= Time.deltaTime;																//雲発生インターバル
		if( mCloudTime <= 0 )																		//一定時間ごとに新たな雲発生
		{
			mCloudTime = Random.Range( CLOUD_INTERVAL.x, CLOUD_INTERVAL.y );						//インターバルランダム決定
			CalcManager.mCalcVector3 = mCloudCreateAnchor[0].position;								//発生位置ランダム決定
			// New clouds keep anchor 0's x and only their height is random, so they enter from the
			// left edge.
			CalcManager.mCalcVector3.y -= Random.Range( 0, mCloudCreateAnchor[0].position.y - mCloudCreateAnchor[1].position.y );
			mCloudList.Add( Instantiate( mCloud[Random.Range( 0, mCloud.Length )], CalcManager.mCalcVector3, Quaternion.identity ) );
			mCloudList[mCloudList.Count - 1].transform.parent = transform;
			mCloudList[mCloudList.Count - 1].ScaleX = mCloudList[mCloudList.Count - 1].ScaleY = mCloudList[mCloudList.Count - 1].ScaleY * Random.Range( CLOUD_EXPAND.x, CLOUD_EXPAND.y );																			//ランダムに拡大縮小
			if( mCloudList[mCloudList.Count - 1].ScaleX < 1 ) mCloudList[mCloudList.Count - 1].ColorA = 1f - ( 1f - mCloudList[mCloudList.Count - 1].ScaleX ) * 0.5f;		//若干透過
			mCloudMoveSpeed.Add( Random.Range( CLOUD_MOVE_SPEED.x, CLOUD_MOVE_SPEED.y ) );																												//移動速度決定
		}

		// Clouds move by speed * deltaTime each frame, so speed is in units per second regardless
		// of frame rate.
		for( int i = 0; i < mCloudList.Count; i++ )
		{
			//右に動かす
			mCloudList[i].transform.Translate( mCloudMoveSpeed[i] * Time.deltaTime, 0, 0 );

			//削除処理
			if( mCloudList[i].transform.position.x >= mCloudCreateAnchor[1].position.x )
			{
				Destroy( mCloudList[i].gameObject );
				mCloudList.RemoveAt( i );
				mCloudMoveSpeed.RemoveAt( i );
				// RemoveAt shifts the next cloud into slot i; stepping back keeps it from being
				// skipped this frame.
				i--;
			}
		}

		//===== タッチ処理 =====
		for( int i = 0; i < mStageButton.Length; i++ )
		{
			// All buttons read touch 0: on press, each button records whether the press hit it and
			// shows that state.
			if( SingletonCustom<TouchManager>.Instance.CheckTouchDown( 0 ) )
			{
				mStgBtnTouchFlg[i] = SingletonCustom<TouchManager>.Instance.CheckHitObject( mStageButton[i].gameObject, 0 );
				mStageButton[i].Touch( mStgBtnTouchFlg[i] );
			}

			// While dragging, a button pressed at the start shows pressed only while the finger is
			// still over it.
			if( SingletonCustom<TouchManager>.Instance.CheckTouchMove( 0 ) && mStgBtnTouchFlg[i] )
			{
				mStageButton[i].Touch( SingletonCustom<TouchManager>.Instance.CheckHitObject( mStageButton[i].gameObject, 0 ) );
			}

			// Releasing the touch restores each stage button's normal sprite; the click itself
			// arrives through the button's message.
			if( SingletonCustom<TouchManager>.Instance.CheckTouchUp( 0 ) )
			{
				mStageButton[i].Touch( false );
			}
		}
		for( int i = 0; i < mRankingButton.Length; i++ )
		{
			if( SingletonCustom<TouchManager>.Instance.CheckTouchDown( 0 ) )
			{
				mRnkBtnTouchFlg[i] = SingletonCustom<TouchManager>.Instance.CheckHitObject( mRankingButton[i].gameObject, 0 );
				mRankingButton[i].Touch( !mRnkBtnTouchFlg[i] );
			}

			if( SingletonCustom<TouchManager>.Instance.CheckTouchMove( 0 ) && mRnkBtnTouchFlg[i] )
			{
				mRankingButton[i].Touch( !SingletonCustom<TouchManager>.Instance.CheckHitObject( mRankingButton[i].gameObject, 0 ) );
			}

			if( SingletonCustom<TouchManager>.Instance.CheckTouchUp( 0 ) )
			{
				mRankingButton[i].Touch( true );
			}
		}
	}

	void ClickStageButton( int _no )
	{
		// Clicks are dropped during a fade or while the scroll view is moving, so a drag that ends
		// on a button does not select it.
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() || mScrollManager.IsMove() ) return;
		SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.MAIN, LoadingManager.FADE_TYPE.OUT );
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK, true, 0f, Define.SE_VOLUME_OK, 1f );

		// The index assigned to the button in Start is passed on as the stage number.
		Main_StageManager.SaveStageNo( _no );
	}

	void ClickRankingButton( int _no )
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() || mScrollManager.IsMove() ) return;
		SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.RANKING, LoadingManager.FADE_TYPE.OUT );
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK, true, 0f, Define.SE_VOLUME_OK, 1f );

		// Ranking buttons pass their own index through the same stage-number save.
		Main_StageManager.SaveStageNo( _no );
	}
}
