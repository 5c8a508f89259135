/*
 * Sets a TextMesh's text on every enable. A text type other than the default MAX fetches game text
 * from TextData; otherwise, with ENGLISH_CHANGE_FLG set, non-Japanese systems get ENGLISH_STR and
 * others the mesh's original text.
 */
using UnityEngine;

/// <summary>
/// テキスト表示
/// </summary>
public class TextMeshController : MonoBehaviour
{
    /// <summary>
    /// 文章
    /// </summary>
    [Header("文章")]
    [SerializeField]
    private TextData.GAME_TEXT_TYPE mTextType = TextData.GAME_TEXT_TYPE.MAX;

	//英語の時は変更する
	public bool ENGLISH_CHANGE_FLG;
	public string ENGLISH_STR;
	private string mDefText;
	//マネージャー初期化したか
	private bool mInit;

    //--------------------------------------------------
    //有効化時の処理
    public void OnEnable()
    {
		//一回も初期化してない
		if( !mInit ){
			// Stored only on the first enable, so later text changes never replace the original
			// that is restored for Japanese.
			mDefText	=GetComponent<TextMesh>().text;
			mInit		=true;
		}
		
		
		
        if (mTextType != TextData.GAME_TEXT_TYPE.MAX)
        {
            GetComponent<TextMesh>().text = TextData.GetGameText(mTextType);
        }
		//英語の時は変更する
		else if( ENGLISH_CHANGE_FLG ){
			Debug.Log("ENGLISH_CHANGE_FLG");
			if (Define.IsEnglishLanguage())
			{
				Debug.Log("ENGLISH_STR");
				GetComponent<TextMesh>().text = ENGLISH_STR;
			}
			else
			{
				Debug.Log("mDefText = "+mDefText);
				GetComponent<TextMesh>().text = mDefText;
			}
		}
    }
}
