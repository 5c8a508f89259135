using UnityEngine;

/// <summary>
/// Unity serializes the public fields, so values can be set in the Inspector as well as through the
/// constructor.
/// </summary>
public class PuckStatus : MonoBehaviour {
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
