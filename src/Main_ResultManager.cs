/*
 * Builds the end-of-round result dialog. The scene sets either the bubble-end flag or the per-type
 * rupture counts right after instantiating it, and Start, which Unity runs later before the first
 * frame, reads them. A bubble end shows the second dialog with no scoring. Otherwise the first
 * dialog shows counts, per-type points, subtotals and the total; the total is compared with the
 * stage's saved ranking, and an updated list is saved when it places. Start then bounces in the
 * active dialog, and the buttons share, change scene or retry, each ignoring clicks during a fade.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Main_ResultManager : MonoBehaviour
{
    [SerializeField,Header("ダイアログ")]
    GameObject[] mDialogObj;

    [SerializeField,Header("破裂数")]
    NumberSpriteManager[] mRuptureNumTex;
    [Header("獲得スコア")]
    [SerializeField]
    NumberSpriteManager[] mGetScoreTex;

    [SerializeField,Header("個別スコア")]
    NumberSpriteManager[] mScoreNumTex;
    [SerializeField,Header("総合スコア")]
    NumberSpriteManager mTotalScoreNumTex = null;

    [SerializeField,Header("最高スコア")]
    NumberSpriteManager mHighScoreNumTex = null;

    int[] mRuptureNum = null;

    /// <summary>
    /// Points per BALLOON_TYPE in enum order, so the last entry, BLUE, scores nothing.
    /// </summary>
    public static int[] BALLOON_POINT = new int[]{10,20,30,0};
    int mTotalScore = 0;

    bool mHighScoresFlg = false;

    public void SetRuptureNum( int[] _num )
    {
        mRuptureNum = _num ;
    }

	bool mBubbleEndFlg = false;

    [SerializeField,Header("数字表示サイズ")]
    float NUMBER_SIZE = 0.2f;
    [SerializeField,Header("数字表示サイズ2")]
    float NUMBER_SIZE2 = 0.2f;

	List<int> mMyRank = new List<int>();
    List<string> mMyRankDate = new List<string>();

	[Header("ダイアログアニメーション時間")]
	[SerializeField]
	float DIALOG_ANIMATION_TIME ;

    /// <summary>
    /// Index at which the new total enters the ranking, or -1 when it beats no stored score.
    /// </summary>
    int mRankUpdateNo = -1;

	public void SetBubbleEndFlg( bool _flg )
	{
		mBubbleEndFlg = _flg ;
	}

    void Start () {
		SingletonCustom<AudioManager>.Instance.BgmStop( AudioManager.BGM_INDEX.MAX_NUM );

        // インタースティシャル広告表示
         AdManager.Instance.ShowInterstitial(1);

		Debug.Log("AdManager.Instance.ShowInterstitial(1);	");

		if( mBubbleEndFlg )
		{
            mDialogObj[1].SetActive(true);
		}
		else
		{
            mDialogObj[0].SetActive(true);

            // The loop length comes from mRuptureNumTex, so mRuptureNum, mGetScoreTex,
            // mScoreNumTex and BALLOON_POINT must hold at least as many entries. Example: counts
            // 3, 2, 1 and 0 give subtotals of 30, 40, 30 and 0, for a total of 100.
            for( int i = 0 ; i < mRuptureNumTex.Length ; i++ )
            {
                mRuptureNumTex[i].SetNumber( mRuptureNum[i].ToString() , NUMBER_SIZE , NumberSpriteManager.FONT_TYPE.MAX );
                mGetScoreTex[i].SetNumber( BALLOON_POINT[i].ToString() , NUMBER_SIZE , NumberSpriteManager.FONT_TYPE.MAX );

                CalcManager.mCalcInt = BALLOON_POINT[i] * mRuptureNum[i];
                mScoreNumTex[i].SetNumber( CalcManager.mCalcInt.ToString() , NUMBER_SIZE , NumberSpriteManager.FONT_TYPE.MAX );

                mTotalScore += CalcManager.mCalcInt;
            }

            mTotalScoreNumTex.SetNumber( mTotalScore.ToString() , NUMBER_SIZE2 , NumberSpriteManager.FONT_TYPE.MAX );

            for( int i = 0 ; i < Define.MY_RANKING_NUM ; i++ )
            {
				mMyRank.Add( GameSaveData.LoadScoreData( Main_StageManager.GetStageNo() , i ) ) ;
                mMyRankDate.Add( GameSaveData.LoadScoreDate( Main_StageManager.GetStageNo() , i ) );
            }
            // Index 0 of the loaded ranking is treated as the stage's best, so the high-score
            // display shows the new total only when it beats that entry.
            if( mTotalScore > mMyRank[0] )
            {
                mHighScoresFlg = true ;

                mHighScoreNumTex.SetNumber( mTotalScore.ToString() , NUMBER_SIZE2 , NumberSpriteManager.FONT_TYPE.MAX );
            }
            else
            {
                mHighScoreNumTex.SetNumber( mMyRank[0].ToString() , NUMBER_SIZE2 , NumberSpriteManager.FONT_TYPE.MAX );
            }

            // Finds the first slot whose stored score the total beats. With a stored ranking of
            // 120, 90, 50 and a total of 100, this gives slot 1.
            for( int i = 0 ; i < Define.MY_RANKING_NUM ; i++ )
            {
                if( mTotalScore > mMyRank[i] )

                {
                    mRankUpdateNo = i ;
                    break;
                }
            }

            Debug.Log( "Now = " + System.DateTime.Now.ToString() );

            if ( mRankUpdateNo != -1 )
            {
                // Inserting lengthens both lists by one, pushing the last old entry past
                // Define.MY_RANKING_NUM. In the example the list becomes 120, 100, 90, 50, and the
                // date list gains the current time at the same index.
                mMyRank.Insert( mRankUpdateNo , mTotalScore );
                mMyRankDate.Insert( mRankUpdateNo , System.DateTime.Now.ToString() );
                GameSaveData.SaveScore( mMyRank , mMyRankDate , Main_StageManager.GetStageNo() , mRankUpdateNo );
            }
        } // mBubbleEndFlg else

		// Only the first active dialog is tweened: it moves to 100 units above this object's Y
		// with a bounce ease over DIALOG_ANIMATION_TIME.
		for( int i = 0 ; i < mDialogObj.Length ; i++ )
		{
			if( mDialogObj[i].activeSelf )
			{
				iTween.MoveTo( mDialogObj[i] , iTween.Hash( iTween.PARAM_LIST.Y , transform.position.y + 100.0f , iTween.PARAM_LIST.TIME , DIALOG_ANIMATION_TIME , iTween.PARAM_LIST.EASE_TYPE , iTween.EaseType.easeOutBounce ) );
				break;
			}
		}
    }

    void Update () {
    }

    public void ClickShareButton()
    {
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() )
		{
			return ;
		}

		if( Define.IsEnglishLanguage() )
		{
			AdManager.Instance.ShowShare("Balloon Hit" , "[Balloon Hit]"+ System.Environment.NewLine + "It is a challenge to the balloon-breaking!" + System.Environment.NewLine + System.Environment.NewLine + "AppURL : https://play.google.com/store/apps/details?id=com.example.balloonhit");
		}
		else
		{
        	AdManager.Instance.ShowShare("Balloon Hit" , "[Balloon Hit]"+ System.Environment.NewLine + System.Environment.NewLine + "風船割りに挑戦です！" + System.Environment.NewLine + System.Environment.NewLine + "アプリURL : https://play.google.com/store/apps/details?id=com.example.balloonhit");
		}

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f, Define.SE_VOLUME_OK, 1.0f);
    }
    public void ClickSteSeleButton()
    {
        if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() )
        {
            return ;
        }


		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f, Define.SE_VOLUME_OK, 1.0f);

		SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.STAGE_SELECT, LoadingManager.FADE_TYPE.OUT, false);

    }

    public void ClickRankingButton()
    {
        if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() )
        {
            return ;
        }


		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f, Define.SE_VOLUME_OK, 1.0f);

		SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.RANKING, LoadingManager.FADE_TYPE.OUT, false);
    }

    public void ClickRetryButton()
    {
        if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() )
         {
             return ;
         }

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f, Define.SE_VOLUME_OK, 1.0f);
		SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.MAIN, LoadingManager.FADE_TYPE.OUT, false);
    }
}
