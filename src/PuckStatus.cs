using UnityEngine;

/// <summary>
/// A plain serializable class: made through its constructor, and its public fields can be set in the
/// Inspector where a component holds one.
/// </summary>
[System.Serializable]
public class PuckStatus {
	public float mSpeed;		// スピード
	public float mMass;			// パワー
	public float mRot;			// 曲がり具合

	public int mStock;			// ストック数

	public int mSpecialAbilityNo;
	public float mEnemySpeed;	// 敵のスピード
	public bool mEnemyRotFlg;	// 敵の曲がりフラグ
	
	public PuckStatus( float _speed, float _mass, float _rot, int _stock, int _specialAbilityNo, float _enemySpeed, bool _enemyRotFlg )
	{
		mSpeed = _speed;			// スピード
		mMass = _mass;				// パワー
		mRot = _rot;				// 曲がり具合
		
		mStock = _stock;			// ストック数
		
		mSpecialAbilityNo = _specialAbilityNo;
		mEnemySpeed = _enemySpeed;	// 敵のスピード
		mEnemyRotFlg = _enemyRotFlg;	// 敵の曲がりフラグ
	}
}
