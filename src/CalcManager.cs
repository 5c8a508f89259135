using UnityEngine;

//計算用の共有値と計算処理
//	mCalc～ は一時的な作業用。使う直前に値を入れ、他の呼び出しをはさんで持ち越さないこと
public class CalcManager
{
	//作業用
	public static Vector3 mCalcVector3 = Vector3.zero;
	public static Vector2 mCalcVector2 = Vector2.zero;
	public static int mCalcInt = 0;

	//ゼロベクトル(書き換えない)
	public static readonly Vector3 mVector3Zero = Vector3.zero;

	//大きさが _min～_max の乱数を、ランダムな符号で返す
	//	例) (100, 200) なら -200～-100 か 100～200。_min == _max なら ±_min
	public static float RandomRange( float _min, float _max )
	{
		float value = Random.Range( _min, _max );
		if( Random.Range( 0, 2 ) == 0 )
		{
			value = -value;
		}
		return value;
	}
}
