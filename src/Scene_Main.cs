/*
 * Runs one round of the main scene as a chain of states on StateBaseClass. First the balloon group
 * is created and the start text animates. The round then runs until the time limit passes or the
 * player manager reports a BLUE hit. After that the background fades, the result dialog is
 * created, and the scene idles in an empty state. Along the way it starts and stops the player,
 * stage, attraction and cloud objects through their flags. It also owns the pause dialog, creating
 * it on first use and resuming play through ClosePause.
 */
using UnityEngine;
using System.Collections;

public class Scene_Main : StateBaseClass 
{
	public const string ENDLESS_STAGE_FLG = "ENDLESS_STAGE_FLG";
	public const string ENDLESS_RESTART_FLG = "ENDLESS_RESTART_FLG";

	enum GAME_TYPE
	{
		SINGLE = 0 ,
		MULTI ,
		ONLINE ,
	};

	bool 	mGameEndFlg = false ;
	bool	mGameStartFlg = false ;

	bool mBubbleEndFlg = false ;

	Texture2D 	mScreenShotTex = null;

	public static bool	mEndlessFlg = false;

	[SerializeField,Label("リザルト")]
	Main_ResultManager mResultManagerPref = null ;
	Main_ResultManager mResultManager = null;
	[SerializeField,Label("ポーズ")]
	Main_PauseManager mPauseManagerPref = null ;
	Main_PauseManager mPauseManager = null;

    [SerializeField,Label("UIアンカー")]
    Transform mUIAnchor = null ;

    [SerializeField,Label("バックフェード")]
    tk2dSpriteController mBackFade = null;
    [SerializeField,Label("フェードアルファ値")]
    float FADE_ALPHA;

	[SerializeField,Label("フェード時間")]
	float FADE_TIME;

	[SerializeField, Header("ステージマネージャー")]
	Main_StageManager mStageManager = null;

	[SerializeField, Header("プレイヤーマネージャー")]
	Main_PlayerManager mPlayerManager = null;

	[SerializeField, Header("Start文字")]
	tk2dSpriteController mStartText = null;
	[SerializeField,Header("Start演出時間")]
	float START_DIRECTION_TIME;
	float mStartTextTime = 0.0f;

	bool mStartTextStopFlg = false;


	// 残り時間
	[SerializeField, Header("残り時間")]
	NumberSpriteManager mTimeLimit = null;
	[SerializeField, Header("残り時間表示サイズ")]
	float TIME_LIMIT_SIZE;
	

	// アトラクション
	[SerializeField, Header("アトラクション")]
	Main_AttractionManager mAttractionManager = null;
	// 雲演出
	[SerializeField, Header("雲演出")]
	Main_CloudDirection mCloudDirection;
	// Use this for initialization
	public override void Init () 
	{
        // BGMを停止
        SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);

		mGameEndFlg = false ;

        // バナー表示
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);

        // Allocated once at screen size and passed by ref to every screenshot.
        mScreenShotTex = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
		mGameEndFlg = false;
		mGameStartFlg = false;

		SetState( StateCreateBalloonGroup, true );
	}

	void StateCreateBalloonGroup()
	{
		

		mStageManager.CreateBalloonGroup();

        mTimeLimit.SetNumber( ((int)mStageManager.GetTimeLimit()).ToString() , TIME_LIMIT_SIZE , NumberSpriteManager.FONT_TYPE.MAX );

        mTimeLimit.SetColor(new Color(6.0f / 255.0f, 38.0f / 255.0f, 56.0f / 255.0f));
        SetState( StateStartDirectionInit , StateStartDirection);
        mStartText.ScaleY = mStartText.ScaleX = mStartText.ColorA = 0.0f;

		mAttractionManager.StartAttraction( Main_StageManager.GetStageNo() );
		mAttractionManager.SetPauseFlg( true );
		mCloudDirection.SetPauseFlg( true );

		mIntervalTime = 0.25f;
	}

	void StateStartDirectionInit()
	{
		mStartTextStopFlg = false ;
	}

	void StateStartDirection()
	{
		// The text fades in over the first 75% of START_DIRECTION_TIME and out over the rest,
		// while its scale grows linearly to 1. With a time of 2, alpha is 0.67 at 1 s and 0.5 at
		// 1.75 s, when the scale is 0.875.
		if( mStateTime <= START_DIRECTION_TIME*0.75f )
		{
			mStartText.ColorA = mStateTime / (START_DIRECTION_TIME * 0.75f);
		}
		else
		{
			if( !mStartTextStopFlg )
			{
				mStartTextStopFlg = true ;
				mIntervalTime = 0.25f ;
			}
			mStartText.ColorA = 1.0f - ( (mStateTime-START_DIRECTION_TIME*0.75f) / (START_DIRECTION_TIME*0.25f ) );
		}

		mStartText.ScaleY = mStartText.ScaleX = mStateTime / START_DIRECTION_TIME;

		if( mStateTime >= START_DIRECTION_TIME )
		{
			SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.MAIN, true, 0.4f, Define.BGM_VOLUME, 1.0f);

			mStartText.ColorA = 0.0f;
			SetState( StateGameEndCheckInit , StateGameEndCheck );
		}
	}

	void StateGameEndCheckInit()
	{
		// Runs once, when the start text finishes. Releasing the player, attraction and clouds
		// here makes the round playable, since they were held paused during the start text.
		mGameStartFlg = true;
		mPlayerManager.SetGameStartFlg( mGameStartFlg );

		mAttractionManager.SetPauseFlg( false );
		mCloudDirection.SetPauseFlg( false );

		mStageManager.GameStart();
 	}

	void StateGameEndCheck()
	{
		// Adding 1 before truncating shows whole seconds remaining, rounded up. With a 30 s limit
		// the display reads 30 at 0.5 s and 1 at 29.5 s.
		mTimeLimit.SetNumber( ((int)(mStageManager.GetTimeLimit() - mStateTime + 1.0f )).ToString() , TIME_LIMIT_SIZE , NumberSpriteManager.FONT_TYPE.MAX );

		// ゲーム終了
		if( mStateTime >= mStageManager.GetTimeLimit() || mPlayerManager.GetGameEndFlg()  )
		{
			mGameEndFlg = true;
			// The player manager sets its end flag on a BLUE hit, so this flag tells the result
			// dialog to skip scoring.
			if( mPlayerManager.GetGameEndFlg() )
			{
				mBubbleEndFlg = true;
			}
			mPlayerManager.SetGameEndFlg( mGameEndFlg );
			mStageManager.GameEnd();
	
			mAttractionManager.SetPauseFlg( true );
			mCloudDirection.SetPauseFlg( true );
			SetState( StateGameEndDirectionInit , StateGameEndDirection );

			mIntervalTime = 0.25f;
		}
	}

	void StateGameEndDirectionInit()
	{
        mBackFade.ColorA = 0.0f;
        mBackFade.gameObject.SetActive(true);
	}

	void StateGameEndDirection()
	{
		// Alpha rises linearly from 0 and reaches FADE_ALPHA when the state time hits FADE_TIME.
		mBackFade.ColorA = mStateTime / FADE_TIME * FADE_ALPHA ;

		if( mStateTime >= FADE_TIME )
		{
			SetState( StateResult, true );
		}
	}

	void StateResult()
	{
		mResultManager = Instantiate( mResultManagerPref , mUIAnchor.transform.position + mResultManagerPref.transform.position , Quaternion.identity );
		mResultManager.transform.parent = mUIAnchor;

		// These setters must run now, in the instantiating frame, because the result manager reads
		// them in its Start.
		if( mBubbleEndFlg )
		{
			mResultManager.SetBubbleEndFlg( true );
		}
		else
		{
			mResultManager.SetRuptureNum( mPlayerManager.GetRuptureNum() );
		}
		SetState( StatePause , true );
	}

	void StatePause()
	{

	}

        public void ClickPauseButton()
        {

		// Pausing is refused once the round is over, so the pause dialog does not open over the
		// result.
		if( mGameEndFlg )
		{
			return ;
		}

		// The dialog is created once and reused; later pauses only show it again.
		if( mPauseManager == null )
		{
			mPauseManager = Instantiate( mPauseManagerPref , mUIAnchor.transform.position + mPauseManagerPref.transform.position , Quaternion.identity );
			mPauseManager.transform.parent = mUIAnchor;
		}
		mPauseManager.ShowPause( ClosePause );
		mPlayerManager.SetPauseFlg( true );
		mAttractionManager.SetPauseFlg( true );
		mCloudDirection.SetPauseFlg( true );
		StateBaseClass.SetPauseFlg( StateBaseClass.PAUSE_LEVEL.GAME );
        }

	public void ClosePause()
	{
		mPlayerManager.SetPauseFlg( false );
		// Before the start text ends, StateGameEndCheckInit releases them.
		if( mGameStartFlg )
		{
			mAttractionManager.SetPauseFlg( false );
			mCloudDirection.SetPauseFlg( false );
		}
	}
        public void ClickScreenShotButton()
        {
			StateBaseClass.SetPauseFlg( StateBaseClass.PAUSE_LEVEL.GAME );
			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f, Define.SE_VOLUME_OK, 1.0f);
            StartCoroutine(ScreenShot());
        }

		/// <summary>
		/// Waiting for the end of the frame lets rendering finish before the screen is captured.
		/// </summary>
		IEnumerator ScreenShot()
		{
			yield return new WaitForEndOfFrame();

			string path = SingletonCustom<ScreenShotManager>.Instance.Shot( ref mScreenShotTex , "JPG" );

			yield return new WaitForEndOfFrame();

			SingletonCustom<ScreenShotManager>.Instance.SetTexturePath( path );

			SingletonCustom<ScreenShotManager>.Instance.ShowScreenShot(true);

		}

		void Update()
		{
			base.Update();

			// Escape closes the dialog through its Return handler when it is showing, and opens it
			// otherwise.
			if( Input.GetKeyDown(KeyCode.Escape) )
			{
				if( mPauseManager != null )
				{
					if( mPauseManager.IsShow() )
					{
						mPauseManager.ClickReturnButton();
					}
					else
					{
						ClickPauseButton();
					}
				}
				else
				{
					ClickPauseButton();
				}
			}
		}
    }
