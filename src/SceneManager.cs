/*
 * Keeps one instance per screen type, indexed by SCENE_TYPE, parented under this object. NextScene
 * records the target and starts a fade through LoadingManager. LoadScene instantiates the target
 * from Resources, or reactivates a cached instance, and then shifts the past and current scene.
 * DestroyScene destroys MAIN and RANKING and unloads their assets, while other screens are only
 * deactivated so later visits reuse them. Device vibration support is cached at start for static
 * queries.
 */
using UnityEngine;

public class SceneManager : SingletonCustom<SceneManager>
{
    public LoadingManager mLoadingManager;

    public enum SCENE_TYPE
    {
        TITLE = 0,
        STAGE_SELECT,
        MAIN,
        RANKING,

        /// <summary>
        /// MAX sizes the per-scene arrays, and as a default argument it means use the current or
        /// next scene instead.
        /// </summary>
        MAX,
    }
    private SCENE_TYPE mPastScene;
    private SCENE_TYPE mNowScene;
    private SCENE_TYPE mNextScene;

    private GameObject[] mSceneObject;
    private GameObject[] mSceneObjectPref;

    public Transform mDialogAnchor;
    public GameObject mDialogManagerPref;
    public bool mDialogCreateFlg;

    [SerializeField]
    private GameObject mOtherManagerAnchorPref;
    private GameObject mOtherManagerAnchor;

    private static bool mEffectiveVibrate;
    /// <summary>
    /// Indexed by SCENE_TYPE, so the names must stay in the same order as the enum members before
    /// MAX.
    /// </summary>
    private string[] LOAD_SCENE_NAME = {
            "Scene_Title", "Scene_StaSele", "Scene_Main", "Scene_Ranking"
    };

    void Start()
    {
        mSceneObject = new GameObject[(int)SCENE_TYPE.MAX];
        mSceneObjectPref = new GameObject[(int)SCENE_TYPE.MAX];

        mPastScene = mNowScene = mNextScene = SCENE_TYPE.TITLE;

        // No scene object exists yet, so this takes the 15.0f fade path, and the TITLE target
        // skips creating the manager anchor.
        NextScene(SCENE_TYPE.TITLE);

        mDialogCreateFlg = false;

        mEffectiveVibrate = SystemInfo.supportsVibration;
        VibrateScript.Initialize();
    }

    void Update()
    {
        if (mLoadingManager.GetFadeFlg())
            return;

        if (Input.GetKeyDown(KeyCode.Escape) && mNowScene != SCENE_TYPE.MAIN)
        {
        }
    }

    /// <summary>
    /// シーン移行脳
    /// </summary>
    /// <param name="_scene">遷移先のシーン</param>
    public void NextScene(SCENE_TYPE _scene, 
        LoadingManager.FADE_TYPE _type = LoadingManager.FADE_TYPE.OUT, 
        bool _NonLoadingScene = false)
    {
        // Requests that arrive while a fade is running are dropped.
        if (mLoadingManager.GetFadeFlg())   return;

        // The manager anchor is created once, on the first request for any scene other than TITLE,
        // and placed as a sibling of this object.
        if (!mOtherManagerAnchor && _scene != SceneManager.SCENE_TYPE.TITLE)
        {
            mOtherManagerAnchor = Instantiate(mOtherManagerAnchorPref, this.transform.parent.position, Quaternion.identity);
            mOtherManagerAnchor.transform.parent = this.transform.parent;
        }

        /*　シーンロード開始　*/
        mNextScene = _scene;
        // A scene that is already built, or a caller-requested no-load transition, passes 0.0f to
        // STATE_FADE; a scene that still has to be loaded passes 15.0f.
        if (mSceneObject[(int)_scene] || _NonLoadingScene)
        {
            mLoadingManager.STATE_FADE(_type, true, 0.0f);
        }
        else
        {
            mLoadingManager.STATE_FADE(_type, true, 15.0f);
        }

        StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME);
    }

    /// <summary>
    /// 指定シーンの消去
    /// </summary>
    /// <param name="_scene">指定シーン　省略可能　省略はＮＯＷ</param>
    public void DestroyScene(SCENE_TYPE _scene = SCENE_TYPE.MAX)
    {
        // Defaulting to MAX targets the current scene.
        if (_scene == SCENE_TYPE.MAX)
        {
            _scene = mNowScene;
        }

        if (mSceneObject[(int)_scene] != null)
        {
            // Only these two are destroyed; the others stay cached and inactive, so NextScene
            // later takes the 0.0f path for them.
            if (_scene == SCENE_TYPE.MAIN || _scene == SCENE_TYPE.RANKING)
            {
                GameObject.Destroy(mSceneObject[(int)_scene]);
                mSceneObject[(int)_scene] = null;
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
            }
            else
            {
                mSceneObject[(int)_scene].SetActive(false);
            }
        }
    }

    /// <summary>
    /// シーンのロード
    /// </summary>
    /// <param name="_scene">遷移先のシーン 省略はｎｅｘｔシーン</param>
    public void LoadScene(SCENE_TYPE _scene = SCENE_TYPE.MAX)
    {
        if (_scene == SCENE_TYPE.MAX)
        {
            // Defaulting to MAX loads the target last recorded by NextScene.
            _scene = mNextScene;
        }

        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, false);

        if (mSceneObject[(int)_scene] != null)
			mSceneObject[(int)_scene].SetActive(true);
        else
        {
            if (mSceneObjectPref[(int)_scene] == null)
            {
                mSceneObjectPref[(int)_scene] = (GameObject)Resources.Load(LOAD_SCENE_NAME[(int)_scene]);
            }
            mSceneObject[(int)_scene] = GameObject.Instantiate(mSceneObjectPref[(int)_scene], this.transform.position, Quaternion.identity);
            mSceneObject[(int)_scene].transform.parent = this.transform;
            // mNowScene still holds the scene being left at this point, because it is updated only
            // at the end of the method.
            if (mNowScene != SceneManager.SCENE_TYPE.MAIN && mNowScene != SCENE_TYPE.RANKING && mSceneObjectPref[(int)_scene] != null)
            {
                mSceneObjectPref[(int)_scene] = null;
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
            }
        }

        // Closes any open dialog immediately so that none carries over into the new scene.
        SingletonCustom<Tk2dDialogManager>.Instance.DirectDialogClose();

		mPastScene = mNowScene;
        mNowScene = _scene;
    }

    public void ApplicationQuit()
    {
        Debug.Log("ApplicationQuit");
    }

    /// <summary>
    /// フェード演出中かの取得
    /// </summary>
    /// <returns></returns>
    public bool GetFadeFlg()
    {
        return mLoadingManager.GetFadeFlg();
    }

    /// <summary>
    /// 現在のシーン判別
    /// </summary>
    /// <param name="_scene">判定したいシーン</param>
    /// <returns></returns>
    public bool CheckNowScene(SCENE_TYPE _scene)
    {
        return mNowScene == _scene;
    }

    public void OnDestroy()
    {
        VibrateScript.Destruct();

        base.OnDestroy();
    }

    /// <summary>
    /// Static, so callers can check vibration support without going through the singleton instance.
    /// </summary>
    public static bool IsVibrate()
    {
        return mEffectiveVibrate;
    }
}
