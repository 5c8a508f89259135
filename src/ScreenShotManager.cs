/*
 * Captures the screen into a Texture2D and encodes it as JPG or PNG. It writes the result to one
 * fixed file name under persistentDataPath, overwriting any earlier capture. SetTexturePath reads
 * such a file back into a reused preview texture. ShowScreenShot and ClickCloseButton toggle the
 * preview dialog, and closing also resets timeScale.
 */
using UnityEngine;
using System.IO;

//スクリーンショット
//	画面をテクスチャに読み込んでファイルに書き出し、そのファイルをプレビューに表示する
//
//	想定する階層(その他マネージャーのプレハブ上)
//	このオブジェクト(ScreenShotManager)
//	└ mDialogObj        プレビューのダイアログ。表示中だけアクティブ。後ろを押させないよう BoxCollider で覆う
//	   ├ mPreview       撮った画像を貼る Renderer(material.mainTexture に入れる)
//	   └ 閉じるボタン    tk2dButton : targetObject はこのオブジェクト、messageName は "ClickCloseButton"
public class ScreenShotManager : SingletonCustom<ScreenShotManager>
{
	//ファイル名(拡張子なし。毎回上書きする)
	const string FILE_NAME = "ScreenShot";

	[SerializeField, Label( "プレビューダイアログ" )]
	GameObject mDialogObj = null;
	[SerializeField, Label( "プレビュー" )]
	Renderer mPreview = null;

	//プレビュー用テクスチャ
	Texture2D mPreviewTex = null;

	void Awake()
	{
		mDialogObj.SetActive( false );
	}

	//画面をテクスチャに読み込み、ファイルに書き出してパスを返す
	//	_ext : "JPG" なら JPG、それ以外は PNG
	public string Shot( ref Texture2D _tex, string _ext )
	{
		int width = Screen.width;
		int height = Screen.height;
		//画面サイズと違えば作り直す
		if( _tex == null || _tex.width != width || _tex.height != height )
		{
			_tex = new Texture2D( width, height );
		}
		// Reads the currently active render target into the texture at (0,0). Apply then uploads
		// those pixels.
		_tex.ReadPixels( new Rect( 0, 0, width, height ), 0, 0 );
		_tex.Apply();

		byte[] data;
		string path;
		// This is an exact, case-sensitive match, so "jpg" or "JPEG" produce a PNG.
		if( _ext == "JPG" )
		{
			data = _tex.EncodeToJPG();
			path = Path.Combine( Application.persistentDataPath, FILE_NAME + ".jpg" );
		}
		else
		{
			data = _tex.EncodeToPNG();
			path = Path.Combine( Application.persistentDataPath, FILE_NAME + ".png" );
		}
		// Each call overwrites the previous file that has the same extension.
		File.WriteAllBytes( path, data );
		Debug.Log( "ScreenShot : " + path );
		return path;
	}

	//ファイルを読み込んでプレビューに貼る
	public void SetTexturePath( string _path )
	{
		if( mPreviewTex == null )
		{
			// The 2x2 size is only a placeholder. LoadImage resizes the texture to match the
			// decoded image.
			mPreviewTex = new Texture2D( 2, 2 );
		}
		mPreviewTex.LoadImage( File.ReadAllBytes( _path ) );
		// Renderer.material gives this renderer its own material instance, so the shared material
		// is left unchanged.
		mPreview.material.mainTexture = mPreviewTex;
	}

	//プレビューの表示/非表示
	public void ShowScreenShot( bool _flg )
	{
		mDialogObj.SetActive( _flg );
	}

	//閉じるボタン : 閉じてポーズを解除する
	public void ClickCloseButton()
	{
		ShowScreenShot( false );
		StateBaseClass.SetPauseFlg( StateBaseClass.PAUSE_LEVEL.NONE );
	}
}
