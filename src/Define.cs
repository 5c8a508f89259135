/*
 * Holds shared game constants, covering collider tags, layer numbers, zero-padding format strings,
 * save keys, ad and ranking values, volumes and the stage count, plus a check that decides whether
 * English is shown.
 */
using UnityEngine;

public class Define : MonoBehaviour
{
	public const string TAG_BALLOON			= "Balloon";
	public const string TAG_WALL_TOP		= "WallTop";
	public const string TAG_WALL_BOTTOM		= "WallBottom";
	public const string TAG_WALL_LEFT		= "WallLeft";
	public const string TAG_WALL_RIGHT		= "WallRight";

	public const int LAYER_BALLOON = 8;
	public const int LAYER_BALLOON_STEALTH = 11;

    /// <summary>
    /// Composite formats that pad with leading zeros to a minimum width, e.g. 7 with FORMAT_ZERO_3
    /// gives "007"; longer numbers are not cut, and "{0:0}" rounds fractions.
    /// </summary>
    public readonly static string FORMAT_ZERO_1 = "{0:0}";
    public readonly static string FORMAT_ZERO_2 = "{0:00}";
    public readonly static string FORMAT_ZERO_3 = "{0:000}";
    public readonly static string FORMAT_ZERO_4 = "{0:0000}";

	public const string SAVE_REVIEW_FLG = "SAVE_REVIEW_FLG";
	public const string SAVE_REVIEW_COUNT = "SAVE_REVIEW_COUNT";
	public const string SAVE_CHALLENGE_REVIEW_COUNT = "SAVE_CHALLENGE_REVIEW_COUNT";
	public const int REVIEW_VERSION_NO = 8;

    public const int POINT_MOVIE_AD = 100;		//動画広告付きのポイント
    public const string MOVIE_AD_FLG = "MOVIE_AD_FLG";	//動画広告フラグ
    public const string MOVIE_AD_SAVE_TIME = "MOVIE_AD_SAVE_TIME";	//動画広告チェック時間
    public const double MOVIE_TIME_SPAN = 60f;	//動画広告起動時間間隔

    public const int MY_RANKING_NUM = 99;		//自分のランキングナンバー

    //ゲーム音声
    public const float BGM_VOLUME = 0.5f;
    public const float SE_VOLUME_TOUCH = 0.5f;
    public const float SE_VOLUME_OK = 0.5f;
    //ゲームのステージ数
    public static readonly int STAGE_NUM = 4;

	//英語のテクスチャの名前
	//スプライトButtonControllerを継承し、ボタンの名前を英語用にする
	public static	string	TEXTURE_ENGLISH_NAME="_english";

	//英語表示かどうか
	public static bool IsEnglishLanguage()
	{
		// Any system language other than Japanese, Unknown included, counts as English, so only
		// Japanese devices keep the Japanese text and textures.
		string sLanguage = Application.systemLanguage.ToString();
		return sLanguage != "Japanese";
	}

}
