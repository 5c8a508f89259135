/*
 * A persistent singleton that wraps GoogleIAB to send product queries, purchases, restores and
 * single consumes, relaying their outcomes to caller-supplied callbacks. Each request stores its
 * callbacks in shared fields, so a newer request replaces the handlers of one still pending. Query
 * results reach _Set_Android_ProductData or _Set_Android_Restore, which rebuild list_product_data
 * and pass it to the success callback, sorted and with trimmed titles. The is_restore and
 * is_unit_consume flags mark which kind of request is in progress.
 */
using UnityEngine;
using System.Collections.Generic;
/**
 * Class for billing of Android.
 * 
 * @attention   Attach this class to the Game Object.
 *              The ID of the item to make purchase is specified in the inspector
 *              Must be performed LoadProductData beforehand at the time of purchase.
 */
namespace SolriLio
{
    public class SatIABManager : MonoBehaviour 
    {
        /**
         * SatIABManagerのインスタンス
         */
        private static SatIABManager instance;
        /// <summary>
        /// Returns the registered manager, searching the scene on first use and creating a new
        /// GameObject with the component if none exists. Adding the component runs Awake, which
        /// registers it and initialises GoogleIAB.
        /// </summary>
        public static SatIABManager Instance
        {
            get
            {
                if ( instance == null ) {
                    instance = (SatIABManager)FindObjectOfType(typeof(SatIABManager));
                    
                    if ( instance == null ) {
                        GameObject obj = new GameObject();
                        obj.AddComponent( typeof(SatIABManager) );
                        obj.name = typeof(SatIABManager).ToString();
                        instance = obj.GetComponent<SatIABManager>();
                    }
                }
                
                return instance;
            }
        }
        
	    /// <summary>
	    /// Products of type Consume are the ones IsConsume reports true for.
	    /// </summary>
	    [System.Serializable]
	    public enum ManageType
	    {
	        Consume,
	        Non_Consume
	    }

        /**
         * 取得対象データ用構造体
         */
        [System.Serializable]
        public struct ProductIdList
        {
	        //!ターゲットアイテムのID
	        public string id;
	        //!消費タイプ
	        public ManageType type;
        }
        /**
         * ターゲットアイテムIDリスト
         */
        public List<ProductIdList> list_product_id;

        /**
         * 全購入対象アイテムの情報リスト
         */
        private List<ProductData> list_product_data;
        /**
         * 商品IDリストデータ構造体
         */
        public class ProductData
        {
	        public string title;
	        public string price;
	        public string product_id;
            public int list_id;

            /**
             * コンストラクタ
             */
            public ProductData()
            {
                title       = string.Empty;
                price       = string.Empty;
                product_id  = string.Empty;
                list_id     = 0;
            }
        }
        
        /**
         * 成功時アクションインスタンス
         */
        private System.Action<List<ProductData>> act_success_product;
        /**
         * 成功時アクションインスタンス
         */
        private System.Action act_success;
        /**
         * 失敗時アクションインスタンス
         */
        private System.Action act_failure;
        /**
         * 所有済みアクションインスタンス
         */
        private System.Action act_owned;

        /**
         * IAP平文公開鍵
         */
        public string key_public_android;

		//!エディタ上で成功の処理を実行する
		[SerializeField]
		private bool is_exec_editor_success;
		//!エディタ上で失敗の処理を実行する
		[SerializeField]
		private bool is_exec_editor_failure;

		/// <summary>
		/// Setting either editor flag to true clears the other, so these properties never leave
		/// both simulated outcomes on.
		/// </summary>
		public bool IsExecEditorSuccess 
		{
						set {
								is_exec_editor_success = value;
								if (is_exec_editor_success && is_exec_editor_failure) {
										is_exec_editor_failure = false;
								}
						}
						get {
								return is_exec_editor_success;
						}
		}

		public bool IsExecEditorFailure 
		{
						set {
								is_exec_editor_failure = value;
								if (is_exec_editor_failure && is_exec_editor_success) {
										is_exec_editor_success = false;
								}
						}
						get {
								return is_exec_editor_failure;
						}
		}

        /** リストア時にチェックに使用: 復元中はリストアを完了させない */
        bool is_restore = false;
        /// リストア時にチェックに使用
        public static bool IsRestore
        {
            get { return instance.is_restore; }
            set { instance.is_restore = value; }
        }

        /// 復元時の制御に使用
        public static int iOSCntRestore
        {
            get { return instance.ios_cnt_restore; }
            set { instance.ios_cnt_restore = value; }
        }
        private int ios_cnt_restore = 0;

        /** 個別消費を実行中かどうか */
        bool is_unit_consume = false;
        /** 個別消費を実行中かどうか */
        public static bool IsUnitConsume
        {
            get { return instance.is_unit_consume; }
            set { instance.is_unit_consume = value; }
        }

        /**
         * 消費対象か否か
         */
        public bool IsConsume(string _id)
        {
            // Returns true if any entry with a matching id is Consume; an unknown id or an empty
            // list gives false.
            bool res = false;

            for (int i = 0; i < list_product_id.Count; i++)
            {
                if (string.Compare(_id,list_product_id[i].id) == 0)
                {
                    if (list_product_id[i].type == ManageType.Consume)
                    {
                        res = true;
                    }
                }
            }

            return res;
        }

        /**
         * エラーログ出力
         */
        private void DebugLogError(string _log)
        {
            Debug.LogError(_log);
        }

        /**
         * デバッグ用ログ表示
         */
        private void DebugLog(string _log)
        {
            Debug.Log(_log);
        }

		/**
         * 商品情報取得要求
         * !!結果は指定したアクションで実行!!
         */
        public void LoadProductData(System.Action<List<ProductData>> _success, System.Action _failure)
        {
            //!成功失敗アクション登録
            act_success_product = _success;
            // This also replaces the failure callback of any pending purchase, restore or consume,
            // since they all share act_failure.
            act_failure = _failure;

			//!@Android
			string[] ids = new string[list_product_id.Count];
			for (int i = 0; i < list_product_id.Count; i++) {
				ids[i] = list_product_id[i].id;
			}
			GoogleIAB.queryInventory (ids);
        }
        
        public void CompleteProductData()
        {
            //!Titleから--> (ゲーム名) を削除
            list_product_data.Sort(Compare_ListId);
            // After the sort, entries are ordered by their position in list_product_id. Each title
            // is then cut before its first " (", so "Coins (Game)" becomes "Coins"; when " (" is
            // absent or at the start, the title stays whole.
            for (int n = 0; n < list_product_data.Count; n++)
            {
                int idx = list_product_data[n].title.IndexOf(" (");
                if (idx > 0)
                {
                    list_product_data[n].title = list_product_data[n].title.Substring(0, idx);
                }
            }

            // The callback receives the manager's own list, which the next query result clears and
            // refills.
            if (act_success_product != null)
            {
                act_success_product(list_product_data); 
            }
        }

        public void FailureLoadProductData()
        {
            if (act_failure != null)
            {
                act_failure(); 
            }
        }
        
        /**
         * 商品購入リクエスト
         */
        public void PurchaseProduct(string _product_id, System.Action _success, System.Action _failure, System.Action _owned = null)
        {
            //!成功失敗アクション登録
            act_success = _success;
            // CompletePurchase, FailurePurchase and OwnedPurchase call these handlers. A null
            // _owned means an already-owned result calls nothing.
            act_failure = _failure;
            act_owned = _owned;

            //!Android
            GoogleIAB.purchaseProduct(_product_id);
        }
        
        /**
         * 購入完了
         */
        public void CompletePurchase()
        {
            //!購入完了アクション呼び出し
            if (act_success != null)
            {
                act_success(); 
            }
            DebugLog("購入完了");
        }
        
        /**
         * 購入失敗
         */
        public void FailurePurchase()
        {
            //!購入失敗アクション呼び出し
            if (act_failure != null)
            {
                act_failure(); 
            }
            DebugLog("購入処理失敗");
        }

        /**
         * 所有済み
         */
        public void OwnedPurchase()
        {
            //!所有済みアクション呼び出し
            if (act_owned != null)
            {
                act_owned(); 
            }
            DebugLog("すでに所有済");
        }

        /**
         * 購入の復元
         */
        public void Restore(System.Action<List<ProductData>> _success, System.Action _failure)
        {
            // Restore sends the same inventory query as LoadProductData; this flag marks it as a
            // restore until CompleteRestore or FailureRestore clears it.
            is_restore = true;  // 復元中

            //!成功失敗アクション登録
            act_success_product = _success;
            act_failure = _failure;

			//!@Android
			string[] ids = new string[instance.list_product_id.Count];
			for (int i = 0; i < instance.list_product_id.Count; i++) {
				ids [i] = instance.list_product_id [i].id;
			}
			GoogleIAB.queryInventory (ids);
        }
        
        /**
         * 購入復元完了
         */
        public void CompleteRestore()
        {
            // Clears the flag, then sorts and trims the restored list the same way
            // CompleteProductData does.
            is_restore = false;  // 復元完了

            //!Titleから--> (ゲーム名) を削除
            list_product_data.Sort(Compare_ListId);
            for (int n = 0; n < list_product_data.Count; n++)
            {
                int idx = list_product_data[n].title.IndexOf(" (");
                if (idx > 0)
                {
                    list_product_data[n].title = list_product_data[n].title.Substring(0, idx);
                }
            }

            if (act_success_product != null)
            {
                act_success_product(list_product_data); 
            }
        }
        
        /**
         * 購入復元失敗
         */
        public void FailureRestore()
        {
            is_restore = false;  // 復元完了

            if (act_failure != null)
            {
                act_failure(); 
            }
        }


        /**
         * 個別消費
         */
        public void UnitConsume(string _product_id, System.Action _success, System.Action _failure)
        {
            // Stays true until CompleteUnitConsume or FailureUnitConsume runs.
            is_unit_consume = true; // 開始

            //!成功失敗アクション登録
            act_success = _success;
            act_failure = _failure;

            //!Android
            GoogleIAB.consumeProduct(_product_id);
        }

        /**
         * 個別消費完了
         */
        public void CompleteUnitConsume()
        {
            is_unit_consume = false; // 完了

            //!消費完了アクション呼び出し
            if (act_success != null)
            {
                act_success(); 
            }
            DebugLog("個別消費完了");
        }
        
        /**
         * 個別消費失敗
         */
        public void FailureUnitConsume()
        {
            is_unit_consume = false; // 完了

            //!消費失敗アクション呼び出し
            if (act_failure != null)
            {
                act_failure(); 
            }
            DebugLog("個別消費失敗");
        }

        /**
         * リストデータを作成（ Android )
         */
        public void _Set_Android_ProductData(List<GoogleSkuInfo> _skus)
        {
            // Cleared first so the list holds only this result.
            list_product_data.Clear();   // 注文リスト
            
            foreach (GoogleSkuInfo sku in _skus) {
                ProductData l = new ProductData();
                l.title = sku.title;
                l.price = sku.price;
                l.product_id = sku.productId;
                // list_id records the product's position in list_product_id so the completion step
                // can sort by it. An id with no match keeps 0, and with duplicate ids the last
                // match wins.
                for (int n = 0; n < list_product_id.Count; n++)
                {
                    if (string.Compare(sku.productId, list_product_id[n].id) == 0)
                    {
                        l.list_id = n;
                    }
                }

                DebugLog("title:" + l.title + " price:" + l.price + " id:" + l.product_id);
                list_product_data.Add(l);
            }

            CompleteProductData(); // 成功処理実行
        }

        /**
         * リストの復元（ Android )
         */
        public void _Set_Android_Restore(List<GooglePurchase> _purchases, List<GoogleSkuInfo> _skus)
        {
            list_product_data.Clear();   // 注文リストクリア
            
            foreach (GooglePurchase purchase in _purchases) {
				
                ProductData l = new ProductData();
                // Copies title, price and id from the SKU matching each purchase; a purchase with
                // no matching SKU is added with empty strings. list_id stays 0 for every restored
                // entry, so the sort in CompleteRestore sees equal keys.
                foreach (GoogleSkuInfo sku in _skus)
                {
                    if (string.Compare(purchase.productId, sku.productId) == 0)
                    {
                        l.title = sku.title;
                        l.price = sku.price;
                        l.product_id = sku.productId;
                    }
                }

                DebugLog("Res> title:" + l.title + " price:" + l.price + " id:" + l.product_id);
                list_product_data.Add(l);
            }

            CompleteRestore();
        }

		void Awake()
		{
			// A second manager destroys its own GameObject so only the first stays registered, and
			// that survivor persists across scene loads.
			if ( instance != null ) {
				Destroy(this.gameObject);
				
				return;
			}
			instance = this.GetComponent<SatIABManager>();
			DontDestroyOnLoad(this.gameObject);

            // The list is created here, so _Set_Android_ProductData, _Set_Android_Restore and the
            // Complete methods all depend on Awake having run.
            list_product_data = new List<ProductData>();   // 注文リスト

            //!共通初期化
            GoogleIAB.init(key_public_android);
		}
		
        void OnApplicationQuit()
        {
            // Unbinds the billing service when the application quits.
            GoogleIAB.unbindService();
        }

        private static int Compare_ListId(ProductData a, ProductData b)
        {
            // Sorts ascending by list_id; the values are small list positions, so the subtraction
            // cannot overflow.
            return a.list_id - b.list_id;
        }
	}
}
