/*
 * Forwards a click to the GameObject three levels up by sending ClickButton with the number left
 * after BUTTON_BASE_NAME is removed from this object's name.
 */
using UnityEngine;

public class Tk2dDialogButton : MonoBehaviour
{
	public TextMesh mText;

	public tk2dSpriteController mTexture;

	public void ClickButton()
	{
		transform.parent.parent.parent.gameObject.SendMessage(
			"ClickButton",
			int.Parse( name.Replace( Tk2dDialogManager.BUTTON_BASE_NAME, string.Empty ) )
			);
	}

	public void SetButtonText( string _text )
	{
		mText.text = _text;
	}

	public float GetWidth()
	{
		return mTexture.GetSize().x;
	}
}
