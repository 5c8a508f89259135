/*
 * Runs the ad-removal purchase dialog. Open finds the product whose id contains "nonad" and shows
 * either its price or a purchased label. Buying and restoring go through SatIABManager; on success
 * they report through a dialog, show the purchased label and switch ads off via AdManager. The
 * dialog also switches to a terms-of-use page and back through ClickClose. On each enable it
 * localizes the button labels and resizes text for English or Japanese.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriLio;

public class ShopNonAdDialog : MonoBehaviour
{
    private string mProductId;

    /// <summary>
    /// -1 marks that no size has been captured yet; the first OnEnable replaces it with the restore
    /// text's inspector size, which then serves as the Japanese size.
    /// </summary>
    private float BUTTON_TEXT_SIZE_JP = -1.0f;
    private float BUTTON_TEXT_SIZE_EN = 6.0f;
    /// <summary>
    /// Indexed in step with mExplanatoryText, so that array may have at most two entries.
    /// </summary>
    private float[] TEXT_SIZE_JP = { 12.0f, 7.0f };
    private float[] TEXT_SIZE_EN = { 8.0f,  6.0f };

    /// <summary>
    /// Tracks which page is showing, and is separate from ShopManager.SHOP_TYPE.
    /// </summary>
    public enum SHOP_TYPE
    {
        NON_AD,
        TERMS_OF_USE,
    }

    [SerializeField, Header("値段文字")]
    private TextMesh mPriceText;
    [SerializeField, Header("復元文字")]
    private TextMesh mRestoreText;
    [SerializeField, Header("利用規約文字")]
    private TextMesh mTermsOfUseText;

    [SerializeField, Header("デバッグ")]
    private GameObject[] mDebug;

    [SerializeField, Header("説明文")]
    private TextMesh[] mExplanatoryText;
    [SerializeField, Header("利用規約")]
	private TermsOfUseDialog mTermsOfUseDialog;

    private SHOP_TYPE mShopType;

    private static string NON_AD = "nonad";

    void Start()
    {
        for (int i = 0; i < mDebug.Length; i++)
        {
            mDebug[i].SetActive(false);
        }
    }

    void OnEnable()
    {
        if (BUTTON_TEXT_SIZE_JP < 0.0f)
        {
            BUTTON_TEXT_SIZE_JP = mRestoreText.characterSize;
        }
        mRestoreText.text = TextData.GetGameText(TextData.GAME_TEXT_TYPE.RESTORE);
        mTermsOfUseText.text = TextData.GetGameText(TextData.GAME_TEXT_TYPE.TERMS_OF_USE);
        if (Define.IsEnglishLanguage())
        {
            mRestoreText.characterSize = BUTTON_TEXT_SIZE_EN;
            mPriceText.characterSize = BUTTON_TEXT_SIZE_EN;
            // The terms label is one size step smaller than the other buttons in both languages.
            mTermsOfUseText.characterSize = BUTTON_TEXT_SIZE_EN - 1.0f;
        }
        else
        {
            mRestoreText.characterSize = BUTTON_TEXT_SIZE_JP;
            mPriceText.characterSize = BUTTON_TEXT_SIZE_JP;
            mTermsOfUseText.characterSize = BUTTON_TEXT_SIZE_JP - 1.0f;
        }

        for (int i = 0; i < mExplanatoryText.Length; i++)
        {
            if (Define.IsEnglishLanguage())
            {
                mExplanatoryText[i].characterSize = TEXT_SIZE_EN[i];
            }
            else
            {
                mExplanatoryText[i].characterSize = TEXT_SIZE_JP[i];
            }
        }
    }

    public void Open(List<SatIABManager.ProductData> _productData)
    {
        for (int i = 0; i < _productData.Count; i++)
        {
            // Every matching product overwrites mProductId and the price text, so when several
            // products match, the last one wins.
            if (_productData[i].product_id.IndexOf(NON_AD) >= 0)
            {
                Debug.Log("広告オフ商品検出 : i = " + i + " : Id = " + _productData[i].product_id);
                mProductId = _productData[i].product_id;

                // When ads are already off, the price is replaced by the purchased label, and
                // ClickNonAd then skips the purchase.
                if (AdManager.gsAvailableAdFlg)
                {
                    mPriceText.text = _productData[i].price;
                }
                else
                {
                    mPriceText.text = TextData.GetGameText(TextData.GAME_TEXT_TYPE.PURCHASED);
                }
            }
        }

        gameObject.SetActive(true);
    }

    private void ClickNonAd()
    {
        // A purchase is started only while ads are still on; the button sound plays either way.
        if (AdManager.gsAvailableAdFlg)
        {
            SatIABManager.Instance.PurchaseProduct(mProductId, BuySuccess, BuyFailure);
        }

        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f);
    }

    private void BuySuccess()
    {
        SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog(TextData.GetDialogText(TextData.DIALOG_TEXT_TYPE.SUCCESS_BUY), null);
        mPriceText.text = TextData.GetGameText(TextData.GAME_TEXT_TYPE.PURCHASED);
        AdManager.Instance.NotAvailableAd();
    }
    private void BuyFailure()
    {
        SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog(TextData.GetDialogText(TextData.DIALOG_TEXT_TYPE.FAILURE_BUY), null);
    }

    private void ClickRestore()
    {
        Restore();
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f);
    }

    private void Restore()
    {
        System.Action<List<SatIABManager.ProductData>> success =
            (List<SatIABManager.ProductData> list) =>
            {
                // The first product whose id contains "nonad" counts as restored and ends the
                // scan; if none matches, the restore failure dialog is shown, the same one used
                // when the request itself fails.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].product_id.IndexOf(NON_AD) >= 0)
                    {
                        SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog(TextData.GetDialogText(TextData.DIALOG_TEXT_TYPE.SUCCESS_RESTORE), null);
                        mPriceText.text = TextData.GetGameText(TextData.GAME_TEXT_TYPE.PURCHASED);
                        AdManager.Instance.NotAvailableAd();
                        Debug.Log("リストア成功");
                        return;
                    }
                }

                SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog(TextData.GetDialogText(TextData.DIALOG_TEXT_TYPE.FAILURE_RESTORE), null);
                Debug.Log("リストア対象なし");
            };
        System.Action failure =
            () =>
            {
                SingletonCustom<Tk2dDialogManager>.Instance.OpenDialog(TextData.GetDialogText(TextData.DIALOG_TEXT_TYPE.FAILURE_RESTORE), null);
                Debug.Log("リストア失敗");
            };

        SatIABManager.Instance.Restore(success, failure);
    }

    public void ClickClose()
    {
        // Closing from the terms page returns to this dialog rather than closing the shop.
        switch (mShopType)
        {
            case SHOP_TYPE.NON_AD:
                gameObject.SetActive(false);
                break;
            case SHOP_TYPE.TERMS_OF_USE:
                mTermsOfUseDialog.Hide();
                gameObject.SetActive(true);
                mShopType = SHOP_TYPE.NON_AD;
                break;
        }

        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f);
    }

    private void ClickTermsOfUse()
    {
        gameObject.SetActive(false);
        // ClickClose is passed as the terms dialog's close callback, so its TERMS_OF_USE branch
        // shows this page again.
        mTermsOfUseDialog.Open(ClickClose);
        mShopType = SHOP_TYPE.TERMS_OF_USE;
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK, true, 0.0f);
    }

    public bool IsShow()
    {
        // Counts the terms page as showing too, so ShopManager keeps its background and Escape
        // handling while that page is open.
        return (gameObject.activeSelf || mTermsOfUseDialog.gameObject.activeSelf);
    }

    /// <summary>
    /// Debug helpers that turn ads on or off through AdManager.
    /// </summary>
    private void DebugAdOn()
    {
        AdManager.Instance.AvailableAd();
    }
    private void DebugAdOff()
    {
        AdManager.Instance.NotAvailableAd();
    }
}
