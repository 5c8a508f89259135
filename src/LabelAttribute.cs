/*
 * Attribute holding a display name for a serialized field.
 */
using UnityEngine;

//インスペクターに表示する名前  [Label("名前")]
[System.AttributeUsage( System.AttributeTargets.Field )]
public class LabelAttribute : PropertyAttribute
{
	//表示名
	public readonly string mLabel;

	public LabelAttribute( string _label )
	{
		mLabel = _label;
	}
}
