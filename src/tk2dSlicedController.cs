/*
 * Resizes a tk2d sliced sprite through properties, reading its dimensions directly and writing
 * them through the shared CalcManager.mCalcVector2 vector; the sliced component is looked up once
 * and cached.
 */
using UnityEngine;

//伸び縮みやすくするためのクラス
public class tk2dSlicedController : tk2dSpriteController {
	
	//スライスコンポーネント
	protected tk2dSlicedSprite	mThisSliced;

	
	//--------------------------------------------
	//アサイン
	public Vector2 Dimensions
	{
		get {
			return Sliced.dimensions;
		}
		
		set {
			CalcManager.mCalcVector2=value;
			Sliced.dimensions=CalcManager.mCalcVector2;
		}
	}
	
	//--------------------------------------------
	//アサイン
	public float DimensionsX
	{
		get {
			return Sliced.dimensions.x;
		}
		// The current height is copied in before writing, so only the width changes: (100,40) with
		// DimensionsX set to 150 becomes (150,40).
		set {
			//大きさを指定
			CalcManager.mCalcVector2.x=value;
			//現在の状態を保持
			CalcManager.mCalcVector2.y=Sliced.dimensions.y;
			//設定
			Sliced.dimensions=CalcManager.mCalcVector2;
		}
	}

    //--------------------------------------------
    //アサイン
	public float DimensionsY
	{
		get {
			return Sliced.dimensions.y;
		}
		// Mirror of DimensionsX: the width is kept and the height replaced.
		set {
			//現在の状態を保持
			CalcManager.mCalcVector2.x=Sliced.dimensions.x;
			//大きさを指定
			CalcManager.mCalcVector2.y=value;
			//設定
			Sliced.dimensions=CalcManager.mCalcVector2;
		}
	}
	//------------------------------------------------
	//スプライトコンポーネント取得
	public tk2dSlicedSprite Sliced
	{
		get {
			if( null==mThisSliced  ){
				mThisSliced=GetComponent<tk2dSlicedSprite>();	
			}
			return mThisSliced;
		}
	}
	
}
