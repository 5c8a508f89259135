/*
 * Runs a title screen with the same balloon bobbing and drifting-cloud background as the stage
 * selection scene, plus sound, start, store-page, shop, sign-in and touch-sound buttons. Awake
 * records balloon rest positions and random phases, Start seeds the first clouds and shows a text
 * popup, and Update animates both every frame while handling Escape. OnEnable and ClickSoundButton
 * keep the sound button sprites and background music in line with the AudioManager sound flag.
 * Each non-empty button handler returns early during a scene fade, so no action fires
 * mid-transition.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scene_Title : MonoBehaviour
{
	/// <summary>
	/// Public so it can be set in the inspector; every entry gets the same on or off sprite
	/// whenever the sound state is shown.
	/// </summary>
	public tk2dButtonController[] mSoundButton;

	[SerializeField]
	GameObject[] mButtonAnchor;

	[SerializeField, Header( "風船" )]
	Transform[] mBalloonObj;
	Vector3[] mBalloonDefPos;
	float[] BALLOON_MOVE_SPEED = { 1f, 1f, 1f };
	/// <summary>
	/// Bob amplitudes in world units, matched by index with mBalloonObj, so at most three balloons
	/// are supported here.
	/// </summary>
	float[] BALLOON_MOVE_LENGTH = { 25f, 5f, 10f };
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
	/// Kept index-aligned with mCloudMoveSpeed; a cloud's speed is found only by sharing its
	/// position in the list.
	/// </summary>
	List<tk2dSpriteController> mCloudList = new List<tk2dSpriteController>();
	List<float> mCloudMoveSpeed = new List<float>();
	[SerializeField, Header( "初期雲数" )]
	int START_CLOUD_NUM = 5;

	float mCloudTime;

	[SerializeField, Header( "ショップ" )]
	ShopManager mShopManager;



	void Awake()
	{
		mBalloonMoveTime = new float[mBalloonObj.Length];
		// A random start phase between -1 and 1 makes the balloons bob out of step.
		for( int i = 0; i < mBalloonMoveTime.Length; i++ ) mBalloonMoveTime[i] = Random.Range( -1f, 1f );
		mBalloonDefPos = new Vector3[mBalloonObj.Length];
		for( int i = 0; i < mBalloonDefPos.Length; i++ ) mBalloonDefPos[i] = mBalloonObj[i].position;
	}



	void Start()
	{
		for( int i = 0; i < START_CLOUD_NUM; i++ )
		{
			// Anchor 0 must sit left of and above anchor 1 for these offsets to be positive; the
			// first clouds fill the whole band.
			CalcManager.mCalcVector3 = mCloudCreateAnchor[0].position;
			CalcManager.mCalcVector3.x += Random.Range( 0, mCloudCreateAnchor[1].position.x - mCloudCreateAnchor[0].position.x );
			CalcManager.mCalcVector3.y -= Random.Range( 0, mCloudCreateAnchor[0].position.y - mCloudCreateAnchor[1].position.y );
			mCloudList.Add( Instantiate( mCloud[Random.Range( 0, mCloud.Length )], CalcManager.mCalcVector3, Quaternion.identity ) );
			mCloudList[mCloudList.Count - 1].transform.parent = transform;
			// Uniform scale from one random factor within CLOUD_EXPAND: a factor of 0.8 on a scale
			// of 1 gives 0.8, and alpha 0.9 on the next line.
			mCloudList[mCloudList.Count - 1].ScaleX = mCloudList[mCloudList.Count - 1].ScaleY = mCloudList[mCloudList.Count - 1].ScaleY * Random.Range( CLOUD_EXPAND.x, CLOUD_EXPAND.y );																			//ランダムに拡大縮小
			if( mCloudList[mCloudList.Count - 1].ScaleX < 1 ) mCloudList[mCloudList.Count - 1].ColorA = 1f - ( 1f - mCloudList[mCloudList.Count - 1].ScaleX ) * 0.5f;		//若干透過
			mCloudMoveSpeed.Add( Random.Range( CLOUD_MOVE_SPEED.x, CLOUD_MOVE_SPEED.y ) );																												//移動速度決定
		}
		mCloudTime = Random.Range( CLOUD_INTERVAL.x, CLOUD_INTERVAL.y );																																						//雲発生インターバル決定

		// Shown once per Start, not on every enable like the ads in OnEnable.
		AdManager.Instance.ShowTextPopUp( 0 );
	}


	void OnEnable()
	{
		// When the flag is off, all sound buttons show the off sprite and music is stopped, so
		// returning to this scene stays silent.
		if( !SingletonCustom<AudioManager>.Instance.GetSeFlg() )
		{
			for( int i = 0; i < mSoundButton.Length; i++ ) mSoundButton[i].TextureName = "btn_sound_off";
			SingletonCustom<AudioManager>.Instance.BgmStop( AudioManager.BGM_INDEX.MAX_NUM );
		}
		else
		{
			for( int i = 0; i < mSoundButton.Length; i++ ) mSoundButton[i].TextureName = "btn_sound_on";
			// Title music that is already running is left alone, so coming back from another scene
			// does not restart it.
			if( !SingletonCustom<AudioManager>.Instance.IsBgmPlaying( AudioManager.BGM_INDEX.TITLE ) )
			{
				SingletonCustom<AudioManager>.Instance.BgmStop( AudioManager.BGM_INDEX.MAX_NUM );
				SingletonCustom<AudioManager>.Instance.BgmPlay( AudioManager.BGM_INDEX.TITLE, true, 0f, Define.BGM_VOLUME, 1f );

			}
		}

			// mStartFlg is false on the first enable, so the interstitial is skipped the first
			// time and shown on each later enable.
			if( mStartFlg ) AdManager.Instance.ShowInterstitial( 0 );
			AdManager.Instance.ShowBanner( AdManager.BANNER_POS.BOTTOM, true );
			mStartFlg = true;
	}

	void Update()
	{
		// Escape does nothing while fading or while the shop dialog is open.
		if( !SingletonCustom<SceneManager>.Instance.GetFadeFlg() && !mShopManager.IsShow() && Input.GetKeyDown( KeyCode.Escape ) )
		{
			AdManager.Instance.ShowBead();
		}

		//===== 風船上下動処理 =====
		for( int i = 0; i < mBalloonMoveTime.Length; i++ )
		{
			mBalloonMoveTime[i] += Time.deltaTime;					//時間加算
			CalcManager.mCalcVector3 = mBalloonDefPos[i];
			// The y offset is sin(time * speed) * length: balloon 1 with length 5 moves only 5
			// units each way, while balloon 0 moves 25.
			CalcManager.mCalcVector3.y += Mathf.Sin( mBalloonMoveTime[i] * BALLOON_MOVE_SPEED[i] ) * BALLOON_MOVE_LENGTH[i];
			mBalloonObj[i].position = CalcManager.mCalcVector3;
		}


		//===== 雲処理 =====
		mCloudTime -= Time.deltaTime;																//雲発生インターバル
		if( mCloudTime <= 0 )																		//一定時間ごとに新たな雲発生
		{
			mCloudTime = Random.Range( CLOUD_INTERVAL.x, CLOUD_INTERVAL.y );						//インターバルランダム決定
			CalcManager.mCalcVector3 = mCloudCreateAnchor[0].position;								//発生位置ランダム決定
			// Spawned clouds start at anchor 0's x and a random height between the two anchors.
			CalcManager.mCalcVector3.y -= Random.Range( 0, mCloudCreateAnchor[0].position.y - mCloudCreateAnchor[1].position.y );
			mCloudList.Add( Instantiate( mCloud[Random.Range( 0, mCloud.Length )], CalcManager.mCalcVector3, Quaternion.identity ) );
			mCloudList[mCloudList.Count - 1].transform.parent = transform;
			mCloudList[mCloudList.Count - 1].ScaleX = mCloudList[mCloudList.Count - 1].ScaleY = mCloudList[mCloudList.Count - 1].ScaleY * Random.Range( CLOUD_EXPAND.x, CLOUD_EXPAND.y );																			//ランダムに拡大縮小
			if( mCloudList[mCloudList.Count - 1].ScaleX < 1 ) mCloudList[mCloudList.Count - 1].ColorA = 1f - ( 1f - mCloudList[mCloudList.Count - 1].ScaleX ) * 0.5f;		//若干透過
			mCloudMoveSpeed.Add( Random.Range( CLOUD_MOVE_SPEED.x, CLOUD_MOVE_SPEED.y ) );																												//移動速度決定
		}

		// Clouds are destroyed once they reach anchor 1's x, which bounds how many exist at once.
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
				// Step back because RemoveAt shifted the next cloud into index i.
				i--;
			}
		}
	}

	/// <summary>
	/// Coroutine that waits _waitTime seconds, then plays the particle effect; it only runs when
	/// started with StartCoroutine.
	/// </summary>
	IEnumerator _EffectPlay( ParticleSystem _effect, float _waitTime )
	{
		yield return new WaitForSeconds( _waitTime );
		_effect.Play();
	}

	/// <summary>
	/// Delayed sound: after _waitTime seconds it plays _index at volume 1.
	/// </summary>
	public IEnumerator _SePlay( AudioManager.SE_INDEX _index, float _waitTime )
	{
		yield return new WaitForSeconds( _waitTime );
		SingletonCustom<AudioManager>.Instance.SePlay( _index, false, 0f, 1f, 1f );
	}



	public void ClickSoundButton()
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() ) return;
		// The flag flips first, so the check below sees the new state.
		SingletonCustom<AudioManager>.Instance.ReverseFlg();
		if( !SingletonCustom<AudioManager>.Instance.GetSeFlg() )
		{
			for( int i = 0; i < mSoundButton.Length; i++ ) mSoundButton[i].TextureName = "btn_sound_off";
			SingletonCustom<AudioManager>.Instance.BgmStop( AudioManager.BGM_INDEX.MAX_NUM );
		}
		else
		{
			for( int i = 0; i < mSoundButton.Length; i++ ) mSoundButton[i].TextureName = "btn_sound_on";
			// Turning sound on always starts title music here, without the already-playing check
			// that OnEnable uses.
			SingletonCustom<AudioManager>.Instance.BgmPlay( AudioManager.BGM_INDEX.TITLE, true, 0f, Define.BGM_VOLUME, 1f );
		}
		// The confirm sound plays after the toggle in both branches.
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK, true, 0f, Define.SE_VOLUME_OK, 1f );
	}

	public void ClickStartButton()
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() ) return;
		// Requests the fade to stage selection first; the log and sound follow in the same call.
		SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.STAGE_SELECT, LoadingManager.FADE_TYPE.OUT );

		Debug.Log( "Start" );
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK, true, 0f, Define.SE_VOLUME_OK, 1f );
	}

	public void ClickVibrateButton()
	{
	}

	public void ClickAppButton()
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() ) return;

		// Opens the URL with the platform's default handler.
		Application.OpenURL( "https://play.google.com/store/apps/dev?id=0000000000000000000" );

		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK, true, 0f, Define.SE_VOLUME_OK, 1f );
	}

	public void ClickShareButton()
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() ) return;
		Debug.Log( "ショップ表示" );
		// Opens the shop dialog with the NON_AD type; while it is shown, Update ignores Escape.
		mShopManager.OpenDialog( ShopManager.SHOP_TYPE.NON_AD );
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BUTTON_OK, true, 0f, Define.SE_VOLUME_OK, 1f );
	}

	public void ClickGooglePlusButton()
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() ) return;

		// Connects only when not already connected; no sound is played for this button.
		if( !GameCenterManagerCustom.instance.IsConnect() )
		{
			GameCenterManagerCustom.instance.Connect();
		}
	}

	public void ClickGunButton()
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() ) return;
		// Plays only the touch sound, with no other action.
		SingletonCustom<AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.TOUCH, false, 0f, Define.SE_VOLUME_TOUCH, 1f );
	}

	/// <summary>
	/// Set at the end of the first OnEnable and read there to skip the first interstitial.
	/// </summary>
	bool mStartFlg;
}
