/*
 * Shows or hides its own object once at Start from the inspector flag mStartVisibleFlg; Update
 * does nothing.
 */
using UnityEngine;

public class GameObjectController : MonoBehaviour {
	
	public bool	mStartVisibleFlg;
	
	//---------------------------------------------------------------------
	//開始時の表示設定
	void Start () {
		gameObject.SetActive(mStartVisibleFlg);
	}

	//---------------------------------------------------------------------
	//通常の更新処理
	void	Update() {
	}
}
