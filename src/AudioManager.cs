/*
 * Plays and stops background music and sound effects through one child AudioSource per enum entry,
 * created on first use, with on/off switches kept in PlayerPrefs. BgmPlay and SePlay return at
 * once while their switch is 0; otherwise they create the child if needed, give it the clip at the
 * same index of the serialized clip array, and start it. The stop, state and pitch methods only
 * touch children that already exist. Update works through a fixed pool of delayed requests,
 * counting each one down per frame and then calling the same play or stop methods. Awake must run
 * first, since it reads the switches and allocates every array these methods use.
 */
using UnityEngine;

/// <summary>
/// AudioManager
/// </summary>
public class AudioManager : SingletonCustom<AudioManager>
{
	// セーブ用のキー
	public const string PREF_BGM_FLG = "PREF_BGM_FLG";	// BGM鳴らすかフラグ
	public const string PREF_SE_FLG = "PREF_SE_FLG";	// SE鳴らすかフラグ

	// BGMの種類
	public enum BGM_INDEX
	{
		TITLE,	// タイトル
		MAIN,	// メイン

		MAX_NUM	// BGM数
	}

	// SEの種類
	public enum SE_INDEX
	{
		BUTTON_OK,
		TOUCH,
		HIT,

		/// <summary>
		/// MAX_NUM sizes mSeObjs and marks an unset SE index in a request; mSeResources must list
		/// its clips in this enum's order, because a clip is picked by the same integer index.
		/// </summary>
		MAX_NUM
	}

	public enum AUDIO_TYPE
	{
		SE,
		BGM,
		NONE,
		MAX
	}

	// Audioリスト
	struct tagPlayList
	{
		public tagPlayList(AUDIO_TYPE _type)
		{
			mType = AUDIO_TYPE.NONE;
			mSeIndex = SE_INDEX.MAX_NUM;
			mBgmIndex = BGM_INDEX.MAX_NUM;
			mActive = true;
			mWaitTime = 0.0f;
			mLoopFlg = false;
			mSetTime = 0.0f;
			mVolume = 0.0f;
		}

		/// <summary>
		/// Turns the slot into a delayed SE request and leaves mBgmIndex as it was. Since
		/// tagPlayList is a struct, call it on the array element itself
		/// (mTagPlayLists[i].tagSePlayList(...)); calling it on a copy leaves the slot unchanged.
		/// </summary>
		public void tagSePlayList(
			SE_INDEX	_index,
			bool 		_active  = true,
			float 		_waitTime = 0.0f,
			bool 		_loop 		= false,
			float 		_setTime 	= 0.0f,
			float 		_volume 	= 1.0f
			)
		{
			mType = AUDIO_TYPE.SE;
			mSeIndex = _index;
			mActive = _active;
			mWaitTime = _waitTime;
			mLoopFlg = _loop;
			mSetTime = _setTime;
			mVolume = _volume;
		}

		public void tagBgmPlayList(
			BGM_INDEX	_index,
			bool		_active = true,
			float		_waitTime = 0.0f,
			bool		_loop = false,
			float		_setTime = 0.0f,
			float _volume = 1.0f
			)
		{
			mType = AUDIO_TYPE.BGM;
			mBgmIndex = _index;
			mActive = _active;
			mWaitTime = _waitTime;
			mLoopFlg = _loop;
			mSetTime = _setTime;
			mVolume = _volume;
		}

		public AUDIO_TYPE 	mType; 		// タイプ
		public SE_INDEX 	mSeIndex; 	// SEインデックス
		public BGM_INDEX	mBgmIndex; 	// BGMインデックス
		public bool 		mActive; 	// true.playSound false.stopSound
		/// <summary>
		/// Seconds left before Update acts on this entry; it drops by the frame time each Update,
		/// so an entry queued with 0 fires on the next frame.
		/// </summary>
		public float 		mWaitTime;	// 待機
		public bool			mLoopFlg; 	// true.ループ false.ループしない
		public float		mSetTime; 	// false.曲の頭からスタート そうでない場合は秒数分ごをずらしてスタート
		public float		mVolume; 	// 音量
	}

	// Use this for initialization
	public void Awake()
	{
		mSeFlg = PlayerPrefs.GetInt( PREF_SE_FLG, 1 );
		mBgmFlg = PlayerPrefs.GetInt( PREF_BGM_FLG, 1 );

		// Audioリスト初期化
		mTagPlayLists = new tagPlayList[AUDIO_LIST_NUM];
		// The loop is needed: a zeroed tagPlayList has mType SE (value 0) and mActive false, so
		// without it Update would call SeStop(BUTTON_OK) for all 100 slots on the first frame.
		for( int i=0; i<AUDIO_LIST_NUM; i++ )
		{
			mTagPlayLists[i] = new tagPlayList( AUDIO_TYPE.NONE );
		}

		// GameObject領域確保
		mBgmObjs = new GameObject[(int)BGM_INDEX.MAX_NUM];
		mSeObjs = new GameObject[(int)SE_INDEX.MAX_NUM];
	}

	/// <summary>
	/// Each frame, every pending entry loses the frame time from its wait. Once the wait is 0 or
	/// below, the entry plays or stops its sound and its slot is freed. Example: a wait of 0.25 at
	/// 0.1 s per frame becomes 0.15, then 0.05, then -0.05, so it fires on the third frame.
	/// </summary>
	public void Update()
	{
		for( int i=0; i<AUDIO_LIST_NUM; i++ )
		{
			if( mTagPlayLists[i].mType != AUDIO_TYPE.NONE )
			{
				mTagPlayLists[i].mWaitTime -= Time.deltaTime;

				if( mTagPlayLists[i].mWaitTime <= 0.0f )
				{
					switch( mTagPlayLists[i].mType )
					{
						case AUDIO_TYPE.SE:	// SE再生
							if( mTagPlayLists[i].mActive )
							{
								SePlay( 
									mTagPlayLists[i].mSeIndex,
									mTagPlayLists[i].mLoopFlg,
									mTagPlayLists[i].mSetTime,
									mTagPlayLists[i].mVolume
									);
							}
							else
							{	
								SeStop( mTagPlayLists[i].mSeIndex );
							}
							break;

						case AUDIO_TYPE.BGM:	// BGM再生
							if( mTagPlayLists[i].mActive )
							{
								BgmPlay( 
									mTagPlayLists[i].mBgmIndex,
									mTagPlayLists[i].mLoopFlg,
									mTagPlayLists[i].mSetTime,
									mTagPlayLists[i].mVolume
									);
							}
							else
							{	
								BgmStop( mTagPlayLists[i].mBgmIndex );
							}
							break;
					}

					// Resetting mType to NONE frees the slot; without this the entry would fire
					// again on every later frame.
					mTagPlayLists[i].mWaitTime = 0.0f;
					mTagPlayLists[i].mType = AUDIO_TYPE.NONE;
				}
			}
		}
	}

	/***********************************************/
	// 再生・停止
	/***********************************************/
	// BGMシーン再生
	public void BgmPlay( BGM_INDEX _bgmIndex, bool _loop = false, float _setTime = 0.0f, float _volume = 1.0f, float _pitch = 1.0f )
	{
		// BGM鳴らすフラグがオフになっていたら抜ける
		if( mBgmFlg == 0 )
		{
			// With the switch off, only new playback is blocked; BGM that is already playing keeps
			// going until BgmStop is called.
			return;
		}



		// インスタンスがなければ生成
		if( !mBgmObjs[(int)_bgmIndex] )
		{
			// On the first play of an index, a child GameObject named after the enum value is
			// parented to the manager, so it is destroyed along with it. It gets an AudioSource
			// holding the clip from mBgmResources at the same index.
			mBgmObjs[(int)_bgmIndex] = new GameObject( _bgmIndex.ToString() );
			mBgmObjs[(int)_bgmIndex].transform.parent = transform;
			mBgmObjs[(int)_bgmIndex].AddComponent<AudioSource>();
			
			// 各BGMを設定
			mBgmObjs[(int)_bgmIndex].audio.clip = mBgmResources[(int)_bgmIndex];
		}

		if( _bgmIndex < BGM_INDEX.MAX_NUM )
        {
            // Offset, volume and loop are set again on every call, so a repeat call with the
            // defaults puts the volume back to 1 and turns looping off.
            mBgmObjs[(int)_bgmIndex].audio.time = _setTime;
		    mBgmObjs[(int)_bgmIndex].audio.volume = _volume;
		    mBgmObjs[(int)_bgmIndex].audio.Play();
		    mBgmObjs[(int)_bgmIndex].audio.loop = _loop;
        }
        // Over
        else
        {
            Debug.Log( "Over Index" );
            return;
        }
	}

	// SE再生
	public void SePlay( SE_INDEX _seIndex, bool _loop = false, float _setTime = 0.0f, float _volume = 1.0f, float _pitch = 1.0f )
	{
		// SE鳴らすフラグがオフになっていたら抜ける
		if( mSeFlg == 0 )
		{
			return;
		}


		// インスタンスがなければ生成
		if( !mSeObjs[(int)_seIndex] )
		{
			mSeObjs[(int)_seIndex] = new GameObject( _seIndex.ToString() );
			mSeObjs[(int)_seIndex].transform.parent = transform;
			mSeObjs[(int)_seIndex].AddComponent<AudioSource>();
			
			// 各SEを設定
			mSeObjs[(int)_seIndex].audio.clip = mSeResources[(int)_seIndex];
		}

        // セットする要素確認
		if( _seIndex < SE_INDEX.MAX_NUM )
        {
            // Pitch is set on every call here, so a pitch from ChangeSePitch lasts only until the
            // next SePlay, which sets it to 1 by default.
            mSeObjs[(int)_seIndex].audio.time = _setTime;
		    mSeObjs[(int)_seIndex].audio.volume = _volume;
		    mSeObjs[(int)_seIndex].audio.pitch = _pitch;
            // PlayOneShot layers the clip over any instance already sounding on this source, so
            // quick repeats overlap instead of cutting each other off.
            mSeObjs[(int)_seIndex].audio.PlayOneShot( mSeObjs[(int)_seIndex].audio.clip );
			mSeObjs[(int)_seIndex].audio.loop = _loop;
		}
        // Over
        else
        {
            Debug.Log( "Over Index" );
            return;
        }

	}

	// BGM停止
	public void BgmStop( BGM_INDEX _bgmIndex = BGM_INDEX.MAX_NUM )
	{
		//全てを止める
		if( _bgmIndex == BGM_INDEX.MAX_NUM )
		{
			// The default MAX_NUM stops every BGM child created so far; indexes that were never
			// played are still null and are skipped.
			for( int i=0; i<mBgmObjs.Length; i++ )
			{
				if( mBgmObjs[i] )
				{
					mBgmObjs[i].audio.Stop();
				}
			}
		}
		// 指定停止
		else
		{
			if( _bgmIndex < BGM_INDEX.MAX_NUM )
			{
				if( mBgmObjs[(int)_bgmIndex] )
				{
					mBgmObjs[(int)_bgmIndex].audio.Stop();
				}
			}
			// Over
			else
			{
				Debug.Log( "Over Index" );
				return;
			}
		}
	}

	// SE停止
	public void SeStop( SE_INDEX _seIndex )
	{
		if( _seIndex < SE_INDEX.MAX_NUM )
		{
			if( mSeObjs[(int)_seIndex] )
			{
				mSeObjs[(int)_seIndex].audio.Stop();
			}
		}
		// Over
		else
		{
			Debug.Log( "Over Index" );
			return;
		}
	}

	/***********************************************/
	// 状態取得
	/***********************************************/
	// BGM再生状態確認
	public bool IsBgmPlaying( BGM_INDEX _bgmIndex )
	{
		if( _bgmIndex < BGM_INDEX.MAX_NUM )
        {
    		if( !mBgmObjs[(int)_bgmIndex] )
    		{
                return false;
            }

            return mBgmObjs[(int)_bgmIndex].audio.isPlaying;
		}
        // Over
        else
        {
            Debug.Log( "Over Index" );
            return false;
        }
	}

	// SE再生状態確認
	public bool IsSePlaying( SE_INDEX _seIndex )
	{
        // セットする要素確認
		if( _seIndex < SE_INDEX.MAX_NUM )
        {
    		if( !mSeObjs[(int)_seIndex] )
    		{
                return false;
            }

            return mSeObjs[(int)_seIndex].audio.isPlaying;
		}
        // Over
        else
        {
            Debug.Log( "Over Index" );
            return false;
        }
	}

	/***********************************************/
	// Flag変更
	/***********************************************/
	// BGMフラグ変更
	public void SetBgmFlg( bool _flg )
	{
		// Saves the switch at once, but starts or stops no sound; it only changes what later
		// BgmPlay calls do.
		mBgmFlg = _flg ? 1 : 0;
		PlayerPrefs.SetInt( PREF_BGM_FLG, mBgmFlg );
		PlayerPrefs.Save();
	}

	// SEフラグ変更
	public void SetSeFlg( bool _flg )
	{
		mSeFlg = _flg ? 1 : 0;
		PlayerPrefs.SetInt( PREF_SE_FLG, mSeFlg );
		PlayerPrefs.Save();
	}

	/***********************************************/
	// Flag取得
	/***********************************************/
	// BGMフラグ取得
	public bool GetBgmFlg()
	{
		return mBgmFlg == 1 ? true : false;
	}

	// SEフラグ取得
	public bool GetSeFlg()
	{
		return mSeFlg == 1 ? true : false;
	}

	/***********************************************/
	// Flag反転
	/***********************************************/
	// BGMフラグ反転
	public void ReverseBgmFlg()
	{
		mBgmFlg = mBgmFlg == 0 ? 1 : 0;
		PlayerPrefs.SetInt( PREF_BGM_FLG, mBgmFlg );
		PlayerPrefs.Save();
	}
	
	// SEフラグ反転
	public void ReverseSeFlg()
	{
		mSeFlg = mSeFlg == 0 ? 1 : 0;
		PlayerPrefs.SetInt( PREF_SE_FLG, mSeFlg );
		PlayerPrefs.Save();
	}

	// 全部のフラグ反転
	public void ReverseFlg()
	{
		// Each switch is flipped on its own, so if only SE was on, only BGM is on afterwards; a
		// single Save writes both keys.
		mSeFlg = mSeFlg == 0 ? 1 : 0;
		PlayerPrefs.SetInt( PREF_SE_FLG, mSeFlg );

		mBgmFlg = mBgmFlg == 0 ? 1 : 0;
		PlayerPrefs.SetInt( PREF_BGM_FLG, mBgmFlg );

		PlayerPrefs.Save();
	}

	/***********************************************/
	// Pitch変更
	/***********************************************/
	// BGMピッチ変更
	public void ChangeBgmPitch( BGM_INDEX _bgmIndex, float _pitch )
	{
		// セットする要素確認
		if( _bgmIndex < BGM_INDEX.MAX_NUM )
        {
    		// Only a BGM that has already been played has a child to change. The pitch stays on
    		// that source across later BgmPlay calls, because BgmPlay does not set pitch.
    		if( mBgmObjs[(int)_bgmIndex] )
    		{
    			mBgmObjs[(int)_bgmIndex].audio.pitch = _pitch;
    		}	
		}
        // Over
        else
        {
            Debug.Log( "Over Index" );
            return;
        }
	}

	// SEピッチ変更
	public void ChangeSePitch( SE_INDEX _seIndex, float _pitch )
	{
		// セットする要素確認
		if( _seIndex < SE_INDEX.MAX_NUM )
        {
    		if( mSeObjs[(int)_seIndex] )
    		{
    			mSeObjs[(int)_seIndex].audio.pitch = _pitch;
    		}	
		}
        // Over
        else
        {
            Debug.Log( "Over Index" );
            return;
        }
	}

	/***********************************************/
	// サウンドリソース
	/***********************************************/
	// BGM
	[SerializeField]
	private AudioClip[] mBgmResources;

	// SE
	[SerializeField]
	private AudioClip[] mSeResources;

	private int mBgmFlg;
	private int mSeFlg;

	private GameObject[]	mBgmObjs;
	private GameObject[]	mSeObjs;

	/// <summary>
	/// A pool of delayed play and stop requests that Update scans every frame; a slot counts as
	/// free while its mType is NONE.
	/// </summary>
	private tagPlayList[]	mTagPlayLists;
	private int AUDIO_LIST_NUM = 100;
}
