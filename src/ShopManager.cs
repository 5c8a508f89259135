/*
 * Fetches the store product list through SatIABManager once and opens the ad-removal dialog with
 * it. If OpenDialog is called before the list arrives, it starts a fetch and sets a wait flag, and
 * the success callback then opens the requested dialog. A failed fetch only clears the loading
 * flag, so the next OpenDialog tries again. Each frame the background follows the dialog's
 * visibility, and Escape closes the dialog when no fade or system dialog is active.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriLio;

public class ShopManager : MonoBehaviour
{
    public enum SHOP_TYPE
    {
        POINT,
        NON_AD,
    }

    [SerializeField, Header("広告非表示ダイアログ")]
    private ShopNonAdDialog mNonAdDialog;

    [SerializeField, Header("背景")]
    private tk2dSpriteController mBackGround = null;

    private bool mInitFlg;
    private bool mLoadingDataFlg;
    private bool mInitWaitFlg;
    private SHOP_TYPE mShopType;
    private List<SatIABManager.ProductData> mProductData = new List<SatIABManager.ProductData>();

    void Start()
    {
        mLoadingDataFlg = false;
        LoadProductData();
    }

    void LoadProductData()
    {
        // Blocks a second request while one is pending, and blocks any request after a successful
        // load.
        if (mInitFlg || mLoadingDataFlg) return;

        mLoadingDataFlg = true;

        SatIABManager.Instance.LoadProductData(
            (List<SatIABManager.ProductData> list) =>
            {
                mInitFlg = true;
                mProductData.Clear();
                for (int i = 0; i < list.Count; i++)
                {
                    mProductData.Add(list[i]);
                }
                if (mInitWaitFlg)
                {
                    OpenDialog(mShopType);
                    mInitWaitFlg = false;
                }
                mLoadingDataFlg = false;
            },
            () =>
            {
                mLoadingDataFlg = false;
            }
        );
    }

    public void OpenDialog(SHOP_TYPE _type)
    {
        mBackGround.gameObject.SetActive(true);
        mShopType = _type;
        if (mInitFlg)
        {
            // POINT has no case here, so for that type only the background is switched on.
            switch (_type)
            {
                case SHOP_TYPE.NON_AD:
                    mNonAdDialog.Open(mProductData);
                    break;
            }
        }
        else
        {
            LoadProductData();
            mInitWaitFlg = true;
        }
    }

    private void Update()
    {
        // Overrides the background set in OpenDialog on the next frame, keeping it shown only
        // while the dialog or its terms page is visible.
        mBackGround.gameObject.SetActive(mNonAdDialog.IsShow());
        if ( IsButtonActive() && Input.GetKeyDown(KeyCode.Escape) )
        {
            switch (mShopType)
            {
                case SHOP_TYPE.NON_AD:
                    mNonAdDialog.ClickClose();
                    break;
            }
        }
    }

    private bool IsButtonActive()
    {
        // Escape is ignored during a scene fade or while a system dialog is open.
        return !SingletonCustom<SceneManager>.Instance.GetFadeFlg() && !SingletonCustom<Tk2dDialogManager>.Instance.IsOpenDialog();
    }

    public bool IsShow()
    {
        return mNonAdDialog.IsShow();
    }
}
