using UnityEngine;

/// <summary>
/// Wraps a tk2dButtonController. It swaps between the base sprite and the base + "_b" sprite and
/// forwards clicks with its index to a target.
/// </summary>
public class StaSele_StageButton : MonoBehaviour
{
	tk2dButtonController mButton;
	GameObject mSendTarget;
	int mButtonNo;
	string mSpriteNameDef;


	void Awake()
	{
		mButton = GetComponent<tk2dButtonController>();
	}


	void Start()
	{
		// A trailing "_b" is stripped, so the base name is right even if the button starts in the
		// pressed sprite.
		mSpriteNameDef = mButton.TextureName.EndsWith( "_b" ) ? mButton.TextureName.Substring( 0, mButton.TextureName.Length - 2 ) : mButton.TextureName;
	}

	//ボタン押下
	public void Touch( bool _flg )
	{
		if( _flg )
		{
			mButton.TextureName = mSpriteNameDef + "_b";
		}
		else
		{
			mButton.TextureName = mSpriteNameDef;
		}
	}


	public void SetButtonData( int _no, GameObject _target, string _message )
	{
		mButtonNo = _no;
		mSendTarget = _target;
		mButton.SetMessageName( _message );
		mButton.SetTarget( gameObject );
	}

	void ClickStageButton()
	{
		// SetButtonData must run before any click, or the target is null.
		mSendTarget.SendMessage( mButton.MessageName, mButtonNo );
	}

	void ClickRankingButton()
	{
		mSendTarget.SendMessage( mButton.MessageName, mButtonNo );
	}
}
