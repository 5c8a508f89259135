/*
 * Acts as a single, persistent hub for ads and sharing. The first instance to wake keeps itself
 * across scene loads and destroys any later copies. At wake it registers the i-mobile spots,
 * preloads the AdMob banners, interstitial and rectangle, and hooks the Tapjoy connect events.
 * Callers go through ShowBanner, ShowInterstitial and ShowTextPopUp. Each first checks a
 * PlayerPrefs flag that can turn ads off, then sends English-language players to AdMob and all
 * others to i-mobile. Hiding an AdMob banner or the rectangle reloads it, and show flags stop
 * repeated show or hide calls from reaching the SDK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using TapjoyUnity;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    /// <summary>
    /// TOP and BOTTOM select a banner slot. MAX matches neither branch in the banner methods, so
    /// passing it does nothing.
    /// </summary>
    public enum BANNER_POS
    {
        TOP,
        BOTTOM,
        MAX
    };
    private enum MOVIE_AD_TYPE
    {
        UNITY_ADS,      // UnityAds
        APPLIPROMOTION, // AppliPromotion
        MAX
    }
    /// <summary>
    /// Set only by the first Init to run, so Instance returns null until some AdManager has woken.
    /// </summary>
    private static AdManager instance;  // インスタンス生成
    private bool mMovieAdShowFlg;
    private MOVIE_AD_TYPE mMovieAdShowNo;
    private int mNowMovieCheckNo;
    //***********************************************************************
    //  i-mobile 管理
    //***********************************************************************
    public string I_MOBILE_PUBLISHER_ID;        // i-mobilePublisherID
    public string I_MOBILE_MEDIA_ID;            // i-mobileMediaID
    public string I_MOBILE_SPOT_IN_ID_0;        // i-mobileインタースティシャルSpotID
    public string I_MOBILE_SPOT_IN_ID_1;        // i-mobileインタースティシャルSpotID
    public string I_MOBILE_SPOT_BANNER_TOP_ID;  // i-mobile上バナーSpotID
    public string I_MOBILE_SPOT_BANNER_BOTTOM_ID; // i-mobile下バナーSpotID
    /// <summary>
    /// Compared against Random.Range(0, 100) in ShowiMobileSpotIn. With the default of 0, i-mobile
    /// interstitials never show until this is raised in the inspector or through
    /// iMobileSetPercentage.
    /// </summary>
    public int I_MOBILE_PERCENTAGE = 0;       // i-mobile 広告表示確率(0-100)
    private int miMobileBannerViewIdTop;
    private int miMobileBannerViewIdBottom;
    public string I_MOBILE_TEXTPOPUP_ID;
    //***********************************************************************
    //  AdMob 管理
    //***********************************************************************
    public string ADMOB_AD_TOP_ID;              // AdMob上バナー広告 ユニットID
    public string ADMOB_AD_BOTTOM_ID;           // AdMob下バナー広告 ユニットID
    public string ADMOB_AD_INTERSTITIAL_ID;     // AdMobインタースティシャル広告 ユニットID
    public string ADMOB_AD_RECTANGLE_ID;        // AdMob大フィード広告について ユニットID
    /// <summary>
    /// Used by ShowAdMobInterstitial: _no 0 rolls against this value and _no 1 against the result
    /// value. Any other _no skips both rolls.
    /// </summary>
    public int ADMOB_AD_INTERSTITIAL_TITLE_PERCENT = 0; // AdMobインタースティシャル広告 確率(0-100)(タイトル)
    public int ADMOB_AD_INTERSTITIAL_RESULT_PERCENT = 0; // AdMobインタースティシャル広告 確率(0-100)(リザルト)
    BannerView adMobBannerViewTop;      // AdMobバナー広告変数
    /// <summary>
    /// Records whether Show was last called on the top view, so ShowAdMobBanner and HideAdMobBanner
    /// act only when the state actually changes.
    /// </summary>
    bool isShowAdMobBannerViewTop;
    BannerView adMobBannerViewBottom;   // AdMobバナー広告変数
    bool isShowAdMobBannerViewBottom;
    BannerView adMobRectangleView;      // AdMob大フィード広告変数
    bool isShowAdMobRectangleView;
    InterstitialAd adMobInterstitialAd; // AdMobインタースティシャル広告変数
    //***********************************************************************
    //  UnityAds 管理
    //***********************************************************************
    public string UNITY_ADS_ID;         // UnityAds ID
    public bool UNITY_ADS_TEST;         // UnityAds Test Flag
    bool mUnityAdsReadyFlg;              // UnityAds フラグ
    //***********************************************************************
    //  BEAD 管理
    //***********************************************************************
    public string BEAD_ID;         // Bead ID
    //***********************************************************************
    //  AdColony 管理
    //***********************************************************************
    public string APP_VERSION = "1.0.0";
    public string ADCOLONY_APP_ID = string.Empty;
    public string ADCOLONY_ZONE_ID = string.Empty;
    bool mAdColonyReadyFlg;             // AdColony フラグ
    //***********************************************************************
    //  オリジナル広告管理
    //***********************************************************************
    public GameObject mDialogObj;
    public GameObject mDialogBack;
    //***********************************************************************
    //  バナー広告再リクエスト管理
    //***********************************************************************
    public static readonly string PREF_AVAILABLE_AD = "PREF_SHOW_AD";
    /// <summary>
    /// Becomes true once the first i-mobile banner at that position has been shown. After that,
    /// ShowiMobileBanner toggles the stored view id instead of showing a new banner.
    /// </summary>
    bool mTopBannerInitFlg;
    bool mBottomBannerInitFlg;
    //***********************************************************************
    //  画面の大きさ
    //***********************************************************************
    private static float mGameScreenWidth;
    private static float mGameScreenHeight;
    //***********************************************************************
    //  Tapjoy管理
    //***********************************************************************
    bool mTapjoyConnectSuccess;
    private TapjoyCallMethod mTapjoyCallMethod;
    bool mTapjoyRewardPointRequestWait;
    //***********************************************************************
    //  保存先
    //***********************************************************************
    private string PREF_NOW_MOVIE_AD_NO = "PREF_NOW_MOVIE_AD_NO";
    // インスタンスを取得
    public static AdManager Instance { get { return instance; } }
    public static bool gsAvailableAdFlg
    {
        // A missing key reads as 1, so ads stay on until NotAvailableAd stores 0. The setter
        // writes the value without calling PlayerPrefs.Save.
        get { return PlayerPrefs.GetInt(PREF_AVAILABLE_AD, 1) == 1; }
        set { PlayerPrefs.SetInt(PREF_AVAILABLE_AD, value? 1 : 0); }
    }
    //***********************************************************************
    //  Tapjoyのポイント取得終了時に呼ばれるメソッド
    //***********************************************************************
    public delegate void TapjoyCallMethod( int _point );
    private static System.Action<bool> dm = null;

    /// <summary>
    /// The screen size is static, so it can be set and read before any AdManager exists, and every
    /// scene sees the same values.
    /// </summary>
    public static void SetGameScreenWidth( float _width )
    {
        mGameScreenWidth = _width;
    }

    public static float GetGameScreenWidth()
    {
        return mGameScreenWidth;
    }

    public static void SetGameScreenHeight(float _height)
    {
        mGameScreenHeight = _height;
    }

    public static float GetGameScreenHeight()
    {
        return mGameScreenHeight;
    }

    void Awake()
    {
        Init();
    }

    private void Init()
    {
        // インスタンスがまだ無ければ、自分を代入
        if (null == instance)
        {
            // The first instance claims the singleton, and everything in the block below runs only
            // for it, so SDK setup happens once per launch.
            instance = this;

            // ゲーム起動直後の１回のみ実施したいこと
            {   // 他のシーンからもアクセスできるようにする
                DontDestroyOnLoad(gameObject);
                // バナー広告再リクエスト管理
                mTopBannerInitFlg = false;
                mBottomBannerInitFlg = false;

                // i-mobile 広告 初期化
                IMobileSdkAdsUnityPlugin.register(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_IN_ID_0);
                // Each spot is registered and then started as a pair. Interstitial spots use
                // register, banner spots registerInline and the text popup registerFullScreen,
                // matching how the show methods later display each kind.
                IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_IN_ID_0);
                IMobileSdkAdsUnityPlugin.register(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_IN_ID_1);
                IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_IN_ID_1);
                IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_BANNER_TOP_ID);
                IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_BANNER_TOP_ID);
                IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_BANNER_BOTTOM_ID);
                IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_BANNER_BOTTOM_ID);
                IMobileSdkAdsUnityPlugin.registerFullScreen(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_TEXTPOPUP_ID);
                IMobileSdkAdsUnityPlugin.start(I_MOBILE_TEXTPOPUP_ID);
                // The observer is given this GameObject's name, so renaming the object changes
                // what is registered with the plugin.
                IMobileSdkAdsUnityPlugin.addObserver(this.gameObject.name);

                // AdMob 広告 初期化
                AdMobRequestBanner(AdManager.BANNER_POS.TOP);
                // Both banners and the rectangle are created and loaded hidden, and the
                // interstitial is loaded, so later show calls find content ready.
                AdMobRequestBanner(AdManager.BANNER_POS.BOTTOM);
                AdMobRequestInterstitial();
                AdMobRequestRectangle();

                // BEAD 初期化
                new UnityBeadSDK().initializeBead480AD( BEAD_ID );

                // Tapjoy 初期化
                Tapjoy.OnConnectSuccess += HandleOnConnectSuccess;
                // Only handlers are attached here. mTapjoyConnectSuccess becomes true only if the
                // success event fires.
                Tapjoy.OnConnectFailure += HandleOnConnectFailure;
            }
        }
        // 他のゲームオブジェクトに設定されていたら消しとく
        else if (instance != this)
        {
            // A second AdManager, for example from reloading the scene that holds one, removes its
            // own GameObject so the first stays the only instance.
            Destroy(gameObject);        // このスクリプトがアタッチされているゲームオブジェクト自身を消す
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// Releases the AdMob views and interstitial. OnDisable also runs when the object is destroyed,
    /// so this covers teardown too.
    /// </summary>
    void OnDisable()
    {
        if (adMobBannerViewTop != null)
        { adMobBannerViewTop.Destroy(); }

        if (adMobBannerViewBottom != null)
        { adMobBannerViewBottom.Destroy(); }

        if (adMobRectangleView != null)
        { adMobRectangleView.Destroy(); }

        if (adMobInterstitialAd != null)
        { adMobInterstitialAd.Destroy(); }
    }

    //***********************************************************************
    // i-mobile インタースティシャル広告 表示確率設定
    //***********************************************************************
    public void iMobileSetPercentage(int _percentage)
    {
        I_MOBILE_PERCENTAGE = _percentage;
    }

    //***********************************************************************
    // i-mobile インタースティシャル広告 表示
    //***********************************************************************
    public void ShowiMobileSpotIn(int _no = 0)
    {
        // Range(0, 100) gives a number from 0 to 99, so the chance is percentage in 100: 0 never
        // passes and 100 always passes.
        if (UnityEngine.Random.Range(0, 100) < I_MOBILE_PERCENTAGE)    // 確立計算
        {
            // iMobile
            switch (_no)
            {
                case 0:
                    IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_IN_ID_0);
                    break;
                case 1:
                    IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_IN_ID_1);
                    break;
                // Any number other than 0 or 1, including negatives, falls back to spot 0.
                default:
                    IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_IN_ID_0);
                    break;
            }
        }
    }

    /// <summary>
    /// When the banner was never shown, a call with _flg false does nothing, and the first call
    /// with true shows it and keeps the returned view id. Later calls only set that view's
    /// visibility to _flg.
    /// </summary>
    public void ShowiMobileBanner(AdManager.BANNER_POS _pos, bool _flg = true)
    {
        if (_pos == AdManager.BANNER_POS.TOP)
        {
            if (!mTopBannerInitFlg)
            {
                if (_flg)
                {
                    miMobileBannerViewIdTop = IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_BANNER_TOP_ID,
                                        IMobileSdkAdsUnityPlugin.AdType.Inline,
                                        IMobileSdkAdsUnityPlugin.AdAlignPosition.Center,
                                        IMobileSdkAdsUnityPlugin.AdValignPosition.Top,
                                        true);
                    mTopBannerInitFlg = true;
                }
            }
            else
            {
                IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdTop, _flg);
            }
        }
        else if (_pos == AdManager.BANNER_POS.BOTTOM)
        {
            if (!mBottomBannerInitFlg)
            {
                if (_flg)
                {
                    miMobileBannerViewIdBottom = IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_BANNER_BOTTOM_ID,
                                        IMobileSdkAdsUnityPlugin.AdType.Inline,
                                        IMobileSdkAdsUnityPlugin.AdAlignPosition.Center,
                                        IMobileSdkAdsUnityPlugin.AdValignPosition.Bottom,
                                        true);
                    mBottomBannerInitFlg = true;
                }
            }
            else
            {
                IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdBottom, _flg);
            }
        }
    }

    public void ShowiMobileTextPopUp(int _no = 0)
    {
        IMobileSdkAdsUnityPlugin.show(I_MOBILE_TEXTPOPUP_ID);
    }

    //***********************************************************************
    // AdMob 広告 リクエスト
    //***********************************************************************
    public void AdMobRequestBanner(AdManager.BANNER_POS _pos)
    {
        // The BannerView for each position is created once and then reused. Each call sends it a
        // fresh AdRequest.
        if (_pos == AdManager.BANNER_POS.TOP)
        {
            if (adMobBannerViewTop == null)
            {
                adMobBannerViewTop = new BannerView(ADMOB_AD_TOP_ID, AdSize.Banner, AdPosition.Top);
            }

            // 広告リクエストを作成します (広告要求)
            AdRequest request = new AdRequest.Builder().Build();
            // Load を使用してバナー広告をロードします
            adMobBannerViewTop.LoadAd(request);
            // A loaded AdMob banner appears on its own, so it is hidden at once and stays off
            // screen until ShowAdMobBanner.
            adMobBannerViewTop.Hide();
        }
        else if (_pos == AdManager.BANNER_POS.BOTTOM)
        {
            if (adMobBannerViewBottom == null)
            {
                adMobBannerViewBottom = new BannerView(ADMOB_AD_BOTTOM_ID, AdSize.Banner, AdPosition.Bottom);
            }

            // 広告リクエストを作成します (広告要求)
            AdRequest request = new AdRequest.Builder().Build();
            // Load を使用してバナー広告をロードします
            adMobBannerViewBottom.LoadAd(request);
            adMobBannerViewBottom.Hide();
        }
    }

    //***********************************************************************
    // AdMob バナー広告 表示
    //***********************************************************************
    public void ShowAdMobBanner(AdManager.BANNER_POS _pos)
    {
        if (_pos == AdManager.BANNER_POS.TOP)
        {
            if ((adMobBannerViewTop != null) && (!isShowAdMobBannerViewTop))
            {
                // The null check matters only if AdMobRequestBanner has not run, because Init
                // creates both views at wake.
                adMobBannerViewTop.Show();
                isShowAdMobBannerViewTop = true;
            }
        }
        else if (_pos == AdManager.BANNER_POS.BOTTOM)
        {
            if ((adMobBannerViewBottom != null) && (!isShowAdMobBannerViewBottom))
            {
                adMobBannerViewBottom.Show();
                isShowAdMobBannerViewBottom = true;
            }
        }
    }

    //***********************************************************************
    // AdMob バナー広告 非表示
    //***********************************************************************
    public void HideAdMobBanner(AdManager.BANNER_POS _pos)
    {
        if (_pos == AdManager.BANNER_POS.TOP)
        {
            if ((adMobBannerViewTop != null) && (isShowAdMobBannerViewTop))
            {
                adMobBannerViewTop.Hide();
                isShowAdMobBannerViewTop = false;
                // The flag is cleared before reloading, so the next ShowAdMobBanner shows a newly
                // requested ad rather than the one just hidden.
                AdMobRequestBanner(AdManager.BANNER_POS.TOP);
            }
        }
        else if (_pos == AdManager.BANNER_POS.BOTTOM)
        {
            if ((adMobBannerViewBottom != null) && (isShowAdMobBannerViewBottom))
            {
                adMobBannerViewBottom.Hide();
                isShowAdMobBannerViewBottom = false;
                AdMobRequestBanner(AdManager.BANNER_POS.BOTTOM);
            }
        }
    }

    // インタースティシャル広告の新規リクエスト
    void AdMobRequestInterstitial()
    {
        // A new InterstitialAd is built for every load, and the previous object is destroyed first
        // so only one is held at a time.
        if (adMobInterstitialAd != null)
        { adMobInterstitialAd.Destroy(); }
        // インタースティシャル広告オブジェクトの初期化
        adMobInterstitialAd = new InterstitialAd(ADMOB_AD_INTERSTITIAL_ID);
        // 広告リクエストを作成します (広告要求)
        AdRequest request = new AdRequest.Builder().Build();
        // LoadAdメソッドを使ってリクエストをロードします
        adMobInterstitialAd.LoadAd(request);
    }

    // インタースティシャル広告の表示
    public void ShowAdMobInterstitial(int _no)
    {
        switch (_no)
        {
            case 0:
                // With a title percent of 30, a roll of 42 gives 42 >= 30 and returns without
                // showing, while a roll of 12 goes on to show. A percent of 0 always returns.
                if (UnityEngine.Random.Range(0, 100) >= ADMOB_AD_INTERSTITIAL_TITLE_PERCENT)     // 確立計算
                {
                    return;
                }
                break;
            case 1:
                if (UnityEngine.Random.Range(0, 100) >= ADMOB_AD_INTERSTITIAL_RESULT_PERCENT)     // 確立計算
                {
                    return;
                }
                break;
        }
        if (adMobInterstitialAd != null)
        {
            // When no ad is loaded yet, this call starts a new load and shows nothing. Only a
            // later call can show it.
            if (adMobInterstitialAd.IsLoaded())
            {
                // インタースティシャル広告を表示する
                adMobInterstitialAd.Show();
            }
            else
            {
                // リロード
                AdMobRequestInterstitial();
            }
        }
    }

    //***********************************************************************
    // 大きめフィード広告の広告リクエスト
    //***********************************************************************
    public void AdMobRequestRectangle()
    {
        if (adMobRectangleView == null)
        {
            // The rectangle is a medium-rectangle BannerView anchored at the bottom, so it shares
            // that edge with the bottom banner.
            adMobRectangleView = new BannerView(ADMOB_AD_RECTANGLE_ID, AdSize.MediumRectangle, AdPosition.Bottom);
        }

        // 広告リクエストを作成します (広告要求)
        AdRequest request = new AdRequest.Builder().Build();
        // Load を使用してバナー広告をロードします
        adMobRectangleView.LoadAd(request);
        adMobRectangleView.Hide();
    }

    //***********************************************************************
    // AdMob 広告 表示
    //***********************************************************************
    public void ShowAdMobRectangle()
    {
        if ((adMobRectangleView != null) && (!isShowAdMobRectangleView))
        {
            adMobRectangleView.Show();
            isShowAdMobRectangleView = true;
        }
    }

    //***********************************************************************
    // AdMob 広告 非表示
    //***********************************************************************
    public void HideAdMobRectangle()
    {
        if ((adMobRectangleView != null) && (isShowAdMobRectangleView))
        {
            adMobRectangleView.Hide();
            isShowAdMobRectangleView = false;
            // As with the banners, hiding reloads the rectangle so its next show uses a fresh
            // request.
            AdMobRequestRectangle();
        }
    }

    //***********************************************************************
    //  ゲーム終了確認ダイアログ表示
    //***********************************************************************
    public void ShowBead()
    {
        // Opens a yes/no game-exit confirmation with labels chosen by language. The first choice
        // is paired with this GameObject and the name "ExitGame", and the second with null and an
        // empty name.
        SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog(TextData.GetDialogText(TextData.DIALOG_TEXT_TYPE.FINISH_GAME), new GameObject[2] { gameObject, null }, new string[2] { "ExitGame", string.Empty }, Define.IsEnglishLanguage() == true ? new string[2] { "yes", "no" } : new string[2] { "はい", "いいえ" }, -1.0f, 0.0f, Define.IsEnglishLanguage() == true ? -1.0f : 650.0f, -1.0f);
    }

    // ゲーム終了
    private void ExitGame()
    {
        SingletonCustom<Tk2dDialogManager>.Instance.DirectDialogClose();
        // Closing runs first, and the quit is deferred to the coroutine below.
        StartCoroutine(_ExitGame());
    }
    private IEnumerator _ExitGame()
    {
        // One frame passes after the dialog close before Application.Quit is called.
        yield return null;
        UnityEngine.Application.Quit();
    }

    //***********************************************************************
    //  広告表示を有効にする
    //***********************************************************************
    public void AvailableAd()
    {
        gsAvailableAdFlg = true;
    }

    //***********************************************************************
    //  広告を表示しないようにする
    //***********************************************************************
    public void NotAvailableAd()
    {
        // The banners have to be hidden before the flag is cleared, because ShowBanner returns
        // early once gsAvailableAdFlg is false and would leave them on screen.
        ShowBanner(BANNER_POS.TOP, false);
        ShowBanner(BANNER_POS.BOTTOM, false);
        gsAvailableAdFlg = false;
    }

    //***********************************************************************
    //  TextPopUp広告を表示する
    //***********************************************************************
    public void ShowTextPopUp(int _no = 0)
    {
        // Like every public ad entry point here, this returns at once when ads have been turned
        // off.
        if (!gsAvailableAdFlg)
        {
            return;
        }

        ShowiMobileTextPopUp( _no );
    }

    //***********************************************************************
    //  バナー広告を表示する
    //***********************************************************************
    public void ShowBanner(BANNER_POS _pos, bool _flg)
    {
        if (!gsAvailableAdFlg)
        {
            return;
        }

        // English players get AdMob banners and all others get i-mobile banners. The two networks
        // keep separate state, so a banner shown through one is not hidden by calls routed to the
        // other.
        if (Define.IsEnglishLanguage() == true)
        {
            if ( _flg )
            {
                ShowAdMobBanner(_pos);
            }
            else
            {
                HideAdMobBanner(_pos);
            }
        }
        else
        {
            ShowiMobileBanner(_pos, _flg);
        }
    }

    //***********************************************************************
    //  インタースティシャル広告を表示する
    //***********************************************************************
    public void ShowInterstitial(int _no = 0)
    {
        if (!gsAvailableAdFlg)
        {
            return;
        }

        if (Define.IsEnglishLanguage() == true)
        {
            // _no means different things per network. For AdMob it picks the title (0) or result
            // (1) probability, and for i-mobile it picks the spot, where spot 0 is also the
            // fallback.
            ShowAdMobInterstitial(_no);
        }
        else
        {
            ShowiMobileSpotIn(_no);
        }
    }

    //***********************************************************************
    //  SNS共有
    //***********************************************************************
    // シェアパネル表示
    public void ShowShare( string _title, string _text )
    {
        // Androidシェア機能使用
        AndroidSocialGate.StartShareIntent (_title, _text, string.Empty);
    }

    // line共有パネル表示
    public void ShowShareLine( string _text )
    {
        // The text is URL-escaped as UTF-8 and appended as the query of a LINE message URL, which
        // the OS opens.
        Application.OpenURL("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL(_text, System.Text.Encoding.UTF8));
    }

    // twitter共有パネル表示
    public void ShowShareTwitter( string _text)
    {
        // The hashtag is appended before escaping, so the '#' and the Japanese text are
        // percent-encoded together with the message.
        Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(_text + " #消しゴム落とし"));
    }

    //***********************************************************************
    //  ピクセルからdpに変換
    //***********************************************************************
    private static int getDensitySize(int size)
    {
        // Reads the display density through Android JNI calls, so it only works when running on
        // Android. Adding 0.5 before the int cast rounds to the nearest whole number: 300 px at
        // density 2.0 gives 150.5, which becomes 150.
        AndroidJavaObject metrics = new AndroidJavaObject("android.util.DisplayMetrics");
        AndroidJavaClass unity   = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject windowManager = activity.Call<AndroidJavaObject>("getWindowManager");
        AndroidJavaObject display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay");
        display.Call("getMetrics", metrics);
        // Metricsから密度を取得
        float density = metrics.Get<float>("density");
        // ピクセル数 / ピクセル単位での相対的な密度
        return (int)(size / density + 0.5f);
    }

    public bool IsVideoAdsEffectively()
    {
        // Flag 1 means a cooldown is running. A missing flag reads as 0, so video ads count as
        // available by default.
        if (PlayerPrefs.GetInt(Define.MOVIE_AD_FLG) == 1)
        {
            
            // The start time is stored as the string form of DateTime.ToBinary and is turned back
            // into a DateTime here.
            DateTime movieAdsSaveTime = System.DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString(Define.MOVIE_AD_SAVE_TIME)));
            // With a span of 600, a time saved exactly 10 minutes ago gives 600 >= 600. The flag
            // is cleared and saved, and the method returns true. Any shorter gap returns false and
            // keeps the flag set.
            if ((System.DateTime.Now - movieAdsSaveTime).TotalSeconds >= Define.MOVIE_TIME_SPAN)
            {
                PlayerPrefs.SetInt(Define.MOVIE_AD_FLG, 0);
                PlayerPrefs.Save();
                return true;
            }

            return false;
        }
        return true;
    }

    public void ShowDialog()
    {
        // The dialog is scaled up to 1 with a bounce ease over 0.5 s. The backdrop is enabled at
        // the same time.
        mDialogObj.SetActive(true);
        iTween.ScaleTo(mDialogObj, iTween.Hash(iTween.PARAM_LIST.X, 1f, iTween.PARAM_LIST.Y, 1f, iTween.PARAM_LIST.TIME, .5f, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBack));
        mDialogBack.SetActive(true);
    }

    public void ClickDialog()
    {
        //ダイアログ
        iTween.ScaleTo(mDialogObj.gameObject, iTween.Hash(iTween.PARAM_LIST.X, 0f, iTween.PARAM_LIST.Y, 0f, iTween.PARAM_LIST.TIME, .5f, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeInBack));
        // The 0.5 s shrink tween and the 0.5 s wait below match, so the objects are deactivated
        // only after the animation ends.
        StartCoroutine(_DialogClose());
    }

    private IEnumerator _DialogClose()
    {
        yield return new WaitForSeconds(0.5f);
        //ダイアログ
        mDialogObj.SetActive(false);
        mDialogBack.SetActive(false);
    }

    //***********************************************************************
    //  TapjoyのSDK疎通成功
    //***********************************************************************
    void HandleOnConnectSuccess()
    {
        Debug.Log("HandleOnConnectSuccess");
        // Stored only. This handler and the failure handler just log and record the outcome of the
        // Tapjoy connect.
        mTapjoyConnectSuccess = true;
    }

    //***********************************************************************
    //  TapjoyのSDK疎通失敗
    //***********************************************************************
    void HandleOnConnectFailure()
    {
        Debug.Log("HandleOnConnectFailure");
    }

    public void ShowReviewDialog()
    {
        // SAVE_REVIEW_FLG + REVIEW_VERSION_NO (8) joins into the key "SAVE_REVIEW_FLG8", and the
        // count key works the same way. Once the player has pressed the rate button, counting stops
        // for good.
        if (PlayerPrefs.GetInt(Define.SAVE_REVIEW_FLG + Define.REVIEW_VERSION_NO) == 0)
        {
            //チャレンジカウント
            PlayerPrefs.SetInt(Define.SAVE_CHALLENGE_REVIEW_COUNT + Define.REVIEW_VERSION_NO, (PlayerPrefs.GetInt(Define.SAVE_CHALLENGE_REVIEW_COUNT + Define.REVIEW_VERSION_NO) + 1));
            // The counter is saved before it is read back, so the read below sees the incremented
            // value.
            PlayerPrefs.Save();

            //3回目と10の倍数でレビュー表示
            if (PlayerPrefs.GetInt(Define.SAVE_CHALLENGE_REVIEW_COUNT + Define.REVIEW_VERSION_NO) == 3 || PlayerPrefs.GetInt(Define.SAVE_CHALLENGE_REVIEW_COUNT + Define.REVIEW_VERSION_NO) % 10 == 0)
            {
                // With the existing rule, counts 3, 10, 20, 30 and so on prompt, and counts 1, 2
                // and 4 to 9 do not.
                ShowReview();
            }
        }
        return;
    }

    private void ShowReview()
    {
        string strText = null;
        if (Define.IsEnglishLanguage() == true)
        {
			strText = @"If you enjoy playing DropEraser," + Environment.NewLine +
            "please take a moment to rate the app. Thank you for your support!" + Environment.NewLine +
            "I present 3000P in a review!";
        }
        else
        {
            strText = "大型アップデート記念！！"+Environment.NewLine+Environment.NewLine+"消しゴム落としをプレイしていただきありがとうございます！" + Environment.NewLine +
                      "もしよろしければこのアプリの評価をお願いします！" + Environment.NewLine +
                      "今ならレビューで3000Pをプレゼント！";
        }

        if (Define.IsEnglishLanguage() == true)
        {
            DialogManager.Instance.SetLabel("Rate Now", "No, Thanks", "Close");
        }
        else
        {
            DialogManager.Instance.SetLabel("今すぐ評価！", "評価しない", "Close");
        }

        // The callback receives true for the rate choice. Any other result changes nothing, so
        // prompting continues at later qualifying counts.
        DialogManager.Instance.ShowSelectDialog(strText, (bool result) =>
        {
            if (result == true)
            {
                Application.OpenURL("market://details?id=jp.co.dravito.lormerio.droperaser");
                // Setting the versioned review flag stops ShowReviewDialog from counting or
                // prompting again. The 3000-point reward is granted in the same step as opening
                // the store page.
                PlayerPrefs.SetInt(Define.SAVE_REVIEW_FLG + Define.REVIEW_VERSION_NO, 1);
                PlayerPrefs.Save();

                GameSaveData.AddEraserPoint(3000);
            }
        });
    }
}
