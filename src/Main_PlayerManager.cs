/*
 * Turns touches into balloon hits while a round is running. Update does nothing until the start
 * flag is set, and stops once the end or pause flag is set; all three flags are driven from
 * outside through the setters. Each hit goes to the stage manager. The balloon type it returns
 * either ends the round or is tallied in a per-type count that the result screen reads later.
 */
using UnityEngine;

public class Main_PlayerManager : MonoBehaviour
{
	bool mGameStartFlg = false;
	bool mGameEndFlg = false;

	[SerializeField,Header("ステージマネージャー")]
	Main_StageManager mStageManager = null;

	int mTempBalloonNo = -1;

	private int mGetPoint = 0;

	int[] mRuptureNum = null;

	bool mPauseFlg = false;

	// Use this for initialization
	void Awake () {
		// Holds one slot per BALLOON_TYPE value. The BLUE slot is never incremented, because a
		// blue hit ends the game instead.
		mRuptureNum = new int[ (int)Main_StageManager.BALLOON_TYPE.MAX ];
	}
	
	// Update is called once per frame
	void Update () {
		if( !mGameStartFlg || mGameEndFlg || mPauseFlg )
		{
			return ;
		}

		for( int i = 0 ; i < 2 ; i++ )
		{
			if( SingletonCustom<TouchManager>.Instance.CheckTouchDown( i ) )
			{
				for( int b = 0 ; b < mStageManager.GetBalloonNum() ; b++ )
				{
					if( SingletonCustom<TouchManager>.Instance.CheckHitObject( mStageManager.GetBalloonList()[b].gameObject , i ) )
					{
						mTempBalloonNo = mStageManager.TouchBalloon(b);

						if( mTempBalloonNo == (int)Main_StageManager.BALLOON_TYPE.BLUE  )
						{
							mGameEndFlg = true;
						}
						else
						{
							mRuptureNum[mTempBalloonNo]++;
						}

						SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.HIT, false, 0.0f, 1.0f, 1.0f);
		                if( SceneManager.IsVibrate() )
		                {
		                    VibrateScript.Vibrate(50);
		                }
					}
				}

				SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.TOUCH, false, 0.0f, Define.SE_VOLUME_TOUCH, 1.0f);
			}
		}
	}

	public void SetGameStartFlg( bool _flg )
	{
		mGameStartFlg = _flg;
	}

	public void SetGameEndFlg( bool _flg )
	{
		mGameEndFlg = _flg;
	}
	public bool GetGameEndFlg()
	{
		return mGameEndFlg;
	}

	public int[] GetRuptureNum()
	{
		return mRuptureNum;
	}
    public void SetPauseFlg( bool _flg )
    {
        mPauseFlg = _flg ;
    }
}
