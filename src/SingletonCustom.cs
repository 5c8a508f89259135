using UnityEngine;

/// <summary>
///  シングルトン継承クラス
///  「シングルトンパターン」 : クラスのインスタンスをプログラム内で唯一にしてアクセスしやすくするデザインパターン
/// </summary>
public class SingletonCustom<T> : MonoBehaviour where T : MonoBehaviour {
		/// <summary>
		/// インスタンス本体
		/// </summary>
		private static T instance = null;

		/// <summary>
		/// 呼び出し用プロパティ
		/// </summary>
		public static T Instance {
				// Finds the first active object of type T on first access and caches it until
				// OnDisable or OnDestroy clears it. FindObjectOfType returns null when none
				// exists.
				get {

						// instance が null だったら
						if (instance == null) {
								// 自身の型と同じインスタンスがあったら取得する
								instance = (T)FindObjectOfType (typeof(T));

								if (instance == null) {
								}
						}


						return instance;
				}
		}

    /// <summary>
    /// シーンに存在しているかの確認
    /// </summary>
    protected bool CheckInstance()
    {
        // The first enabled copy claims the slot. Any later copy finds a different Instance and
        // destroys its own GameObject.
        if (this == Instance)
        {
            // 初期化された場合
            return true;
        }
        else
        {
            // 既に初期化されている場合
            Destroy(gameObject);
        }

        return false;
    }

		/// <summary>
		/// アクティブになった時の処理
		/// </summary>
		public void OnEnable ()
		{
				CheckInstance ();
                // Resume is called on every enable, whatever CheckInstance returned.
                Resume();           // 復活処理
		}


		/// <summary>
		/// インスタンスを破棄。
		/// </summary>
		public void OnDisable ()
		{
				// 非アクティブになったら、一回消す（シングルトンがシーンをまたいで残らないように）
				instance = null;
		}


    /// <summary>
		/// ゲーム終了時の処理
		/// </summary>
		public void OnDestroy ()
		{
				instance = null;
		}

	    /// <summary>
    /// 復活処理（オーバーライドする）
    /// </summary>
    public virtual void Resume()
    {
    }

}
