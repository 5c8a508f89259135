/*
 * Boots the game through the inherited Boot helper and checks its calls by the lines the host
 * prints, by saved values and by the state of found objects. The tests cover ad routing and the
 * review prompt, the video-ad gate and ad dialog, save data across a second boot over the same
 * data path, English sprites and digits, the debug tool and the list controllers. Time passes only
 * through PlayerCommands.Wait and EngineHost.Step. EngineHost.Lines is cleared wherever earlier
 * output would spoil a check.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CallTests : GameTest
{
	/// <summary>
	/// Makes one request of each ad kind, so the printed lines show which network served each of
	/// them.
	/// </summary>
	static void ShowAds()
	{
		AdManager.Instance.ShowBanner( AdManager.BANNER_POS.TOP, true );
		AdManager.Instance.ShowInterstitial( 1 );
		AdManager.Instance.ShowTextPopUp();
	}

	/// <summary>
	/// Each review prompt shown prints one line with this start, so the count is the number of
	/// prompts so far.
	/// </summary>
	static int Prompts()
	{
		return EngineHost.Lines.FindAll( l => l.StartsWith( "[Dialog] If you enjoy" ) ).Count;
	}

	// Job 16: ads go to the language's network and stop once removed; share text; the review prompt on the 3rd call rewards once.
	[Fact]
	public void AdsGoToTheLanguagesNetworkUntilRemovedAndTheReviewRewardsOnce()
	{
		Boot( SystemLanguage.Japanese );
		ShowAds();
		Assert.True( Printed( "[i-mobile] banner Top shown (imobile-banner-top)" ) && Printed( "[i-mobile] interstitial shown (imobile-interstitial-1)" ) && Printed( "[i-mobile] text pop-up shown" ) );
		Assert.False( Printed( "[AdMob]" ) );

		// The second boot uses the default language, and the log is cleared so that lines from the
		// Japanese run can't satisfy the checks.
		Boot();
		EngineHost.Lines.Clear();
		ShowAds();
		Assert.True( Printed( "[AdMob] banner Top shown (admob-banner-top)" ) && Printed( "[AdMob] interstitial shown" ) && Printed( "[i-mobile] text pop-up shown" ) );
		Assert.False( Printed( "[i-mobile] banner" ) || Printed( "[i-mobile] interstitial" ) );
		// Removing ads hides both banners, and after that the same three requests print nothing at
		// all.
		AdManager.Instance.NotAvailableAd();
		Assert.True( Printed( "[AdMob] banner Top hidden" ) && Printed( "[AdMob] banner Bottom hidden" ) );
		EngineHost.Lines.Clear();
		ShowAds();
		Assert.Empty( EngineHost.Lines );

		AdManager.Instance.ShowShare( "Title", "Share text" );
		Assert.True( Printed( "[Share] Title: Share text" ) );
		Assert.EndsWith( Environment.NewLine, TextData.GetOtherText( TextData.OTHER_TEXT_TYPE.SHARE_UPLOAD ) );
		// The split on '=' and '&' takes the text between the first '=' and the next separator:
		// "x?id=abc&y" gives "x?id", "abc", "y", so [1] is "abc".
		string id = TextData.GetOtherText( TextData.OTHER_TEXT_TYPE.STORE_URL ).Split( '=', '&' )[1];
		Assert.Contains( "id=" + id + "&", TextData.GetOtherText( TextData.OTHER_TEXT_TYPE.MARKET_URL ) );
		// The first two calls show no prompt, and only the third does.
		AdManager.Instance.ShowReviewDialog();
		AdManager.Instance.ShowReviewDialog();
		Assert.Equal( 0, Prompts() );
		AdManager.Instance.ShowReviewDialog();
		Assert.Equal( 1, Prompts() );
		// Answering yes grants 3000 eraser points, and calls 4 to 10 bring no further prompt.
		DialogManager.Instance.Answer( true );
		Assert.Equal( 3000, GameSaveData.GetEraserPoint() );
		for( int i = 4; i <= 10; i++ ) AdManager.Instance.ShowReviewDialog();
		Assert.Equal( 1, Prompts() );
	}

	// Job 16: the video-ad gate holds for 60 s, the ad dialog grows in and closes after its shrink, shares go to their addresses.
	[Fact]
	public void VideoAdGateAdDialogAndShareAddresses()
	{
		Boot();
		PlayerPrefs.SetInt( Define.MOVIE_AD_FLG, 1 );
		// A save time of now is inside the 60 s hold, so video ads stay off.
		PlayerPrefs.SetString( Define.MOVIE_AD_SAVE_TIME, DateTime.Now.ToBinary().ToString() );
		Assert.False( AdManager.Instance.IsVideoAdsEffectively() );
		// A time 61 s back is past the hold, so the check passes and also resets the flag to 0.
		PlayerPrefs.SetString( Define.MOVIE_AD_SAVE_TIME, DateTime.Now.AddSeconds( -61 ).ToBinary().ToString() );
		Assert.True( AdManager.Instance.IsVideoAdsEffectively() );
		Assert.Equal( 0, PlayerPrefs.GetInt( Define.MOVIE_AD_FLG ) );

		AdManager.Instance.ShowDialog();
		// After 0.6 s the dialog has grown to full scale, checked to 2 decimals.
		PlayerCommands.Wait( 0.6f );
		Assert.Equal( 1f, AdManager.Instance.mDialogObj.transform.localScale.x, 2 );
		Tap( "AdDialogCloseButton" );
		// 0.3 s after the close tap the dialog is still active while it shrinks; after 0.3 s more,
		// it and its backdrop are both inactive.
		PlayerCommands.Wait( 0.3f );
		Assert.True( AdManager.Instance.mDialogObj.activeSelf );
		PlayerCommands.Wait( 0.3f );
		Assert.False( AdManager.Instance.mDialogObj.activeSelf || AdManager.Instance.mDialogBack.activeSelf );

		AdManager.Instance.ShowShareLine( "a b" );
		AdManager.Instance.ShowShareTwitter( "a b" );
		// The escaping turns the space into "+", and the Twitter address adds "+%23" after the
		// text.
		Assert.True( Printed( "[OpenURL] http://line.naver.jp/R/msg/text/?a+b" ) && Printed( "[OpenURL] http://twitter.com/intent/tweet?text=a+b+%23" ) );
	}

	// Job 17: save data and choices (with the point bounds) kept across a restart.
	[Fact]
	public void SaveDataIsKeptAcrossARestart()
	{
		Boot();
		// On fresh data an unplayed stage's score is -1, while points and clear counts are 0.
		Assert.Equal( new int[] { -1, 0, 0, 0 }, new int[] { GameSaveData.LoadScoreData( 2, 5 ), GameSaveData.GetEraserPoint(), GameSaveData.LoadEndlessClearData(), GameSaveData.LoadHardClearData( 2 ) } );
		GameSaveData.SaveScoreData( 120, 2, 5 );
		GameSaveData.SaveScoreDate( "1/2/2020 10:00:00", 2, 5 );
		GameSaveData.SaveEndlessClearData( 4 );
		GameSaveData.SaveHardClearData( 2, 3 );
		GameSaveData.SavePlayNum( 7 );
		// 9999990 + 20 would be 10000010, but points stop at the upper bound 9999999.
		GameSaveData.AddEraserPoint( 9999990 );
		GameSaveData.AddEraserPoint( 20 );
		Assert.Equal( 9999999, GameSaveData.GetEraserPoint() );
		// Taking away more than is held leaves 0, not a negative number.
		GameSaveData.ReduceEraserPoint( 10000005 );
		Assert.Equal( 0, GameSaveData.GetEraserPoint() );
		GameSaveData.AddEraserPoint( 300 );
		GameSaveData.OpenEraser( 3, GameSaveData.ERASER_COLOR_TYPE.COLOR1 );
		GameSaveData.SendReview();
		PuckStatusManager.SetUsePuckNo( 5 );
		PuckStatusManager.SetHardUseEraserNo( 1 );
		PuckStatusManager.SetUseEraserColor( 2 );
		PuckStatusManager.SetMultiUseEraserNo( 2, 4 );

		// Boots again over the same data path, so every value checked below must come back from
		// what was saved there.
		SceneBuilder.Boot( SystemLanguage.English, mDataPath );
		PlayerCommands.Wait( 1f );
		Assert.Equal( new int[] { 120, 4, 3, 7, 300 }, new int[] { GameSaveData.LoadScoreData( 2, 5 ), GameSaveData.LoadEndlessClearData(), GameSaveData.LoadHardClearData( 2 ), GameSaveData.LoadSavePlayNum(), GameSaveData.GetEraserPoint() } );
		Assert.Equal( "1/2/2020 10:00:00", GameSaveData.LoadScoreDate( 2, 5 ) );
		Assert.True( GameSaveData.IsEraserUnlock( 3, GameSaveData.ERASER_COLOR_TYPE.COLOR1 ) && GameSaveData.IsSendReview() );
		// Only colour 1 of eraser 3 was opened, so the one-argument check stays false.
		Assert.False( GameSaveData.IsEraserUnlock( 3 ) );
		Assert.Equal( new int[] { 5, 1, 2, 4 }, new int[] { PuckStatusManager.GetUsePuckNo(), PuckStatusManager.GetHardUseEraserNo(), PuckStatusManager.GetUseEraserColor(), PuckStatusManager.GetMultiUseEraserNo( 2 ) } );
		// The getters without arguments return the very objects for the stored puck and hard-mode
		// eraser numbers.
		Assert.Same( PuckStatusManager.GetPuckStatus( 5 ), PuckStatusManager.GetPuckStatus() );
		Assert.Same( PuckStatusManager.GetHardEraserStatus( 1 ), PuckStatusManager.GetHardEraserStatus() );
	}

	// Job 18: English sprite and table text, a centred coloured number, as the booted game shows them.
	[Fact]
	public void HelperComponentsShowEnglishSpritesTextsAndNumbers()
	{
		Boot();
		Assert.Equal( "title_btn_start_english", PlayerCommands.Find( "StartButton" ).GetComponent<tk2dSprite>().GetTextureName() );
		Tap( "ShopButton" );
		Assert.Equal( "Remove Ads", PlayerCommands.Find( "RemoveAdsText" ).GetComponent<TextMesh>().text );
		Tap( "ShopCloseButton" );
		PlayerCommands.Wait( 1f );
		Tap( "StartButton" );
		PlayerCommands.Wait( 1.5f );
		Tap( "StageButton1" );
		PlayerCommands.Wait( 1f );
		Assert.Equal( "main_start_english", PlayerCommands.Find( "StartText" ).GetComponent<tk2dSprite>().GetTextureName() );
		tk2dSprite[] digits = PlayerCommands.Find( "TimeLimit" ).GetComponentsInChildren<tk2dSprite>();
		// "30" is drawn as two digit sprites placed at -20 and 20, symmetric about the TimeLimit
		// object's centre.
		Assert.Equal( "30", digits[0].GetTextureName() + digits[1].GetTextureName() );
		Assert.Equal( new float[] { -20f, 20f }, new float[] { digits[0].transform.position.x, digits[1].transform.position.x } );
		// The digit's green channel is 38/255, compared to 3 decimals.
		Assert.Equal( 38f / 255f, digits[1].color.g, 3 );
		NumberSpriteManager time = PlayerCommands.Find( "TimeLimit" ).GetComponent<NumberSpriteManager>();
		time.SetNumber( "5", 1f );
		// After a one-digit number the centre reported by GetCenterPos lines up with the object's
		// own x.
		Assert.Equal( time.transform.position.x, time.GetCenterPos().x );
	}

	// Job 18: the debug tool, when on, shows the frame rate and the eraser points.
	[Fact]
	public void DebugToolShowsFramesAndPointsWhenOn()
	{
		Boot();
		// The search includes inactive objects; the tool, its FPS text and its debug text are then
		// switched on one by one.
		DebugTool tool = SceneBuilder.Root.GetComponentInChildren<DebugTool>( true );
		tool.mDebugTool = true;
		tool.gameObject.SetActive( true );
		tool.mFPS.gameObject.SetActive( true );
		tool.mDebugText.gameObject.SetActive( true );
		GameSaveData.AddEraserPoint( 42 );
		PlayerCommands.Wait( 1f );
		// With the host's frame steps the rate reads 60, and the debug text shows the 42 points
		// just added.
		Assert.StartsWith( "FPS : 60", tool.mFPS.text );
		Assert.Equal( "42", tool.mDebugText.text );
	}

	/// <summary>
	/// Builds a ScrollRect whose content is "List", with one 100x50 template item carrying Item and
	/// Text, and an InfiniteScroll set to make 5 items. It then adds the controller T and steps one
	/// frame before returning the content.
	/// </summary>
	static Transform List<T>() where T : Component
	{
		ScrollRect view = new GameObject( "View" ).AddComponent<ScrollRect>();
		GameObject list = new GameObject( "List" );
		RectTransform content = list.AddComponent<RectTransform>();
		// Passing false keeps the local values, so the child sits at its parent's origin.
		content.SetParent( view.transform, false );
		RectTransform item = new GameObject( "Item" ).AddComponent<RectTransform>();
		item.SetParent( content, false );
		item.sizeDelta = new Vector2( 100f, 50f );
		item.gameObject.AddComponent<Item>().mText = item.gameObject.AddComponent<Text>();
		InfiniteScroll scroll = list.AddComponent<InfiniteScroll>();
		scroll.itemBase = item;
		scroll.instantiateItemCount = 5;
		list.AddComponent<T>();
		EngineHost.Step();
		return content;
	}

	/// <summary>
	/// Joins the Text of each active child in child order, each followed by a comma, giving for
	/// example "0,1,2,".
	/// </summary>
	static string Shown( Transform _list )
	{
		string s = "";
		foreach( Transform t in _list )
		{
			if( t.gameObject.activeSelf ) s += t.GetComponent<Text>().text + ",";
		}
		return s;
	}

	// Job 19: the list controllers drive the InfiniteScroll items (numbers, limit, scroll movement).
	[Fact]
	public void ListControllersDriveTheItemsNumbers()
	{
		Boot();
		Transform infinite = List<ItemControllerInfinite>();
		Assert.Equal( "0,1,2,3,4,", Shown( infinite ) );
		Transform limited = List<ItemControllerLimited>();
		// The limited list is 30 items long: 30 x 50 = 1500 in height.
		Assert.Equal( 1500f, ( (RectTransform)limited ).sizeDelta.y );
		( (RectTransform)limited ).anchoredPosition = new Vector2( 0f, 50f * 27 );
		// Scrolling down by 50 x 27 = 1350 puts item 27 at the top, and only items 27 to 29 are
		// left to show.
		EngineHost.Step();
		Assert.Equal( "27,28,29,", Shown( limited ) );
		Transform loop = List<ItemControllerLoop>();
		// The loop controller lets the list move without limits.
		Assert.Equal( ScrollRect.MovementType.Unrestricted, loop.GetComponentInParent<ScrollRect>().movementType );
		Assert.Equal( "0,1,2,3,4,", Shown( loop ) );
		( (RectTransform)loop ).anchoredPosition = new Vector2( 0f, 50f * 2 );
		// After scrolling by two items, a child is named "5", while the shown texts still read 0
		// to 4 in child order.
		EngineHost.Step();
		Assert.Contains( "5", loop.Cast<Transform>().Select( t => t.name ) );
		Assert.Equal( "0,1,2,3,4,", Shown( loop ) );
	}
}
