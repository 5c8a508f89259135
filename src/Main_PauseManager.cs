/*
 * Drives the in-game pause dialog. ShowPause takes a callback, sets the sound button icon from the
 * sound-effect flag, shows the top and bottom banners and activates the dialog. Each button
 * handler ignores clicks while the scene manager reports a fade in progress. Return hides the
 * dialog, clears the global pause level and then runs the stored callback. Stage select and retry
 * ask the scene manager for another scene.
 */
using UnityEngine;

public class Main_PauseManager : MonoBehaviour
{
	public delegate void CallBack();

	public tk2dButtonController mSoundButton;


    [SerializeField, Header("ダイアログ")]
    GameObject mDialogObj;

	/// <summary>
	/// Set by ShowPause and invoked by ClickReturnButton, so ShowPause must run before Return is
	/// pressed.
	/// </summary>
	CallBack mClosePause;
	public void ShowPause( CallBack _method )
	{
        if(!SingletonCustom<AudioManager>.Instance.GetSeFlg())
        {
            mSoundButton.TextureName = "btn_sound_off";

        }
        else
        {
            mSoundButton.TextureName = "btn_sound_on";
        }


        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, true);
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);

        mClosePause = _method;
        mDialogObj.SetActive(true);
	}

    public void ClickSoundButton()
    {
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() )
		{
			return ;
		}

        // Both flags flip together, so the icon chosen below from the SE flag alone stands for
        // both.
        SingletonCustom<AudioManager>.Instance.ReverseBgmFlg();
        SingletonCustom<AudioManager>.Instance.ReverseSeFlg();

        if(!SingletonCustom<AudioManager>.Instance.GetSeFlg())
        {
            mSoundButton.TextureName = "btn_sound_off";
            SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);


		}
		else
		{
			mSoundButton.TextureName = "btn_sound_on";
			SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.MAIN, true, 0.0f, Define.BGM_VOLUME, 1.0f);

		}

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f, Define.SE_VOLUME_OK, 1.0f);

    }

	public void ClickReturnButton()
	{
		if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() )
		{
			return ;
		}

		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);



        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f, Define.SE_VOLUME_OK, 1.0f);
		StateBaseClass.SetPauseFlg( StateBaseClass.PAUSE_LEVEL.NONE  );
		mDialogObj.SetActive(false);
		// Runs only after the global pause is cleared, so the caller resumes its own objects in an
		// unpaused state.
		mClosePause();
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

    public void ClickRetryButton()
    {
        if( SingletonCustom<SceneManager>.Instance.GetFadeFlg() )
         {
             return ;
         }

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f, Define.SE_VOLUME_OK, 1.0f);
		SingletonCustom<SceneManager>.Instance.NextScene( SceneManager.SCENE_TYPE.MAIN, LoadingManager.FADE_TYPE.OUT, false);
    }
	public bool IsShow()
	{
		return mDialogObj.activeSelf;
	}
}
