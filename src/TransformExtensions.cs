/*
 * Extension methods that overwrite one axis of a Transform's world or local position and keep the
 * other two.
 */
using UnityEngine;

//Transform の座標を一軸だけ変更する拡張
public static class TransformExtensions
{
	//ワールド座標のYだけ変更
	public static void SetPositionY( this Transform _transform, float _y )
	{
		// position returns a copy, so the axis is set on that copy and the copy is written back.
		Vector3 pos = _transform.position;
		pos.y = _y;
		_transform.position = pos;
	}

	//ローカル座標のXだけ変更
	public static void SetLocalPositionX( this Transform _transform, float _x )
	{
		Vector3 pos = _transform.localPosition;
		pos.x = _x;
		_transform.localPosition = pos;
	}

	//ローカル座標のYだけ変更
	public static void SetLocalPositionY( this Transform _transform, float _y )
	{
		Vector3 pos = _transform.localPosition;
		pos.y = _y;
		_transform.localPosition = pos;
	}
}
