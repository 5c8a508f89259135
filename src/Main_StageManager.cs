/*
 * Spawns and tracks the balloons of one stage. Awake caches the stage number from player prefs.
 * That number indexes the four-entry tables for count, scale and time limit, so it must be 0 to 3.
 * The anchor's local position serves as the half-width and half-height of the play area around
 * this object. TouchBalloon removes a touched balloon and, for any type but BLUE, spawns a
 * same-type replacement outside the area, which Update admits once it drifts fully inside.
 */
using System.Collections.Generic;
using UnityEngine;

public class Main_StageManager : MonoBehaviour
{
	public enum BALLOON_TYPE
	{
		RED = 0 ,
		YELLOW ,
		GREEN ,

		BLUE ,

		MAX,
	}
	float[]		TIME_LIMIT = new float[]{ 30.0f , 40.0f , 50.0f , 60.0f };
	float[]		BALLOON_SCALE = new float[]{ 1.0f , 0.9f , 0.8f , 0.7f };

	float[]		BALLOON_NUM = new float[]{ 10.0f , 11.0f , 12.0f , 13.0f };

	/// <summary>
	/// Upper bounds on a balloon's spawn index for RED, YELLOW and GREEN. GetCreateBalloonNo maps
	/// anything past the last bound to BLUE.
	/// </summary>
	float[]		CREATE_BALLOON_NO = new float[]{ 5.0f , 8.0f , 9.0f  };

	[Header( "風船プレハブ" )]
	[SerializeField]
	Main_Balloon		mBalloonPref = null;
	[SerializeField,Header("生成アンカー")]
	Transform		mBalloonCreateAnchor = null;


	List<Main_Balloon>		mBalloonList = new List<Main_Balloon>();

    int mStageNo = 0;

    static string PREF_STAGE_NO = "PREF_STAGE_NO";

    /// <summary>
    /// Size of the most recently created group balloon, used as the spacing unit in placement and
    /// overlap tests. It stays zero until the first balloon of the group has been created.
    /// </summary>
    Vector2 mBalloonSize = new Vector2();


    void Awake()
	{
        mStageNo = GetStageNo();
	}

    public void Update()
    {
        for (int i = 0; i < mBalloonList.Count; i++)
        {
            if (mBalloonList[i].gameObject.layer == Define.LAYER_BALLOON_STEALTH)
            {
                // A balloon counts as inside only when its whole extent fits. For example, with an
                // anchor at x 5 and a width of 1, its x must lie strictly between -4.5 and 4.5.
                if (mBalloonList[i].transform.localPosition.x >
                    -mBalloonCreateAnchor.localPosition.x + mBalloonSize.x * 0.5f)
                {
                    if (mBalloonList[i].transform.localPosition.x <
                        mBalloonCreateAnchor.localPosition.x - mBalloonSize.x * 0.5f)
                    {
                        if (mBalloonList[i].transform.localPosition.y >
                            -mBalloonCreateAnchor.localPosition.y + mBalloonSize.y * 0.5f)
                        {
                            if (mBalloonList[i].transform.localPosition.y <
                                mBalloonCreateAnchor.localPosition.y - mBalloonSize.y * 0.5f)
                            {
                                mBalloonList[i].gameObject.layer = Define.LAYER_BALLOON;
                            }
                        }
                    }
                }
            }
        }
    }

    public void CreateBalloonGroup()
    {
        for (int i = 0; i < (int)(BALLOON_NUM[mStageNo]); i++)
        {
            do
            {
                CalcManager.mCalcVector3 = transform.position;
                CalcManager.mCalcVector3.x += Random.Range(-mBalloonCreateAnchor.localPosition.x,
                    mBalloonCreateAnchor.localPosition.x);
                CalcManager.mCalcVector3.y += Random.Range(-mBalloonCreateAnchor.localPosition.y,
                    mBalloonCreateAnchor.localPosition.y);
            } while (IsBalloonOverlap(CalcManager.mCalcVector3));
            CalcManager.mCalcVector3.z += mBalloonCreateAnchor.localPosition.z;
            mBalloonList.Add(Instantiate(mBalloonPref, CalcManager.mCalcVector3, Quaternion.identity));
            mBalloonList[mBalloonList.Count - 1].transform.parent = transform;
            mBalloonList[mBalloonList.Count - 1].SetSizeMag(BALLOON_SCALE[mStageNo]);
            mBalloonSize = mBalloonList[mBalloonList.Count - 1].GetSize();
            mBalloonList[mBalloonList.Count - 1].SetBalloonNo(GetCreateBalloonNo(i));
        }
    }
	
    public void CreateBalloon(int _no)
    {
        do
        {
            CalcManager.mCalcVector3 = transform.position;
            // A coin flip picks the spawn side. This branch puts the balloon a fixed distance past
            // the anchor's X edge, and the other a fixed distance past its Y edge; each distance
            // is 2.5 balloon sizes divided by the stage scale.
            if (Random.Range(0, 2) == 0)
            {
                CalcManager.mCalcVector3.x += CalcManager.RandomRange(mBalloonCreateAnchor.localPosition.x + mBalloonSize.x * 2.5f / BALLOON_SCALE[mStageNo],
                    mBalloonCreateAnchor.localPosition.x + mBalloonSize.x * 2.5f/BALLOON_SCALE[mStageNo] );
                CalcManager.mCalcVector3.y += CalcManager.RandomRange(mBalloonCreateAnchor.localPosition.y * 0.3f,
                    mBalloonCreateAnchor.localPosition.y + mBalloonSize.y * 2.5f/BALLOON_SCALE[mStageNo] );
            }
            else
            {
                CalcManager.mCalcVector3.x += CalcManager.RandomRange(mBalloonCreateAnchor.localPosition.x*0.3f,
                    mBalloonCreateAnchor.localPosition.x + mBalloonSize.x * 2.5f/BALLOON_SCALE[mStageNo] );
                CalcManager.mCalcVector3.y += CalcManager.RandomRange(mBalloonCreateAnchor.localPosition.y + mBalloonSize.y * 2.5f/BALLOON_SCALE[mStageNo] ,
                    mBalloonCreateAnchor.localPosition.y + mBalloonSize.y * 2.5f/BALLOON_SCALE[mStageNo] );
            }
        } while (IsBalloonOverlap(CalcManager.mCalcVector3));
        CalcManager.mCalcVector3.z += mBalloonCreateAnchor.localPosition.z;
        mBalloonList.Add(Instantiate(mBalloonPref, CalcManager.mCalcVector3, Quaternion.identity));
        mBalloonList[mBalloonList.Count - 1].transform.parent = transform;
        mBalloonList[mBalloonList.Count - 1].SetSizeMag(BALLOON_SCALE[mStageNo]);
        mBalloonList[mBalloonList.Count - 1].SetBalloonNo(_no);
        mBalloonList[mBalloonList.Count - 1].SetCenterAnchor(transform);
        // Starts on the stealth layer and already moving; Update switches it to LAYER_BALLOON once
        // it is fully inside the area.
        mBalloonList[mBalloonList.Count - 1].gameObject.layer = Define.LAYER_BALLOON_STEALTH;
        mBalloonList[mBalloonList.Count - 1].MoveStart();
    }

	/// <summary>
	/// Maps a spawn index to a balloon type: indexes 0 to 5 give RED, 6 to 8 YELLOW, 9 GREEN, and
	/// 10 or more BLUE. So stage 0, with 10 balloons, has no BLUE, and stage 3, with 13, has three.
	/// </summary>
	public int GetCreateBalloonNo( int _no )
	{
		for( int i = 0 ; i < CREATE_BALLOON_NO.Length ; i++ )
		{
			if( _no <= CREATE_BALLOON_NO[i] )
			{
				return i ;
			}
		}

		return CREATE_BALLOON_NO.Length ;
	}

	public float GetTimeLimit( int _no = -1 )
	{
		if( _no == -1 )
		{
			_no = mStageNo ;
		}

		return TIME_LIMIT[_no];
	}

	public int GetBalloonNum()
	{
		return mBalloonList.Count;
	}

	public Main_Balloon[] GetBalloonList()
	{
		// ToArray copies the list, so the returned array keeps its contents when later touches add
		// or remove balloons.
		return mBalloonList.ToArray();
	}

	public int TouchBalloon( int _no )
	{
		mBalloonList[_no].TouchBalloon();

		int balloonNo = mBalloonList[_no].GetBalloonNo();

		if( balloonNo != (int)BALLOON_TYPE.BLUE )
		{
			CreateBalloon( mBalloonList[_no].GetBalloonNo() );
		}
		// Removal comes after the respawn, which appends to the end, so index _no still names the
		// touched balloon up to this point.
		mBalloonList.RemoveAt(_no);

		return balloonNo ;
	}

	public void GameEnd()
	{
		for( int i = 0 ; i < mBalloonList.Count ; i++ )
		{
			mBalloonList[i].SetGameEndFlg( true );
		}
	}

	public void GameStart()
	{
		for( int i = 0 ; i < mBalloonList.Count ; i++ )
		{
			mBalloonList[i].MoveStart();
		}
	}
    public static void SaveStageNo( int _no )
    {
        PlayerPrefs.SetInt( PREF_STAGE_NO , _no );
        PlayerPrefs.Save();
    }

    public static int GetStageNo()
    {
        return PlayerPrefs.GetInt(PREF_STAGE_NO, 0);
    }

    bool IsBalloonOverlap(Vector3 _balloonPos)
    {
        for (int i = 0; i < mBalloonList.Count; i++)
        {
            // Two balloons overlap when both center offsets are within 1.5 sizes; with a width of
            // 1, their centers must be no more than 1.5 apart on x, and likewise on y.
            if (_balloonPos.x >= mBalloonList[i].transform.position.x - mBalloonSize.x * 1.5f)
            {
                if (_balloonPos.x <= mBalloonList[i].transform.position.x + mBalloonSize.x * 1.5f)
                {
                    if (_balloonPos.y >= mBalloonList[i].transform.position.y - mBalloonSize.y * 1.5f)
                    {
                        if (_balloonPos.y <= mBalloonList[i].transform.position.y + mBalloonSize.y * 1.5f)
                        {
                            Debug.Log("重なっている");
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
}
