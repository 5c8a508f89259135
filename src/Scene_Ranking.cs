/*
 * Returns to stage select when Escape is pressed or the back button is clicked, ignoring both
 * while a fade runs. On each enable it keeps the title BGM playing and shows an interstitial ad
 * and the bottom banner.
 */
using UnityEngine;

public class Scene_Ranking : MonoBehaviour
{
    private void Update()
    {
        if (!SingletonCustom<SceneManager>.Instance.GetFadeFlg() && Input.GetKeyDown(KeyCode.Escape))
        {
            SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.STAGE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
        }
    }

    private void OnEnable()
    {
        // The BGM restarts only when the title track is not already playing, so otherwise it
        // continues without interruption.
        if (!SingletonCustom<AudioManager>.Instance.IsBgmPlaying(AudioManager.BGM_INDEX.TITLE))
        {
            SingletonCustom<AudioManager>.Instance.BgmStop();
            SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.TITLE, true, 0.0f);
        }

        AdManager.Instance.ShowInterstitial(0);
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
    }

    public void ClickBackButton()
    {
        if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) return;

        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f);

        SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.STAGE_SELECT, LoadingManager.FADE_TYPE.OUT, false);
    }
}
