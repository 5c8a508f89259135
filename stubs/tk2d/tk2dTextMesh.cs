// Stand-in for the 2D sprite toolkit's text mesh (tk2dTextMesh): holds the text it shows.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}
}
