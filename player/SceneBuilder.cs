// The engine's part of the game's content: builds in code the objects that the engine's scenes and
// prefabs would hold (blank art, sprite sizes in pixels), registers the prefabs that Resources.Load
// gets by name, and wakes the root scene. Reused by the tests to boot the game as the player does.
//
// Depth: the camera looks along +z from z = -10, so a smaller z is nearer and its collider wins a
// tap. Scene content sits at z 0 and behind it (clouds, attractions), scene buttons at -3, round
// dialogs at -5 and -6, the shop's blocker, dialog and buttons at -4..-6, the screenshot preview at
// -7, the message dialog at -8..-9 and the loading fade at -9.5.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using SolriLio;
using UnityEngine;
using UnityEngine.UI;

public static class SceneBuilder
{
	/// <summary>The remove-ads product the store lists (SatIABManager and ShopNonAdDialog look for "nonad").</summary>
	public const string PRODUCT_ID = "item_nonad";
	/// <summary>The project's wall layer; balloons that fly in (Define.LAYER_BALLOON_STEALTH) pass through walls and balloons.</summary>
	public const int LAYER_WALL = 9;

	const float SCREEN_W = 640f;
	const float SCREEN_H = 1136f;

	/// <summary>The live root: camera, SceneManager (the scenes go under it), the managers.</summary>
	public static GameObject Root { get; private set; }

	static tk2dSpriteCollectionData mSprites;
	static tk2dSpriteCollectionData mNumberFont;
	static tk2dSpriteController[] mClouds;
	static tk2dSpriteController mDigit;

	//==================================================================== boot

	/// <summary>Resets the engine and the outside stand-ins, builds everything and wakes the root:
	/// the first frame's SceneManager.Start then loads the title through LoadingManager.</summary>
	public static void Boot( SystemLanguage _lang, string _dataPath )
	{
		// the device's locale: the game's saved dates (DateTime.ToString) are read back as "M/d/yyyy time"
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		// DefaultThreadCurrentCulture reaches only threads started afterwards, so the running
		// thread's culture is set as well; without this line the dates saved on this thread would
		// follow the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

		// Language and DataPath are assigned after Reset, so the reset cannot undo them, and both
		// are in place before anything below is built.
		EngineHost.Reset();
		EngineHost.Language = _lang;
		EngineHost.DataPath = _dataPath;

		GoogleIAB.Reset();
		// The price string depends only on the language: Japanese gets the yen price, every other
		// language the dollar one. The id must match the one SatIABManager lists in BuildRoot.
		GoogleIAB.RegisterProduct( PRODUCT_ID, "Remove Ads", _lang == SystemLanguage.Japanese ? "¥120" : "$0.99" );
		// DialogManager and GameCenterManagerCustom are reset here too, before any object that
		// could use them exists.
		DialogManager.Reset();
		GameCenterManagerCustom.Reset();

		// the project's layer collision matrix
		Physics.IgnoreLayerCollision( Define.LAYER_BALLOON_STEALTH, LAYER_WALL );
		// Stealth balloons also pass through ordinary balloons and each other; no pair of the
		// ordinary layers is ignored, so ordinary balloons still meet walls and each other.
		Physics.IgnoreLayerCollision( Define.LAYER_BALLOON_STEALTH, Define.LAYER_BALLOON );
		Physics.IgnoreLayerCollision( Define.LAYER_BALLOON_STEALTH, Define.LAYER_BALLOON_STEALTH );

		// Every prefab and scene is built while EngineHost.Loading is true, and it is set back to
		// false before the root is activated. The four scenes are registered under the same names
		// their root objects carry, so a lookup by name returns that built object.
		EngineHost.Loading = true;
		BuildCollections();
		BuildSharedPrefabs();
		EngineHost.RegisterResource( "Scene_Title", BuildTitle() );
		EngineHost.RegisterResource( "Scene_StaSele", BuildStageSelect() );
		EngineHost.RegisterResource( "Scene_Main", BuildMain() );
		EngineHost.RegisterResource( "Scene_Ranking", BuildRanking() );
		// BuildOtherManager runs before BuildRoot because its anchor is handed to the root's
		// SceneManager as a prefab.
		GameObject root = BuildRoot( BuildOtherManager() );
		EngineHost.Loading = false;

		// Root is assigned before Activate, so any code run during activation that reads
		// SceneBuilder.Root already sees the new root.
		Root = root;
		EngineHost.Activate( root );
	}

	//==================================================================== sprite collections

	static void BuildCollections()
	{
		// Each Boot makes a fresh collection object and overwrites mSprites, so everything built
		// afterwards draws from the new collection.
		mSprites = new GameObject( "GameSprites" ).AddComponent<tk2dSpriteCollectionData>();
		// common
		AddSprite( "common_fade", SCREEN_W, SCREEN_H, false );
		// The dialog back covers the whole screen like the fade but gets a box collider, so while
		// it is shown a tap hits it rather than objects farther back.
		AddSprite( "common_dialog_back", SCREEN_W, SCREEN_H, true );
		AddSprite( "common_window", 500, 320, true );
		AddSprite( "common_btn", 200, 80, true );
		AddSprite( "btn_close", 80, 80, true );
		AddSprite( "btn_back", 140, 90, true );
		AddSprite( "btn_sound_on", 110, 110, true );
		AddSprite( "btn_sound_off", 110, 110, true );
		AddSprite( "cloud_0", 200, 100, false );
		AddSprite( "cloud_1", 140, 70, false );
		AddSprite( "ad_dialog", 500, 500, false );
		// title and shop
		AddSprite( "title_btn_start", 320, 120, true );
		// Both the base name and the name with Define.TEXTURE_ENGLISH_NAME appended are
		// registered, for the start button and the round's start text, which set
		// ENGLISH_CHANGE_FLG.
		AddSprite( "title_btn_start" + Define.TEXTURE_ENGLISH_NAME, 320, 120, true );
		AddSprite( "title_btn_shop", 110, 110, true );
		AddSprite( "title_btn_other_apps", 110, 110, true );
		AddSprite( "title_btn_game_services", 110, 110, true );
		AddSprite( "title_gun", 140, 100, true );
		AddSprite( "shop_window", 520, 720, false );
		AddSprite( "shop_btn_buy", 360, 100, true );
		AddSprite( "shop_btn_restore", 360, 90, true );
		AddSprite( "shop_btn_terms", 300, 70, true );
		AddSprite( "terms_window", 580, 960, false );
		// stage select ("_b" is the pressed look; the base names must not contain "_b")
		for( int i = 1; i <= Define.STAGE_NUM; i++ )
		{
			// For i = 1 this registers "stasele_stage_1" and "stasele_stage_1_b". BuildStageSelect
			// names the same sprites as "stasele_stage_" + (i + 1) for i from 0.
			AddSprite( "stasele_stage_" + i, 400, 240, true );
			AddSprite( "stasele_stage_" + i + "_b", 400, 240, true );
		}
		AddSprite( "stasele_ranking", 110, 110, true );
		AddSprite( "stasele_ranking_b", 110, 110, true );
		AddSprite( "stasele_slider", 24, 100, true );
		// round
		for( int i = 0; i < (int)Main_StageManager.BALLOON_TYPE.MAX; i++ ) AddSprite( "main_balloon_" + i, 70, 90, true );
		AddSprite( "main_rupture", 90, 90, true );
		AddSprite( "main_start", 400, 150, false );
		AddSprite( "main_start" + Define.TEXTURE_ENGLISH_NAME, 400, 150, false );
		AddSprite( "main_btn_pause", 90, 90, true );
		AddSprite( "main_btn_screenshot", 90, 90, true );
		AddSprite( "main_coaster_train", 50, 30, false );
		AddSprite( "main_coaster_rail", 16, 16, false );
		AddSprite( "main_merry_go_round", 260, 200, false );
		AddSprite( "main_merry_go_round_horse", 40, 50, false );
		AddSprite( "main_ferris_wheel", 300, 300, false );
		AddSprite( "main_ferris_wheel_gondola", 40, 40, false );
		// result and pause
		AddSprite( "result_window", 560, 760, false );
		AddSprite( "result_total", 160, 50, false );
		AddSprite( "result_best", 160, 50, false );
		AddSprite( "result_blue_end", 440, 200, false );
		AddSprite( "result_btn_retry", 120, 100, true );
		AddSprite( "result_btn_stage_select", 120, 100, true );
		AddSprite( "result_btn_ranking", 120, 100, true );
		AddSprite( "result_btn_share", 120, 100, true );
		AddSprite( "pause_window", 480, 640, false );
		AddSprite( "pause_btn_return", 300, 100, true );
		AddSprite( "pause_btn_retry", 300, 100, true );
		AddSprite( "pause_btn_stage_select", 300, 100, true );

		// the digits NumberSpriteManager shows ("0".."9")
		mNumberFont = new GameObject( "NumberFont" ).AddComponent<tk2dSpriteCollectionData>();
		// The sprite names are the digits themselves, held in their own collection. The player's
		// screen command reads a number by appending the texture names of its active digit
		// sprites.
		for( int i = 0; i <= 9; i++ ) mNumberFont.AddSprite( i.ToString(), 40, 60 );
	}

	/// <summary>
	/// Every sprite added through this wrapper lands in mSprites, never in the number font.
	/// </summary>
	static void AddSprite( string _name, float _width, float _height, bool _boxCollider )
	{
		mSprites.AddSprite( _name, _width, _height, _boxCollider );
	}

	//==================================================================== prefabs shared by the scenes

	static void BuildSharedPrefabs()
	{
		// Both cloud objects are made without a parent at the origin, so they stay root-level
		// objects that serve as the cloud prefabs for every scene.
		mClouds = new tk2dSpriteController[2];
		for( int i = 0; i < mClouds.Length; i++ )
		{
			mClouds[i] = SpriteObj( "Cloud" + i, null, "cloud_" + i, 0, 0 );
		}

		// The digit prefab shows "0" from mNumberFont. The collection is passed explicitly because
		// SpriteObj otherwise falls back to mSprites.
		mDigit = SpriteObj( "Digit", null, "0", 0, 0, 0, mNumberFont );
	}

	//==================================================================== root

	static GameObject BuildRoot( GameObject _otherManagerPref )
	{
		// The root sits at the origin, so its direct children's local positions equal their world
		// positions.
		GameObject root = Obj( "GameRoot", null, 0, 0 );

		// At z -10 the camera is in front of every z used in this file; the nearest of those is
		// the fade at -9.5.
		GameObject cam = Obj( "Main Camera", root.transform, 0, 0, -10 );
		// The MainCamera tag is what Camera.main finds, and the player's ToScreen relies on
		// Camera.main to turn world positions into screen pixels.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographic = true;

		// fade over the whole screen
		GameObject loading = Obj( "LoadingManager", root.transform, 0, 0 );
		// At -9.5 the fade is the nearest object built here, so when shown it covers every scene,
		// dialog and button. It gets no collider, since SpriteObj's _collider defaults to false.
		tk2dSpriteController fade = SpriteObj( "Fade", loading.transform, "common_fade", 0, 0, -9.5f );
		fade.SpriteColor = Color.black;
		LoadingManager loadingManager = loading.AddComponent<LoadingManager>();
		// LoadingManager's private mFadeSprite receives the fade's tk2dSprite, not its controller.
		Set( loadingManager, "mFadeSprite", fade.Sprite );

		GameObject scene = Obj( "SceneManager", root.transform, 0, 0 );
		SceneManager sceneManager = scene.AddComponent<SceneManager>();
		// The loading manager goes into a public field, while the other-manager anchor goes
		// through Set into a private one. Scenes placed under this object are printed as "scene
		// NAME" by the player's screen command.
		sceneManager.mLoadingManager = loadingManager;
		Set( sceneManager, "mOtherManagerAnchorPref", _otherManagerPref );

		GameObject audio = Obj( "AudioManager", root.transform, 0, 0 );
		AudioManager audioManager = audio.AddComponent<AudioManager>();
		// The arrays are sized to each enum's MAX_NUM so every index is valid. Slots not assigned
		// below stay null: only the title and main music and three sound effects are filled.
		AudioClip[] bgm = new AudioClip[(int)AudioManager.BGM_INDEX.MAX_NUM];
		bgm[(int)AudioManager.BGM_INDEX.TITLE] = new AudioClip( "bgm_title", 60f );
		bgm[(int)AudioManager.BGM_INDEX.MAIN] = new AudioClip( "bgm_main", 60f );
		AudioClip[] se = new AudioClip[(int)AudioManager.SE_INDEX.MAX_NUM];
		se[(int)AudioManager.SE_INDEX.BUTTON_OK] = new AudioClip( "se_button_ok", 0.3f );
		se[(int)AudioManager.SE_INDEX.TOUCH] = new AudioClip( "se_touch", 0.2f );
		se[(int)AudioManager.SE_INDEX.HIT] = new AudioClip( "se_hit", 0.4f );
		Set( audioManager, "mBgmResources", bgm );
		Set( audioManager, "mSeResources", se );

		BuildAdManager( root.transform );
		BuildDialogManager( root.transform );

		// One non-consumable product is listed, with the PRODUCT_ID that Boot registered with
		// GoogleIAB.
		GameObject iab = Obj( "SatIABManager", root.transform, 0, 0 );
		SatIABManager iabManager = iab.AddComponent<SatIABManager>();
		SatIABManager.ProductIdList product = new SatIABManager.ProductIdList();
		product.id = PRODUCT_ID;
		product.type = SatIABManager.ManageType.Non_Consume;
		iabManager.list_product_id = new List<SatIABManager.ProductIdList> { product };
		iabManager.key_public_android = "";
		iab.AddComponent<SatGoogleIABEventListener>();

		// The debug tool sits at (-200, 500) and z -9. Its two text meshes are children 30 units
		// apart vertically.
		GameObject debug = Obj( "DebugTool", root.transform, -200, 500, -9 );
		DebugTool debugTool = debug.AddComponent<DebugTool>();
		debugTool.mDebugTool = false;
		debugTool.mFPS = Obj( "FPS", debug.transform, 0, 0 ).AddComponent<tk2dTextMesh>();
		debugTool.mDebugText = Obj( "DebugText", debug.transform, 0, -30 ).AddComponent<tk2dTextMesh>();

		return root;
	}

	/// <summary>
	/// Fills AdManager's public ids with fixed strings and sets both percentages to 100. It then
	/// builds the game's own ad dialog and its back, both hidden, and hands them to the manager.
	/// </summary>
	static void BuildAdManager( Transform _parent )
	{
		GameObject ad = Obj( "AdManager", _parent, 0, 0 );
		AdManager adManager = ad.AddComponent<AdManager>();
		adManager.I_MOBILE_PUBLISHER_ID = "imobile-publisher";
		adManager.I_MOBILE_MEDIA_ID = "imobile-media";
		adManager.I_MOBILE_SPOT_IN_ID_0 = "imobile-interstitial-0";
		adManager.I_MOBILE_SPOT_IN_ID_1 = "imobile-interstitial-1";
		adManager.I_MOBILE_SPOT_BANNER_TOP_ID = "imobile-banner-top";
		adManager.I_MOBILE_SPOT_BANNER_BOTTOM_ID = "imobile-banner-bottom";
		adManager.I_MOBILE_TEXTPOPUP_ID = "imobile-text-popup";
		adManager.I_MOBILE_PERCENTAGE = 100;
		adManager.ADMOB_AD_TOP_ID = "admob-banner-top";
		adManager.ADMOB_AD_BOTTOM_ID = "admob-banner-bottom";
		adManager.ADMOB_AD_INTERSTITIAL_ID = "admob-interstitial";
		adManager.ADMOB_AD_RECTANGLE_ID = "admob-rectangle";
		adManager.ADMOB_AD_INTERSTITIAL_TITLE_PERCENT = 100;
		adManager.ADMOB_AD_INTERSTITIAL_RESULT_PERCENT = 100;
		adManager.UNITY_ADS_ID = "unityads";
		adManager.BEAD_ID = "bead";

		// the game's own ad dialog (ShowDialog grows it from nothing, ClickDialog shrinks it away)
		tk2dSpriteController back = SpriteObj( "AdDialogBack", ad.transform, "common_dialog_back", 0, 0, -8.5f, null, true );
		back.ColorA = 0.5f;
		back.gameObject.SetActive( false );
		GameObject dialog = SpriteObj( "AdDialog", ad.transform, "ad_dialog", 0, 0, -8.6f ).gameObject;
		// With scale 0 the dialog and its children have no size. The close button's local (210,
		// 210) therefore maps to world (210, 210) only once the scale reaches 1.
		dialog.transform.localScale = new Vector3( 0f, 0f, 1f );
		// The close button sits at z -0.1 under the dialog at -8.6, so world -8.7, nearer than the
		// back at -8.5. It sends ClickDialog to the AdManager's object.
		Button( "AdDialogCloseButton", dialog.transform, "btn_close", 210, 210, -0.1f, ad, "ClickDialog" );
		dialog.SetActive( false );
		adManager.mDialogObj = dialog;
		adManager.mDialogBack = back.gameObject;
	}

	/// <summary>
	/// Builds the shared message dialog under a manager at z -8. The resulting world depths are:
	/// back -8, window -8.3, message -8.5, buttons -9 and button labels -9.1.
	/// </summary>
	static void BuildDialogManager( Transform _parent )
	{
		GameObject manager = Obj( "Tk2dDialogManager", _parent, 0, 0, -8 );
		GameObject dialog = Obj( "Dialog", manager.transform, 0, 0 );
		tk2dSpriteController back = SpriteObj( "DialogBack", dialog.transform, "common_dialog_back", 0, 0, 0, null, true );
		back.ColorA = 0.5f;

		GameObject window = Obj( "Window", dialog.transform, 0, 0, -0.3f );
		// The window gets its own collider. Its sliced sprite's 500x320 dimensions match the size
		// registered for common_window.
		window.AddComponent<BoxCollider>();
		tk2dSlicedSprite sliced = window.AddComponent<tk2dSlicedSprite>();
		sliced.SetSprite( mSprites, "common_window" );
		sliced.dimensions = new Vector2( 500, 320 );
		tk2dSlicedController windowController = window.AddComponent<tk2dSlicedController>();

		TextMesh message = Text( "Message", dialog.transform, "", 0, 50, -0.5f, 1f );

		GameObject buttons = Obj( "Buttons", dialog.transform, 0, -90, -1 );
		Tk2dDialogButton[] dialogButtons = new Tk2dDialogButton[2];
		for( int i = 0; i < dialogButtons.Length; i++ )
		{
			// The buttons are named BUTTON_BASE_NAME followed by 0 or 1. Their tk2dButton gets no
			// target object, while the controller's SendTarget points at the button's own object,
			// which also carries the Tk2dDialogButton.
			tk2dButtonController button = Button( Tk2dDialogManager.BUTTON_BASE_NAME + i, buttons.transform, "common_btn", 0, 0, 0, null, "ClickButton" );
			button.SendTarget = button.gameObject;
			Tk2dDialogButton dialogButton = button.gameObject.AddComponent<Tk2dDialogButton>();
			dialogButton.mText = Text( "Label", button.transform, "OK", 0, 0, -0.1f, 1f );
			dialogButton.mTexture = button;
			dialogButtons[i] = dialogButton;
		}

		// The manager component is added only after every part exists so Set can hand it each one.
		// A misspelt field name throws here, during Boot.
		Tk2dDialogManager dialogManager = manager.AddComponent<Tk2dDialogManager>();
		Set( dialogManager, "mDialogObj", dialog );
		Set( dialogManager, "mWindow", windowController );
		Set( dialogManager, "mText", message );
		Set( dialogManager, "mButtonRoot", buttons.transform );
		Set( dialogManager, "mButtons", dialogButtons );
	}

	//==================================================================== other-manager prefab

	static GameObject BuildOtherManager()
	{
		// The anchor has no parent and is not activated here; it is only handed to SceneManager as
		// mOtherManagerAnchorPref.
		GameObject anchor = Obj( "OtherManagerAnchor", null, 0, 0 );
		Obj( "TouchManager", anchor.transform, 0, 0 ).AddComponent<TouchManager>();

		// At z -7 the screenshot dialog is in front of scene content and the round dialogs, but
		// behind the message dialog (-8..-9) and the fade.
		GameObject shot = Obj( "ScreenShotManager", anchor.transform, 0, 0, -7 );
		GameObject dialog = Obj( "ScreenShotDialog", shot.transform, 0, 0 );
		tk2dSpriteController back = SpriteObj( "ScreenShotBack", dialog.transform, "common_dialog_back", 0, 0, 0, null, true );
		back.ColorA = 0.5f;
		GameObject preview = Obj( "Preview", dialog.transform, 0, 40, -0.2f );
		// The preview is a MeshRenderer scaled to 0.75. The screen command lists it as "picture
		// WxH" only once its material has a main texture.
		preview.transform.localScale = new Vector3( 0.75f, 0.75f, 1f );
		MeshRenderer previewRenderer = preview.AddComponent<MeshRenderer>();
		// The parents sit at the origin, so the close button is at world (0, -420) and z -7.5. It
		// sends ClickCloseButton to the ScreenShotManager's object.
		Button( "ScreenShotCloseButton", dialog.transform, "btn_close", 0, -420, -0.5f, shot, "ClickCloseButton" );

		ScreenShotManager shotManager = shot.AddComponent<ScreenShotManager>();
		Set( shotManager, "mDialogObj", dialog );
		Set( shotManager, "mPreview", previewRenderer );
		return anchor;
	}

	//==================================================================== title

	static GameObject BuildTitle()
	{
		// The title scene holds three background balloons, a start button, a row of four round
		// buttons at y -260 spaced 150 apart (x -225, -75, 75, 225), a gun button and the hidden
		// shop. Every button here is at z -3 and sends its message to the scene object.
		GameObject scene = Obj( "Scene_Title", null, 0, 0 );
		Transform t = scene.transform;

		// The balloons sit at y 330, 240 and 360 and at z 1, behind the buttons.
		Transform[] balloons = Balloons( "TitleBalloon", t, new float[] { -200, 0, 200 }, new float[] { 330, 240, 360 } );

		tk2dButtonController start = Button( "StartButton", t, "title_btn_start", 0, -60, -3, scene, "ClickStartButton" );
		// This flag pairs with the "title_btn_start" + TEXTURE_ENGLISH_NAME sprite registered
		// beside the base one.
		start.ENGLISH_CHANGE_FLG = true;
		tk2dButtonController sound = Button( "SoundButton", t, "btn_sound_on", -225, -260, -3, scene, "ClickSoundButton" );
		Button( "ShopButton", t, "title_btn_shop", -75, -260, -3, scene, "ClickShareButton" );
		Button( "OtherAppsButton", t, "title_btn_other_apps", 75, -260, -3, scene, "ClickAppButton" );
		Button( "GameServicesButton", t, "title_btn_game_services", 225, -260, -3, scene, "ClickGooglePlusButton" );
		Button( "GunButton", t, "title_gun", -210, 90, -3, scene, "ClickGunButton" );

		ShopManager shop = BuildShop( t );

		Scene_Title title = scene.AddComponent<Scene_Title>();
		title.mSoundButton = new tk2dButtonController[] { sound };
		// mButtonAnchor gets an empty array rather than null.
		Set( title, "mButtonAnchor", new GameObject[0] );
		Set( title, "mBalloonObj", balloons );
		// Title clouds start at y 540 and leave at y 100.
		SetClouds( title, t, 540, 100 );
		Set( title, "mShopManager", shop );
		return scene;
	}

	/// <summary>The three background balloons that bob up and down (red, yellow, green).</summary>
	static Transform[] Balloons( string _prefix, Transform _parent, float[] _x, float[] _y )
	{
		// The count follows _x, so _y needs at least as many entries. Balloon i shows
		// main_balloon_i at z 1, behind content at z 0.
		Transform[] balloons = new Transform[_x.Length];
		for( int i = 0; i < balloons.Length; i++ )
		{
			balloons[i] = SpriteObj( _prefix + i, _parent, "main_balloon_" + i, _x[i], _y[i], 1 ).transform;
		}
		return balloons;
	}

	/// <summary>Cloud anchors (0: top left where clouds start, 1: bottom right where they leave) and the cloud settings.</summary>
	static void SetClouds( MonoBehaviour _owner, Transform _parent, float _top, float _bottom )
	{
		Transform[] anchors = new Transform[2];
		// The start anchor is at (-420, _top) and the end anchor at (420, _bottom), both at z 4.
		// The 420 is 100 more than half of SCREEN_W (320) on each side.
		anchors[0] = Obj( "CloudAnchorStart", _parent, -420, _top, 4 ).transform;
		anchors[1] = Obj( "CloudAnchorEnd", _parent, 420, _bottom, 4 ).transform;
		Set( _owner, "mCloudCreateAnchor", anchors );
		// Every caller receives the same shared mClouds array, so the title, stage select and
		// round clone the same two cloud objects.
		Set( _owner, "mCloud", mClouds );
		// The three Vector2 pairs and START_CLOUD_NUM of 5 are identical for every scene that
		// calls SetClouds.
		Set( _owner, "CLOUD_INTERVAL", new Vector2( 3f, 6f ) );
		Set( _owner, "CLOUD_MOVE_SPEED", new Vector2( 15f, 40f ) );
		Set( _owner, "CLOUD_EXPAND", new Vector2( 0.6f, 1.2f ) );
		Set( _owner, "START_CLOUD_NUM", 5 );
	}

	static ShopManager BuildShop( Transform _parent )
	{
		// The shop root is at scene depth. The resulting world depths are: background -4, both
		// dialogs -5, their buttons -6 and the labels on those buttons -6.1.
		GameObject shop = Obj( "Shop", _parent, 0, 0 );

		// The background has a collider and half alpha, and starts hidden.
		tk2dSpriteController background = SpriteObj( "ShopBackground", shop.transform, "common_dialog_back", 0, 0, -4, null, true );
		background.ColorA = 0.5f;
		background.gameObject.SetActive( false );

		// remove-ads dialog
		GameObject dialog = SpriteObj( "ShopNonAdDialog", shop.transform, "shop_window", 0, 0, -5 ).gameObject;
		Transform d = dialog.transform;
		// Three text rows sit at y 270, 170 and 90 with character sizes 12, 12 and 7. Only the
		// last two are handed to ShopNonAdDialog as its explanatory texts.
		ShopText( "RemoveAdsText", d, TextData.GAME_TEXT_TYPE.REMOVE_ADS, 270, 12f );
		TextMesh explanatory0 = ShopText( "DisableAdsText", d, TextData.GAME_TEXT_TYPE.DISABLE_ADS, 170, 12f );
		TextMesh explanatory1 = ShopText( "AnnotationText", d, TextData.GAME_TEXT_TYPE.REMOVE_ADS_ANNOTATION, 90, 7f );
		tk2dButtonController buy = Button( "BuyButton", d, "shop_btn_buy", 0, -30, -1, dialog, "ClickNonAd" );
		// The price, restore and terms labels start empty and are children of their buttons, so
		// they move with them. ShopNonAdDialog receives all three.
		TextMesh price = Text( "PriceText", buy.transform, "", 0, 0, -0.1f, 8f );
		tk2dButtonController restore = Button( "RestoreButton", d, "shop_btn_restore", 0, -150, -1, dialog, "ClickRestore" );
		TextMesh restoreText = Text( "RestoreText", restore.transform, "", 0, 0, -0.1f, 8f );
		tk2dButtonController terms = Button( "TermsOfUseButton", d, "shop_btn_terms", 0, -260, -1, dialog, "ClickTermsOfUse" );
		TextMesh termsText = Text( "TermsOfUseText", terms.transform, "", 0, 0, -0.1f, 7f );
		// The close button sits at (220, 320) on the 520x720 window, at world z -6.
		Button( "ShopCloseButton", d, "btn_close", 220, 320, -1, dialog, "ClickClose" );

		// terms of use
		GameObject termsDialog = SpriteObj( "TermsOfUseDialog", shop.transform, "terms_window", 0, 0, -5 ).gameObject;
		GameObject termsBody = Obj( "TermsText", termsDialog.transform, 0, 40, -0.1f );
		// This is a UI Text rather than a TextMesh, at font size 22. The screen command lists
		// either kind as text.
		Text body = termsBody.AddComponent<Text>();
		body.fontSize = 22;
		Button( "TermsCloseButton", termsDialog.transform, "btn_close", 0, -420, -1, termsDialog, "ClickClose" );
		TermsOfUseDialog termsOfUse = termsDialog.AddComponent<TermsOfUseDialog>();
		Set( termsOfUse, "mTermsOfUseText", body );
		termsDialog.SetActive( false );

		ShopNonAdDialog nonAd = dialog.AddComponent<ShopNonAdDialog>();
		Set( nonAd, "mPriceText", price );
		Set( nonAd, "mRestoreText", restoreText );
		Set( nonAd, "mTermsOfUseText", termsText );
		Set( nonAd, "mDebug", new GameObject[0] );
		Set( nonAd, "mExplanatoryText", new TextMesh[] { explanatory0, explanatory1 } );
		Set( nonAd, "mTermsOfUseDialog", termsOfUse );
		// The remove-ads dialog is deactivated only after its component has been added and all its
		// fields set.
		dialog.SetActive( false );

		ShopManager manager = shop.AddComponent<ShopManager>();
		Set( manager, "mNonAdDialog", nonAd );
		Set( manager, "mBackGround", background );
		return manager;
	}

	/// <summary>A fixed shop text: TextMeshController fills it from the game's text table.</summary>
	static TextMesh ShopText( string _name, Transform _parent, TextData.GAME_TEXT_TYPE _type, float _y, float _size )
	{
		// The text starts empty at the given character size until its TextMeshController fills it.
		TextMesh text = Text( _name, _parent, "", 0, _y, -0.1f, _size );
		TextMeshController controller = text.gameObject.AddComponent<TextMeshController>();
		Set( controller, "mTextType", _type );
		return text;
	}

	//==================================================================== stage select

	static GameObject BuildStageSelect()
	{
		// The stage select scene holds background balloons, a scrolling list with one row per
		// stage, a slider at the right edge and clouds. Its ScrollManager moves the list, and
		// Scene_StaSele gets both button arrays.
		GameObject scene = Obj( "Scene_StaSele", null, 0, 0 );
		Transform t = scene.transform;

		Transform[] balloons = Balloons( "StaSeleBalloon", t, new float[] { -220, 0, 220 }, new float[] { 470, 500, 460 } );

		// the list: a row per stage (stage button, ranking button); it scrolls up to the end anchor
		GameObject scroll = Obj( "StageScroll", t, 0, 0, -3 );
		GameObject list = Obj( "StageList", scroll.transform, 0, 0 );
		GameObject end = Obj( "ScrollEndAnchor", scroll.transform, 0, 300 );
		StaSele_StageButton[] stages = new StaSele_StageButton[Define.STAGE_NUM];
		StaSele_StageButton[] rankings = new StaSele_StageButton[Define.STAGE_NUM];
		for( int i = 0; i < Define.STAGE_NUM; i++ )
		{
			// For i = 0, 1 and 2 the rows sit at y 300, 0 and -300. The stage button is at x -70
			// and the ranking button at x 200.
			float y = 300 - i * 300;
			tk2dButtonController stage = Button( "StageButton" + ( i + 1 ), list.transform, "stasele_stage_" + ( i + 1 ), -70, y, 0, null, "ClickStageButton" );
			// Stage buttons get no target object. Their SendTarget is their own object, which
			// carries the StaSele_StageButton added next.
			stage.SendTarget = stage.gameObject;
			stages[i] = stage.gameObject.AddComponent<StaSele_StageButton>();
			// the ranking button rests on its "_b" sprite (Scene_StaSele shows the base sprite while it is held)
			tk2dButtonController ranking = Button( "RankingButton" + ( i + 1 ), list.transform, "stasele_ranking_b", 200, y, 0, null, "ClickRankingButton" );
			ranking.SendTarget = ranking.gameObject;
			rankings[i] = ranking.gameObject.AddComponent<StaSele_StageButton>();
		}

		// slider at the right edge: the knob travels twice the length anchor's y, downwards
		GameObject slider = Obj( "ScrollSlider", scroll.transform, 290, 0, -0.5f );
		// The knob and the length anchor both start at y 280. By the comment above, the knob
		// travels 2 × 280 = 560 units, from y 280 down to -280.
		tk2dSpriteController knob = SpriteObj( "SliderKnob", slider.transform, "stasele_slider", 0, 280, 0, null, true );
		GameObject length = Obj( "SliderLengthAnchor", slider.transform, 0, 280 );
		ScrollSliderManager sliderManager = slider.AddComponent<ScrollSliderManager>();
		Set( sliderManager, "mSlider", knob );
		Set( sliderManager, "mLengthAnchor", length.transform );
		Set( sliderManager, "mSilderColor", new Color( 1f, 0.8f, 0.3f, 1f ) );

		// Only upward vertical scrolling is enabled. StageList is the object moved, and the end
		// anchor at y 300 marks where scrolling ends.
		ScrollManager scrollManager = scroll.AddComponent<ScrollManager>();
		scrollManager.mScrollTypeVertical = ScrollManager.SCROLL_TYPE.UP;
		scrollManager.mScrollTypeHorizon = ScrollManager.SCROLL_TYPE.NONE;
		scrollManager.mScrollTypeDepth = ScrollManager.SCROLL_TYPE.NONE;
		scrollManager.mScrollObj = list;
		scrollManager.mEndAnchor = end;
		scrollManager.EFFECTIVE_NEED_LENGTH = new Vector2( 0f, 10f );
		scrollManager.AUTO_SCROLL_FLG = false;
		scrollManager.mAutoScrollAnchor = new Vector3[0];
		scrollManager.SCROLL_OVER_LENGTH = new Vector3( 0f, 80f, 0f );
		// The effect area is centred at (0, -40) with size 640 x 1000, so it spans x -320..320 and
		// y -540..460.
		scrollManager.mEffectAreaCenter = new Vector2( 0f, -40f );
		scrollManager.mEffectAreaSize = new Vector2( SCREEN_W, 1000f );
		Set( scrollManager, "SHOW_TOUCH_AREA", false );
		Set( scrollManager, "mScrollSlider", new ScrollSliderManager[] { sliderManager } );

		Scene_StaSele staSele = scene.AddComponent<Scene_StaSele>();
		Set( staSele, "mBalloonObj", balloons );
		SetClouds( staSele, t, 540, 100 );
		Set( staSele, "mStageButton", stages );
		Set( staSele, "mRankingButton", rankings );
		Set( staSele, "mScrollManager", scrollManager );
		return scene;
	}

	//==================================================================== round

	static GameObject BuildMain()
	{
		// The round scene is built from attractions at the back, clouds, and a stage manager with
		// four trigger walls and the balloon prefab. It also holds the player manager, a hidden
		// back fade, the start text, the time limit and two top buttons. Scene_Main is added last
		// and receives every part along with the result and pause prefabs.
		GameObject scene = Obj( "Scene_Main", null, 0, 0 );
		Transform t = scene.transform;

		// The attractions are built first, at z 6, behind everything else in the round.
		Main_AttractionManager attraction = BuildAttractions( t );

		GameObject clouds = Obj( "CloudDirection", t, 0, 0 );
		Main_CloudDirection cloudDirection = clouds.AddComponent<Main_CloudDirection>();
		// Round clouds leave at y 0 instead of the 100 used in the title and stage select.
		SetClouds( cloudDirection, clouds.transform, 540, 0 );

		// play area: balloons start within +-240 x +-380 of the stage manager, walls just outside
		GameObject stage = Obj( "StageManager", t, 0, -10 );
		GameObject createAnchor = Obj( "BalloonCreateAnchor", stage.transform, 240, 380 );
		// The top and bottom walls are SCREEN_W wide and 40 tall at y ±450. The side walls are 40
		// wide and 1000 tall at x ±305, so their inner faces are at ±285, 45 units beyond the ±240
		// start range. All these positions are relative to the stage manager at y -10.
		Wall( "WallTop", stage.transform, Define.TAG_WALL_TOP, 0, 450, SCREEN_W, 40 );
		Wall( "WallBottom", stage.transform, Define.TAG_WALL_BOTTOM, 0, -450, SCREEN_W, 40 );
		Wall( "WallLeft", stage.transform, Define.TAG_WALL_LEFT, -305, 0, 40, 1000 );
		Wall( "WallRight", stage.transform, Define.TAG_WALL_RIGHT, 305, 0, 40, 1000 );
		Main_StageManager stageManager = stage.AddComponent<Main_StageManager>();
		// The balloon prefab is a root-level object built once here. The stage manager also gets
		// the create anchor that sets the start range.
		Set( stageManager, "mBalloonPref", BuildBalloon() );
		Set( stageManager, "mBalloonCreateAnchor", createAnchor.transform );

		GameObject player = Obj( "PlayerManager", t, 0, 0 );
		Main_PlayerManager playerManager = player.AddComponent<Main_PlayerManager>();
		Set( playerManager, "mStageManager", stageManager );

		// The back fade is black, at z -2 and hidden. Scene_Main is later given FADE_ALPHA 0.6 and
		// FADE_TIME 0.5 for it.
		tk2dSpriteController backFade = SpriteObj( "BackFade", t, "common_fade", 0, 0, -2 );
		backFade.SpriteColor = Color.black;
		backFade.gameObject.SetActive( false );

		tk2dSpriteController startText = SpriteObj( "StartText", t, "main_start", 0, 0, -3 );
		startText.ENGLISH_CHANGE_FLG = true;

		// The time limit sits at top centre (y 520), between the pause and screenshot buttons at x
		// ±250, y 515.
		NumberSpriteManager timeLimit = Number( "TimeLimit", t, 0, 520, -3, NumberSpriteManager.ANCHOR_TYPE.CENTER );
		Button( "PauseButton", t, "main_btn_pause", 250, 515, -3, scene, "ClickPauseButton" );
		Button( "ScreenShotButton", t, "main_btn_screenshot", -250, 515, -3, scene, "ClickScreenShotButton" );

		// A dialog part at local z -1 placed under this anchor ends at world -6, the range the
		// round dialogs use.
		GameObject ui = Obj( "UIAnchor", t, 0, 0, -5 );

		// Scene_Main is added only after every part it receives exists. START_DIRECTION_TIME is
		// 1.5 and TIME_LIMIT_SIZE is 1.
		Scene_Main main = scene.AddComponent<Scene_Main>();
		Set( main, "mResultManagerPref", BuildResult() );
		Set( main, "mPauseManagerPref", BuildPause() );
		Set( main, "mUIAnchor", ui.transform );
		Set( main, "mBackFade", backFade );
		Set( main, "FADE_ALPHA", 0.6f );
		Set( main, "FADE_TIME", 0.5f );
		Set( main, "mStageManager", stageManager );
		Set( main, "mPlayerManager", playerManager );
		Set( main, "mStartText", startText );
		Set( main, "START_DIRECTION_TIME", 1.5f );
		Set( main, "mTimeLimit", timeLimit );
		Set( main, "TIME_LIMIT_SIZE", 1f );
		Set( main, "mAttractionManager", attraction );
		Set( main, "mCloudDirection", cloudDirection );
		return scene;
	}

	/// <summary>
	/// Each wall is a trigger box on LAYER_WALL, sized by the given width and height with depth 1.
	/// Its tag says which side it is.
	/// </summary>
	static void Wall( string _name, Transform _parent, string _tag, float _x, float _y, float _width, float _height )
	{
		GameObject wall = Obj( _name, _parent, _x, _y );
		wall.tag = _tag;
		wall.layer = LAYER_WALL;
		BoxCollider box = wall.AddComponent<BoxCollider>();
		box.size = new Vector3( _width, _height, 1f );
		box.isTrigger = true;
	}

	/// <summary>
	/// The balloon prefab is root-level. Its layer LAYER_BALLOON is one of those Boot lets stealth
	/// balloons pass through. It shows main_balloon_0 until changed and carries a Rigidbody, a
	/// trigger box and a speed pair of 80 and 160.
	/// </summary>
	static Main_Balloon BuildBalloon()
	{
		GameObject balloon = Obj( "Balloon", null, 0, 0 );
		balloon.tag = Define.TAG_BALLOON;
		balloon.layer = Define.LAYER_BALLOON;
		BoxCollider box = balloon.AddComponent<BoxCollider>();
		box.isTrigger = true;
		tk2dSprite sprite = balloon.AddComponent<tk2dSprite>();
		sprite.SetSprite( mSprites, "main_balloon_0" );
		balloon.AddComponent<tk2dSpriteController>();
		balloon.AddComponent<Rigidbody>();
		Main_Balloon main = balloon.AddComponent<Main_Balloon>();
		Set( main, "MOVE_SPEED", new Vector2( 80f, 160f ) );
		return main;
	}

	static Main_AttractionManager BuildAttractions( Transform _parent )
	{
		// The attractions root is at y -250 and z 6, behind scene content. All three attractions
		// inside it start inactive.
		GameObject root = Obj( "Attractions", _parent, 0, -250, 6 );
		Transform r = root.transform;

		// roller coaster: the trains run from rail anchor to rail anchor, then start again
		GameObject coaster = Obj( "RollerCoaster", r, 0, 0 );
		// Six rail anchors carry rail sprites at z 0.1. Their transforms are handed to the manager
		// in this order.
		float[] railX = { -200, -120, -40, 40, 120, 220 };
		float[] railY = { -60, 120, 0, 140, -40, 60 };
		Transform[] rails = new Transform[railX.Length];
		for( int i = 0; i < rails.Length; i++ ) rails[i] = SpriteObj( "Rail" + i, coaster.transform, "main_coaster_rail", railX[i], railY[i], 0.1f ).transform;
		Transform[] trains = new Transform[3];
		// For i = 0, 1 and 2 the trains start at x -260, -305 and -350, all at y -60. That puts
		// them left of the first rail at x -200 and at its height.
		for( int i = 0; i < trains.Length; i++ ) trains[i] = SpriteObj( "Train" + i, coaster.transform, "main_coaster_train", -260 - i * 45, -60 ).transform;
		coaster.SetActive( false );

		// merry-go-round: the horses bob up and down
		GameObject merry = SpriteObj( "MerryGoRound", r, "main_merry_go_round", 0, -60, 0.2f ).gameObject;
		GameObject horses = Obj( "Horses", merry.transform, 0, 0, -0.1f );
		tk2dSpriteController[] horse = new tk2dSpriteController[4];
		// The four horses sit at x -90, -30, 30 and 90, 60 apart, at z -0.1 under the
		// merry-go-round.
		for( int i = 0; i < horse.Length; i++ ) horse[i] = SpriteObj( "Horse" + i, horses.transform, "main_merry_go_round_horse", -90 + i * 60, 0 );
		merry.SetActive( false );

		// ferris wheel: the wheel turns, the gondolas stay upright
		GameObject ferris = Obj( "FerrisWheel", r, 0, 40, 0.3f );
		GameObject wheel = SpriteObj( "Wheel", ferris.transform, "main_ferris_wheel", 0, 0 ).gameObject;
		Transform[] gondolas = new Transform[6];
		for( int i = 0; i < gondolas.Length; i++ )
		{
			// The six gondolas lie 60 degrees apart on a radius of 130. Gondola 0 lands at (130,
			// 0) and gondola 1 at about (65, 112.6). As children of the wheel they move with it.
			float a = i * Mathf.PI * 2f / gondolas.Length;
			gondolas[i] = SpriteObj( "Gondola" + i, wheel.transform, "main_ferris_wheel_gondola", Mathf.Cos( a ) * 130f, Mathf.Sin( a ) * 130f, -0.1f ).transform;
		}
		ferris.SetActive( false );

		Main_AttractionManager manager = root.AddComponent<Main_AttractionManager>();
		Set( manager, "ROLLER_COASTER_MIN_SPEED", 60f );
		Set( manager, "ROLLER_COASTER_ACCEL", 0.05f );
		// The attractions are handed over in the order roller coaster, merry-go-round, ferris
		// wheel.
		Set( manager, "mAttraction", new GameObject[] { coaster, merry, ferris } );
		Set( manager, "mRollerCoasterTrain", trains );
		Set( manager, "mRollerCoasterAnchor", rails );
		Set( manager, "mMerryGoRound", horses );
		Set( manager, "mHorse", horse );
		Set( manager, "SMALL_MAG", 0.7f );
		Set( manager, "HORSE_MOVE_SPEED", 3f );
		Set( manager, "HORSE_MOVE_RANGE", 12f );
		Set( manager, "HORSE_CHANGE_INTERVAL", 1f );
		Set( manager, "mFerrisWheelWheel", wheel.transform );
		Set( manager, "mFerrisWheelGondola", gondolas );
		Set( manager, "mFerrisWheelRotSpeed", 20f );
		return manager;
	}

	/// <summary>The result prefab: the score dialog and the blue-ended dialog, both below the screen
	/// until Main_ResultManager bounces the shown one up.</summary>
	static Main_ResultManager BuildResult()
	{
		// The result prefab is a root-level object. Its two dialogs start at y -900 and inactive.
		GameObject result = Obj( "Main_Result", null, 0, 0 );

		GameObject dialog = SpriteObj( "ResultDialog", result.transform, "result_window", 0, -900 ).gameObject;
		Transform d = dialog.transform;
		NumberSpriteManager[] rupture = new NumberSpriteManager[3];
		NumberSpriteManager[] point = new NumberSpriteManager[3];
		NumberSpriteManager[] score = new NumberSpriteManager[3];
		string[] colour = { "Red", "Yellow", "Green" };
		for( int i = 0; i < 3; i++ )
		{
			// The rows for red, yellow and green sit at y 260, 180 and 100. The columns are icon
			// -220, count -110, point 10 and score 170, and the three arrays are filled in the
			// same row order.
			float y = 260 - i * 80;
			SpriteObj( colour[i] + "Icon", d, "main_balloon_" + i, -220, y, -0.1f );
			rupture[i] = Number( colour[i] + "Count", d, -110, y, -0.1f, NumberSpriteManager.ANCHOR_TYPE.CENTER );
			point[i] = Number( colour[i] + "Point", d, 10, y, -0.1f, NumberSpriteManager.ANCHOR_TYPE.CENTER );
			score[i] = Number( colour[i] + "Score", d, 170, y, -0.1f, NumberSpriteManager.ANCHOR_TYPE.CENTER );
		}
		SpriteObj( "TotalLabel", d, "result_total", -140, 0, -0.1f );
		// The total row is at y 0 and the best row at -110, with both numbers at x 120.
		NumberSpriteManager total = Number( "TotalScore", d, 120, 0, -0.1f, NumberSpriteManager.ANCHOR_TYPE.CENTER );
		SpriteObj( "BestLabel", d, "result_best", -140, -110, -0.1f );
		NumberSpriteManager best = Number( "BestScore", d, 120, -110, -0.1f, NumberSpriteManager.ANCHOR_TYPE.CENTER );
		ResultButtons( d, result, true );
		dialog.SetActive( false );

		GameObject blue = SpriteObj( "BlueEndDialog", result.transform, "result_window", 0, -900 ).gameObject;
		SpriteObj( "BlueEndMessage", blue.transform, "result_blue_end", 0, 120, -0.1f );
		ResultButtons( blue.transform, result, false );
		blue.SetActive( false );

		Main_ResultManager manager = result.AddComponent<Main_ResultManager>();
		// The dialogs are handed over in the order score dialog, then blue-ended dialog.
		// NUMBER_SIZE is 0.6 and NUMBER_SIZE2 is 1.
		Set( manager, "mDialogObj", new GameObject[] { dialog, blue } );
		Set( manager, "mRuptureNumTex", rupture );
		Set( manager, "mGetScoreTex", point );
		Set( manager, "mScoreNumTex", score );
		Set( manager, "mTotalScoreNumTex", total );
		Set( manager, "mHighScoreNumTex", best );
		Set( manager, "NUMBER_SIZE", 0.6f );
		Set( manager, "NUMBER_SIZE2", 1f );
		Set( manager, "DIALOG_ANIMATION_TIME", 0.5f );
		return manager;
	}

	/// <summary>
	/// Places four buttons 130 apart at y -260 (x -195, -65, 65, 195). With _share false the last
	/// one is left out, so the blue-ended dialog has three. Each sends its message to _target, the
	/// result root.
	/// </summary>
	static void ResultButtons( Transform _dialog, GameObject _target, bool _share )
	{
		Button( "RetryButton", _dialog, "result_btn_retry", -195, -260, -1, _target, "ClickRetryButton" );
		Button( "StageSelectButton", _dialog, "result_btn_stage_select", -65, -260, -1, _target, "ClickSteSeleButton" );
		Button( "RankingButton", _dialog, "result_btn_ranking", 65, -260, -1, _target, "ClickRankingButton" );
		if( _share ) Button( "ShareButton", _dialog, "result_btn_share", 195, -260, -1, _target, "ClickShareButton" );
	}

	static Main_PauseManager BuildPause()
	{
		// The pause prefab is a root-level object. Its dialog starts inactive.
		GameObject pause = Obj( "Main_Pause", null, 0, 0 );
		GameObject dialog = Obj( "PauseDialog", pause.transform, 0, 0 );
		// The back covers the screen with a collider at the dialog's own z. The window is 0.5
		// nearer and the buttons 1 nearer.
		tk2dSpriteController back = SpriteObj( "PauseBack", dialog.transform, "common_dialog_back", 0, 0, 0, null, true );
		back.ColorA = 0.5f;
		SpriteObj( "PauseWindow", dialog.transform, "pause_window", 0, 0, -0.5f );
		// The four buttons stack at y 180, 50, -80 and -220, and all send to the pause root.
		Button( "ReturnButton", dialog.transform, "pause_btn_return", 0, 180, -1, pause, "ClickReturnButton" );
		Button( "RetryButton", dialog.transform, "pause_btn_retry", 0, 50, -1, pause, "ClickRetryButton" );
		Button( "StageSelectButton", dialog.transform, "pause_btn_stage_select", 0, -80, -1, pause, "ClickSteSeleButton" );
		tk2dButtonController sound = Button( "SoundButton", dialog.transform, "btn_sound_on", 0, -220, -1, pause, "ClickSoundButton" );
		dialog.SetActive( false );

		Main_PauseManager manager = pause.AddComponent<Main_PauseManager>();
		// The sound button goes into a public field, while the dialog goes through Set into a
		// private one.
		manager.mSoundButton = sound;
		Set( manager, "mDialogObj", dialog );
		return manager;
	}

	static NumberSpriteManager Number( string _name, Transform _parent, float _x, float _y, float _z, NumberSpriteManager.ANCHOR_TYPE _anchor )
	{
		// Every number gets mDigit as its sprite prefab and mNumberFont as its only font. It
		// starts showing "0" at SIZE 1 with CREATE_FLG false, and only the anchor type varies
		// between calls.
		NumberSpriteManager number = Obj( _name, _parent, _x, _y, _z ).AddComponent<NumberSpriteManager>();
		number.mFontType = NumberSpriteManager.FONT_TYPE.NORMAL;
		number.mFont = new tk2dSpriteCollectionData[] { mNumberFont };
		number.mSpritePref = mDigit;
		number.mAnchorType = _anchor;
		number.SIZE = 1f;
		number.NUM = "0";
		number.CREATE_FLG = false;
		return number;
	}

	//==================================================================== ranking

	static GameObject BuildRanking()
	{
		// The ranking scene holds a back button and a UI ScrollRect whose content list carries
		// InfiniteScroll and Ranking_ItemManager. A single template row with four text columns is
		// handed to InfiniteScroll as its item base.
		GameObject scene = Obj( "Scene_Ranking", null, 0, 0 );
		Transform t = scene.transform;

		Button( "BackButton", t, "btn_back", -220, 480, -3, scene, "ClickBackButton" );

		// the list: rows one item height apart from the top, filled with the stage's saved scores
		// (the list's anchoredPosition is how far it is scrolled, so the view places it)
		GameObject view = Obj( "ScrollView", t, 0, 380 );
		// The ScrollRect sits on the view at y 380. Its content is the list's RectTransform, 600
		// wide with height 0.
		ScrollRect scrollRect = view.AddComponent<ScrollRect>();
		GameObject list = Obj( "RankingList", view.transform, 0, 0 );
		RectTransform content = list.AddComponent<RectTransform>();
		content.sizeDelta = new Vector2( 600f, 0f );
		scrollRect.content = content;

		GameObject row = Obj( "RankingRow", list.transform, 0, 0 );
		RectTransform rowRect = row.AddComponent<RectTransform>();
		// The template row is 600x90. InfiniteScroll uses it as itemBase with instantiateItemCount
		// set to 10.
		rowRect.sizeDelta = new Vector2( 600f, 90f );
		Ranking_Item item = row.AddComponent<Ranking_Item>();
		// The rank, score, date and time columns sit at x -240, -100, 70 and 220 on the row.
		Set( item, "mRank", UIText( "Rank", row.transform, -240 ) );
		Set( item, "mScore", UIText( "Score", row.transform, -100 ) );
		Set( item, "mDate", UIText( "Date", row.transform, 70 ) );
		Set( item, "mTime", UIText( "Time", row.transform, 220 ) );

		InfiniteScroll infinite = list.AddComponent<InfiniteScroll>();
		infinite.itemBase = rowRect;
		infinite.instantiateItemCount = 10;
		infinite.direction = InfiniteScroll.Direction.Vertical;
		Ranking_ItemManager manager = list.AddComponent<Ranking_ItemManager>();
		// The item manager on the list receives the ScrollRect through Set.
		Set( manager, "scrollRect", scrollRect );

		scene.AddComponent<Scene_Ranking>();
		return scene;
	}

	static Text UIText( string _name, Transform _parent, float _x )
	{
		// A RectTransform is added before the Text, which uses font size 28 at the given x on its
		// row.
		GameObject obj = Obj( _name, _parent, _x, 0 );
		obj.AddComponent<RectTransform>();
		Text text = obj.AddComponent<Text>();
		text.fontSize = 28;
		return text;
	}

	//==================================================================== helpers

	static GameObject Obj( string _name, Transform _parent, float _x, float _y, float _z = 0f )
	{
		// SetParent with worldPositionStays false, followed by localPosition, makes the given
		// coordinates relative to the parent, or world coordinates for a root. For example, the ad
		// close button at -0.1 under the ad dialog at -8.6 ends at world -8.7.
		GameObject obj = new GameObject( _name );
		if( _parent != null ) obj.transform.SetParent( _parent, false );
		obj.transform.localPosition = new Vector3( _x, _y, _z );
		return obj;
	}

	/// <summary>An object showing a sprite (of the game's collection unless given), driven through tk2dSpriteController.</summary>
	static tk2dSpriteController SpriteObj( string _name, Transform _parent, string _sprite, float _x, float _y, float _z = 0f,
		tk2dSpriteCollectionData _collection = null, bool _collider = false )
	{
		// A collider is added only when asked. The collection defaults to mSprites, so a sprite
		// from another collection must pass it, as mDigit does.
		GameObject obj = Obj( _name, _parent, _x, _y, _z );
		if( _collider ) obj.AddComponent<BoxCollider>();
		obj.AddComponent<tk2dSprite>().SetSprite( _collection ?? mSprites, _sprite );
		return obj.AddComponent<tk2dSpriteController>();
	}

	/// <summary>A button: sprite, box collider and tk2dButton sending _message to _target when released over it.</summary>
	static tk2dButtonController Button( string _name, Transform _parent, string _sprite, float _x, float _y, float _z,
		GameObject _target, string _message )
	{
		// Every button gets a box collider and a sprite from mSprites. It returns the controller,
		// while the tk2dButton holds target and message; a null _target is accepted, and those
		// callers set SendTarget themselves.
		GameObject obj = Obj( _name, _parent, _x, _y, _z );
		obj.AddComponent<BoxCollider>();
		obj.AddComponent<tk2dSprite>().SetSprite( mSprites, _sprite );
		tk2dButtonController controller = obj.AddComponent<tk2dButtonController>();
		tk2dButton button = obj.AddComponent<tk2dButton>();
		button.targetObject = _target;
		button.messageName = _message;
		return controller;
	}

	static TextMesh Text( string _name, Transform _parent, string _text, float _x, float _y, float _z, float _size )
	{
		// The text and character size are set directly on a new TextMesh at the given local
		// position.
		TextMesh text = Obj( _name, _parent, _x, _y, _z ).AddComponent<TextMesh>();
		text.text = _text;
		text.characterSize = _size;
		return text;
	}

	/// <summary>Sets a serialized field as the editor would (private ones too); a wrong name is an error.</summary>
	static void Set( object _target, string _field, object _value )
	{
		// GetField with DeclaredOnly sees only fields declared on that exact type, so the loop
		// climbs base types until one declares _field. The first, most derived match is the one
		// set.
		for( Type t = _target.GetType(); t != null; t = t.BaseType )
		{
			FieldInfo f = t.GetField( _field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
			if( f != null )
			{
				f.SetValue( _target, _value );
				return;
			}
		}
		// When no type in the chain declares the field, this throws, so a misspelt field name
		// stops Boot.
		throw new MissingFieldException( _target.GetType().Name, _field );
	}
}
