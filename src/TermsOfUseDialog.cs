/*
 * Shows the user agreement text in a dialog, picks its font size by language, and keeps a callback
 * for when it closes. Open must run first so the callback exists. ClickClose only runs the
 * callback, and Hide deactivates the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 利用規約ダイアログ
/// </summary>
public class TermsOfUseDialog : MonoBehaviour {

    //■■■ インスペクタ設定

    /// <summary>
    /// 利用規約文章
    /// </summary>
    [Header("利用規約文章")]
    [SerializeField]
    private Text mTermsOfUseText;


    //■■■ 内部変数

    /// <summary>
    /// 閉じた時に呼ぶ関数
    /// </summary>
    private Action mCloseCallBack;

    // 文字サイズ
    private int TEXT_SIZE_EN = 19;
    /// <summary>
    /// Negative means the Japanese size has not been read from the Text yet.
    /// </summary>
    private int TEXT_SIZE_JP = -1;

	/// <param name="_callBack">閉じた時に呼ぶ関数</param>
	public void Open( Action _callBack )
	{
        if( TEXT_SIZE_JP < 0 )
        {
            // The first Open saves the inspector font size, so a later non-English Open can
            // restore it after English set 19.
            TEXT_SIZE_JP = mTermsOfUseText.fontSize;
        }

        if (Define.IsEnglishLanguage())
        {
            mTermsOfUseText.fontSize = TEXT_SIZE_EN;
        }
        else
        {
            mTermsOfUseText.fontSize = TEXT_SIZE_JP;
        }

        mCloseCallBack = _callBack;
        mTermsOfUseText.text = TextData.GetUserAgreementText();
		this.gameObject.SetActive( true );
    }

    /// <summary>
    /// ダイアログを非アクティブにする
    /// </summary>
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    //■■■ イベント関数

    private void ClickClose()
    {
        // The callback is null until Open stores one.
        if( mCloseCallBack != null )
        {
            mCloseCallBack();
        }
    }
}
