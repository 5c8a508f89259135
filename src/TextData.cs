/// <summary>
/// Looks up user-facing text by using an enum value as the row index into a static two-dimensional
/// string table whose columns are languages. There are three enum and table pairs: dialog messages,
/// in-game labels, and miscellaneous strings such as the app name, share text, store links and
/// review prompt. Each getter casts its enum to int for the row and reads column 1 when
/// Define.IsEnglishLanguage() returns true, otherwise column 0. The user agreement and support
/// texts are single strings per language, chosen by the same check. All data sits in static fields
/// that no shown code writes after initialization, and the getters call no other members of this
/// class, so they work in any order and need no instance.
/// </summary>
public class TextData {

	/// <summary>
	/// Values count up from 0 by implicit increment, so POINT_LIMIT_OVER is 38 and there are 39
	/// usable members. Each value is the row index into DIALOG_TEXT, so this enum and that table
	/// must stay in the same order. Inserting a member here without inserting a row at the same
	/// position shifts every later message by one row. Example: WANT_TO_UPLOAD is 9, so it reads
	/// the tenth row, the upload confirmation.
	/// </summary>
	public enum DIALOG_TEXT_TYPE {
		CONNECTION_TIME_OUT				= 0,
		CONNECTION_TIME_OUT_RETRY		,
		ID_DIFFERENT					,
		NOT_CORRESPOND_STAGE			,
		RETURN_SELECT					,
		BALL_AND_SWITCH					,
		BALL_ONLY_ONE					,//ボールは置けるのは一つだけです
		PLEASE_ENTER_CHARACTER			,//文字を入力してください
		PLEASE_ENTER_NONBLANK_CHARACTER	,//空白以外の文字を入力してください
		WANT_TO_UPLOAD					,//ロードしますか
		GET_100P						,
		UPDATE_IT_SOON					,
		CHECK_UNLOCK_FRAME				,
		OBJECT_NUM_OVER					,//配置してある数が上限を超えています
		CHECK_STAGE_OVERWRITE			,
		UNABLE_ADD_FAVORITES			,
		POINT_SHORTAGE					,
		CHECK_PLAY_VIDEOAD				,
		NO_MYLIST						,
		DONT_RECOMMENDED_MY_STAGE		,
		PLEASE_APP_UPDATE				,//新しいアプリのバージョンがあります アップデートをお願いします
		IN_PERPARATION					,//只今準備中です しばらくお待ちください
		HEART_SHORTAGE_POINT			,
		HEART_SHORTAGE_VIDEO_AD			,
		FULL_RECOVERY_HEART				,
		FINISH_AGGREGATE				,
		FINISH_CHALLENGE_STAGE			,
		SELECT_COUNTRY					,
		RETURN_TITLE					,
		RANKIN_REWARD					,
		SUCCESS_BUY_POINT				,
		SUCCESS_BUY						,//購入に成功しました
		FAILURE_BUY						,//購入に失敗しました
		SUCCESS_RESTORE					,//復元に成功しました
		FAILURE_RESTORE					,//復元に失敗しました
		SUCCESS_SUPPORT_POINT			,//ポイントを獲得しました
		NO_SUPPORT_POINT				,//ポイントはありません
		FINISH_GAME						,//ゲームを終了する
		POINT_LIMIT_OVER				,//９９９９９９９を超えた時
		/// <summary>
		/// MAX is set explicitly to -1, not to the member count, so it cannot size an array or
		/// bound a loop. Passed to GetDialogText it becomes row -1, and the array access throws
		/// IndexOutOfRangeException.
		/// </summary>
		MAX								= -1
	}

	/// <summary>
	/// Values run from 0 to 30 and index the rows of GAME_TEXT in the same order, so a new member
	/// needs a row at the matching position. Example: CURRENT_RANKINGS is 15, so it reads the
	/// sixteenth row, which gives "Current Rankings" in the English column.
	/// </summary>
	public enum GAME_TEXT_TYPE {
		PLEASE_INPUT_STAGE_ID			= 0	,//ステージIDを入力してください
		STAGE_NAME						,//ステージ名
		PLAY_NUM						,//プレイ回数
		CLEAR_NUM						,//クリア回数
		CLEAR_PCT						,//クリア数
		COUNT							,//回
		CREATE							,//作成
		NAME_EDIT_DIALOG				,
		UPLOADED						,
		STAGE_ID						,
		UPLOADED_BOTTOM_DIALOG			,
		PLEASE_INPUT_STAGE_NAME			,
		THIS_TIME_CHALLENGE_STAGE		,
		DONT_SELECT						,
		PLEASE_INPUT_NAME				,
		CURRENT_RANKINGS				,//今回のランキング
		PREVIOUS_RANKINGS				,//前回のランキング
		YOUR_RANK						,//いまの順位
		TIME_LIMIT						, //残り あとどのくらいでランキング終了か
		OUTSIDE_RANKINGS				, //ランキング外
		PLEASE_INPUT_USER_NAME			, //ランキングに使うユーザー名再入力時に出す表示
		SELECT_COUNTRY					,
		UNREGISTERED					,
		PURCHASED						,
		RESTORE							,
		BUY_POINTS						,
		TERMS_OF_USE					,
		SUPPORT							,
		REMOVE_ADS						,//広告オフ
		DISABLE_ADS						,//アプリ内の広告を非表示にします。
		REMOVE_ADS_ANNOTATION			,//※ポイント獲得の動画広告は
										// 　購入後も再生できます。
		MAX								= -1
	}

	/// <summary>
	/// Values run from 0 to 8 and index the rows of OTHER_TEXT. The blank line inside the list does
	/// not change the numbering: REVIEW_RATE_NOW follows REVIEW_DIALOG_TEXT as 4, and MARKET_URL is
	/// 7.
	/// </summary>
	public enum OTHER_TEXT_TYPE {
		APP_NAME			= 0	,//アプリ名
		SHARE_MAIN			,//内容
		/// <summary>
		/// This row and the MARKET_URL row hold links to the same store listing, one in web form
		/// and one in market-scheme form. In each row the columns differ only in the hl query
		/// parameter, and the getter returns the link exactly as written.
		/// </summary>
		STORE_URL			,//ストアリンク
		/// <summary>
		/// The row for this member contains two NewLines in a row, so the returned text has a blank
		/// line between the thank-you sentence and the rating request.
		/// </summary>
		REVIEW_DIALOG_TEXT	,

		REVIEW_RATE_NOW		,//今すぐ評価する
		REVIEW_LATER		,//評価しない
		REVIEW_CLOSE		,//閉じる
		MARKET_URL			,// market URL
		SHARE_UPLOAD		,// アプリ内でアップロードチェック時のシェア本文
		MAX					= -1
	}

	/// <summary>
	/// Declared as string[,], so every row must have exactly three elements. A row with a missing
	/// column fails to compile, so a gap cannot shift later columns. The row count must equal the
	/// 39 enum values, because the getter does no bounds check of its own. Environment.NewLine is a
	/// runtime property, not a constant, so these strings are built once during static
	/// initialization, and the break is "\n" or "\r\n" depending on the platform. Example: row 1,
	/// English, becomes three lines: "Failed to send", "data. Resend", "data?".
	/// </summary>
	static string[,] DIALOG_TEXT =
		//日本語						英語								韓国語
	{	{"通信に失敗しました",				"Failed to" + System.Environment.NewLine + "send data",			"통신 실패"},
		{"通信に失敗しました" + System.Environment.NewLine + "再送信しますか?",	"Failed to send" + System.Environment.NewLine + "data. Resend" + System.Environment.NewLine + "data?",	"통신에 실패했습니다" + System.Environment.NewLine + "다시 보내시겠습니까?"},
		{"IDが違います",					"Incorrect ID",						"ID가 다릅니다"},
		{"現在のバージョンに" + System.Environment.NewLine + "対応していない" + System.Environment.NewLine + "ステージです",	"This stage is not" + System.Environment.NewLine + "compatible with" + System.Environment.NewLine + "your app version"		,"현재 버전에 해당하지" + System.Environment.NewLine + "않는 단계입니다"},
		{"セレクト画面に" + System.Environment.NewLine + "もどります",			"Select menu"						, "선택 화면으로" + System.Environment.NewLine + "돌아갑니다"},
		{"ボールとスイッチを" + System.Environment.NewLine + "配置して下さい",	"Please place" + System.Environment.NewLine + "both a ball" + System.Environment.NewLine + "and a switch"						,"공 스위치를" + System.Environment.NewLine + "배치하십시오"},
		{"ボールは一つしか置く" + System.Environment.NewLine + "ことができません",	"Stages may only" + System.Environment.NewLine + "contain one ball"			,"공을 2 개 배치" + System.Environment.NewLine + "할 수 없습니다"},
		{"文字を入力" + System.Environment.NewLine + "してください",			"Please enter" + System.Environment.NewLine + "all required" + System.Environment.NewLine + "text"		,"문자를 입력하십시오"},
		{"空白文字以外を" + System.Environment.NewLine + "入力してください",	"Text may not" + System.Environment.NewLine + "contain only" + System.Environment.NewLine + "spaces"		,"공백이 아닌 문자를" + System.Environment.NewLine + "입력하십시오"},
		{"アップロードしますか？",				"Upload this stage?"					, "업로드 하시겠습니까?"},
		{"500Pゲット!!",						"Got 500P!!"							, "500P 획득!!"},
		{"今後のアップデート" + System.Environment.NewLine + "にて実装します",	"Currently, you" + System.Environment.NewLine + "can not purchase" + System.Environment.NewLine + "point, we will" + System.Environment.NewLine + "update it soon!"		,"향후 업데이트에서" + System.Environment.NewLine + "구현합니다"},
		{"1000Pで" + System.Environment.NewLine + "開放しますか？",			"Unlock for" + System.Environment.NewLine + "1000P?"						,"100P 획득!!"},
		{"配置してある数が" + System.Environment.NewLine + "上限を超えています",	"Maximum number" + System.Environment.NewLine + "of objects exceeded"	,""},
		{"変更した内容でステージ" + System.Environment.NewLine + "情報が上書きされますが" + System.Environment.NewLine + "よろしいですか？",				 "Previously saved" + System.Environment.NewLine + "data for this stage" + System.Environment.NewLine + "will be overwritten" + System.Environment.NewLine + "Proceed?"					, "향후 업데이트에서" + System.Environment.NewLine + "구현합니다"},
		{"お気に入り登録数が" + System.Environment.NewLine + "既に１２０に達して" + System.Environment.NewLine + "いますので登録でき" + System.Environment.NewLine + "ません",		"Unable to add" + System.Environment.NewLine + "to favorites" + System.Environment.NewLine + "(120 limit reached)"	,"향후 업데이트에서" + System.Environment.NewLine + "구현합니다"},
		{"ポイントが足りません",				"Not enough points"					, "향후 업데이트에서" + System.Environment.NewLine + "구현합니다"},
		{"動画を視聴して" + System.Environment.NewLine + "500ポイントを" + System.Environment.NewLine + "獲得しますか？",		"Watch a video" + System.Environment.NewLine + "to get 500 points?"					, "향후 업데이트에서" + System.Environment.NewLine + "구현합니다"},
		{"お気に入り登録した" + System.Environment.NewLine + "ステージがありません",	"No favorite" + System.Environment.NewLine + "stages yet"						, "향후 업데이트에서" + System.Environment.NewLine + "구현합니다"},
		{"自分の作成したステージを" + System.Environment.NewLine + "お気に入り登録する事は" + System.Environment.NewLine + "できません",	"You cannot" + System.Environment.NewLine + "favorite a stage" + System.Environment.NewLine + "that you created"		,"향후 업데이트에서" + System.Environment.NewLine + "구현합니다"},
		{"新しいアプリの" + System.Environment.NewLine + "バージョンがあります" + System.Environment.NewLine + "アップデートを" + System.Environment.NewLine + "お願いします",		"A new version" + System.Environment.NewLine + "is available." + System.Environment.NewLine + "Please update"					, "100P 획득!!"},
		{"只今準備中です" + System.Environment.NewLine + "しばらくお待ち下さい",		"Preparing next" + System.Environment.NewLine + "challenge stage." + System.Environment.NewLine + "Try again in" + System.Environment.NewLine + "a little while."						, "100P 획득!!"},
		{"ハートが不足しています" + System.Environment.NewLine + "100ポイントを消費して" + System.Environment.NewLine + "プレイしますか？",	"Not enough hearts." + System.Environment.NewLine + "Continue for 100" + System.Environment.NewLine + "points?"				, "100P 획득!!"},
		{"ハートが不足しています" + System.Environment.NewLine + "動画を視聴してハートを" + System.Environment.NewLine + "全回復しますか？", "Not enough hearts." + System.Environment.NewLine + "Watch a video to" + System.Environment.NewLine + "points?"				, "100P 획득!!"},
		{"ハートを全回復しました",		"Your hearts have" + System.Environment.NewLine + "been refilled"					, "100P 획득!!"},
		{"今回のステージの集計が" + System.Environment.NewLine + "終了したため" + System.Environment.NewLine + "記録を更新できません",	"Could not update" + System.Environment.NewLine + "play data because" + System.Environment.NewLine + "the challenge" + System.Environment.NewLine + "period for this" + System.Environment.NewLine + "stage has ended"						, "100P 획득!!"},
		{"今回のステージは" + System.Environment.NewLine + "終了しました" + System.Environment.NewLine + "セレクト画面に戻ります",	"The challenge period" + System.Environment.NewLine + "for this stage has" + System.Environment.NewLine + "ended. You will now" + System.Environment.NewLine + "be returned to the" + System.Environment.NewLine + "select menu."						, "100P 획득!!"},
		{"国を選んでください",					"Select your" + System.Environment.NewLine + "country"				, "100P 획득!!"},
		{"タイトル画面に" + System.Environment.NewLine + "もどります",			"Returned to" + System.Environment.NewLine + "the title"						, "선택 화면으로" + System.Environment.NewLine + "돌아갑니다"},
		{"前回のランキングで" + System.Environment.NewLine + "100位以内に入りました" + System.Environment.NewLine + "1000Pゲット！",		"You ranked in" + System.Environment.NewLine + "the top 100." + System.Environment.NewLine + "You got 1000P!"						, "선택 화면으로" + System.Environment.NewLine + "돌아갑니다"},
		{"Pの購入に" + System.Environment.NewLine + "成功しました",		"Successfully" + System.Environment.NewLine + "bought ? P"						, "100P 획득!!"},
		{"購入に成功しました",						"Purchase" + System.Environment.NewLine + "successful"							, "100P 획득!!"},
		{"購入に失敗しました",						"Purchase failed"							, "100P 획득!!"},
		{"復元に成功" + System.Environment.NewLine + "しました",					"Successfully" + System.Environment.NewLine + "restored purchase"						, "100P 획득!!"},
		{"復元に失敗" + System.Environment.NewLine + "しました",							"Unable to" + System.Environment.NewLine + "restore purchase"							, "100P 획득!!"},
		{"Pを" + System.Environment.NewLine + "受け取りました",					"Received" + System.Environment.NewLine + "?P"					, "100P 획득!!"},
		{"受け取れるものが" + System.Environment.NewLine + "ありません",			"No points" + System.Environment.NewLine + "to receive"					, "100P 획득!!"},
		{"ゲームを終了しますか？",			"Do you allow" + System.Environment.NewLine + "termination?"					, "100P 획득!!"},
		{"9999999を超えた" + System.Environment.NewLine + "Pは消滅します" + System.Environment.NewLine + "購入を続けますか？",		"Points in excess" + System.Environment.NewLine + "of 9,999,999 will" + System.Environment.NewLine + "be lost. Continue" + System.Environment.NewLine + "with purchase?"						, "100P 획득!!"}

	};


	/// <summary>
	/// Rectangular table of 31 rows, one per GAME_TEXT_TYPE value, with the same column layout as
	/// DIALOG_TEXT. Many entries are short labels, such as the COUNT row with "time". The getter
	/// returns them verbatim, with no pluralization or number formatting, so any combining with
	/// values happens outside this class.
	/// </summary>
	static string[,] GAME_TEXT =
		//日本語							英語								韓国語
	{	{"ステージIDを" + System.Environment.NewLine + "入力してください",					"Enter a" + System.Environment.NewLine + "stage ID"					, "회"},
		{"ステージ名",									"Stage"								, "회"},
		{"プレイ回数",									"Played"							, "회"},
		{"クリア回数",									"Cleared"							, "회"},
		{"クリア数",									"Clear %"							, "회"},
		{"回",											"time"								, "회"},
		{"作成",										"Create"							, "회"},
		{"この名前でアップ" + System.Environment.NewLine + "ロードしますか？",					"Are you sure you" + System.Environment.NewLine + "want this name?"						, "회"},
		{"アップロードしました",							"Uploaded successfully"				, "회"},
		{"ステージID",									"Stage ID"							, "회"},
		{"みんなと共有しますか？",						"Share this stage?"					, "회"},
		{"ステージ名を" + System.Environment.NewLine + "入力してください",					"Enter a" + System.Environment.NewLine + "stage name"					, "회"},
		{"今回のチャレンジステージ",						"This Time Challenge Stage"			, "회"},
		{"選択しない",									"Don't show" + System.Environment.NewLine + "a country"					, "회"},
		{"名前を入力" + System.Environment.NewLine + "してください",							"Enter a name"			, "회"},
		{"今回のランキング",								"Current Rankings"					, "회"},
		{"前回のランキング",								"Previous Rankings"					, "회"},
		{"あなたの順位",									"Your rank"							, "회"},
		{"残り |時間|分|秒",								" remaining"						, "회"},
		{"ランク外",										"Outside rankings"					, "회"},
		{"ユーザー名を" + System.Environment.NewLine + "入力してください",					"Please enter" + System.Environment.NewLine + "a username" 			, "회"},
		{"国を選んでください",							"Select your" + System.Environment.NewLine + "country" 					, "100P 획득!!"},
		{"未登録",										"Unregistered"						, "회"},
		{"購入済み",										"Purchased"							, "회"},
		{"復元",											"Restore"							, "회"},
		{"ポイント購入",									"Buy Points"						, "회"},
		{"利用規約",										"Terms of Use"						, "회"},
		{"サポート",										"Support"							, "회"},
		{"広告オフ",										"Remove Ads"						, "회"},
		{"アプリ内の広告を" + System.Environment.NewLine + "非表示にします",				"Disable advertisements" + System.Environment.NewLine + "in the app."	, "회"},
		{"※ポイント獲得の動画広告は" + System.Environment.NewLine + " 購入後も再生できます。",
																															"* Video ads which reward " + System.Environment.NewLine + "  points will still be visible" + System.Environment.NewLine + "  after this purchase."		, "회"}
	};

	/// <summary>
	/// Rectangular table of 9 rows matching OTHER_TEXT_TYPE, with one row per source line group and
	/// three columns. The SHARE_MAIN and SHARE_UPLOAD rows end with NewLine, so any text
	/// concatenated after them starts on a new line. The store rows hold complete links, returned
	/// without any encoding or substitution.
	/// </summary>
	static string[,] OTHER_TEXT =
	{
		{	"世界の中心で回る"																					,
			"World Spin"																						,
			"세상의 중심에서 돈다"																			},
		{	"手軽に簡単に誰でもできるアクションパズルが登場！！" + System.Environment.NewLine + "現在 世界の中心で回る をプレイ中！" + System.Environment.NewLine				,
			"An action-puzzle game that anyone can enjoy!!" + System.Environment.NewLine + "I'm playing World Spin!" + System.Environment.NewLine					,
			"쉽게 누구나 할 수있는 액션 퍼즐이 등장!!" + System.Environment.NewLine + "현재 \"세상의 중심에서 돈다\" 를 플레이 중!" + System.Environment.NewLine	},
		{	"https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.turnworldcenter&hl=ja"		,
			"https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.turnworldcenter&hl=en"		,
			"https://play.google.com/store/apps/details?id=jp.co.dravito.lormerio.turnworldcenter&hl=en"		},
		{	"世界の中心で回るをプレイしていただきありがとうございます！" + System.Environment.NewLine + System.Environment.NewLine + "もしよろしければこのアプリの評価をお願いします！"							,
			"Thank you for playing World Spin!" + System.Environment.NewLine + System.Environment.NewLine + "Please take a moment to rate the game!"							,
			"세상의 중심에서 돈다 을 플레이 해 주셔서 감사합니다!" + System.Environment.NewLine + System.Environment.NewLine + "만약 괜찮다면이 응용 프로그램의 평가를 부탁드립니다!"	},
		{	"今すぐ評価！"																						,
			"Rate Now"																							,
			"금방 평가"																						},
		{	"評価しない"																							,
			"Later"																								,
			"평가하지 않는다"																					},
		{	"閉じる"																								,
			"Close"																								,
			"닫기"																							},
		{
			"market://details?id=jp.co.dravito.lormerio.turnworldcenter&hl=ja"									,
			"market://details?id=jp.co.dravito.lormerio.turnworldcenter&hl=en"									,
			"market://details?id=jp.co.dravito.lormerio.turnworldcenter&hl=en"									},
		{	"ステージをアップロードしました！" + System.Environment.NewLine										,
			"I uploaded a stage!" + System.Environment.NewLine														,
			"스테이지를 업로드했습니다!" + System.Environment.NewLine											}
	};


	// 利用規約（日）
	static string USER_AGREEMENT_JP =

	"第1条（利用規約について）" + System.Environment.NewLine +
	"1.アプリ利用規約（以下、「本利用規約」とします）は、" + System.Environment.NewLine +
	"　株式会社サンプルゲームズ（以下、「当社」とします）が" + System.Environment.NewLine +
	"　Balloon Hit（以下、「本アプリ」とします）上で" + System.Environment.NewLine +
	"　提供するコンテンツをアプリ利用者（以下、「ユーザー」" + System.Environment.NewLine +
	"　とします）が利用する一切の行為に適用されるものとします。" + System.Environment.NewLine +
	"2.本利用規約は本アプリの利用についての条件を定めるものです。" + System.Environment.NewLine +
	"　ユーザーは本利用規約に基づき本アプリを利用するものと" + System.Environment.NewLine +
	"　します。" + System.Environment.NewLine +
	"3.当社は当社独自の判断において本利用規約の記載内容を" + System.Environment.NewLine +
	"　任意の理由で変更することができるものとします。" + System.Environment.NewLine +
	"4.ユーザーが本アプリのコンテンツを利用する場合、" + System.Environment.NewLine +
	"　本利用規約の記載内容に同意したものとみなします。" + System.Environment.NewLine +
	"第2条（利用条件等）" + System.Environment.NewLine +
	"1.ユーザーは、自己の責任において本アプリをユーザーの" + System.Environment.NewLine +
	"　スマートフォン等（以下、「携帯端末」とします）に" + System.Environment.NewLine +
	"　ダウンロードし、インストールするものとします。" + System.Environment.NewLine +
	"2.ユーザーは、本アプリのダウンロードを完了し、" + System.Environment.NewLine +
	"　その利用を開始することが可能になった時点から" + System.Environment.NewLine +
	"　本アプリを利用することができます。" + System.Environment.NewLine +
	"　本アプリは該当携帯端末のみにダウンロードおよび" + System.Environment.NewLine +
	"　インストールできるものとします。" + System.Environment.NewLine +
	"3.本アプリの著作権その他の権利は、当社に帰属します。" + System.Environment.NewLine +
	"　本規約は、明示的に定めがある場合を除き" + System.Environment.NewLine +
	"　ユーザーに本アプリの著作権その他いかなる権利も" + System.Environment.NewLine +
	"　移転することを許諾するものではありません。" + System.Environment.NewLine +
	"4.ユーザーは本アプリ内通貨等につき、本アプリによって" + System.Environment.NewLine +
	"　定められた範囲の利用権を有するのみであるものとします。" + System.Environment.NewLine +
	"5.ユーザーは、以下の行為を行ってはならないものとします。" + System.Environment.NewLine +
	"　　5-1.本アプリをリバースエンジニアリング、逆アセンブル、" + System.Environment.NewLine +
	"　　　　逆コンパイル、その他アプリのソースコードや構造を" + System.Environment.NewLine +
	"　　　　解析するような行為。" + System.Environment.NewLine +
	"　　5-2.当社が本来意図しない動作を利用して本アプリにて" + System.Environment.NewLine +
	"　　　　利益を得ようとする行為。" + System.Environment.NewLine +
	"　　5-3.本アプリを複製、貸与、譲渡、改変、その他" + System.Environment.NewLine +
	"　　　　ソフトウェアと結合等する行為。" + System.Environment.NewLine +
	"　　5-4.本アプリに組み込まれているセキュリティに関する" + System.Environment.NewLine +
	"　　　　コードおよびデバイスを破壊する行為。" + System.Environment.NewLine +
	"　　5-5.その他、本アプリに関して当社が有する権利を" + System.Environment.NewLine +
	"　　　　侵害する行為。" + System.Environment.NewLine +
	"　　5-6.その他、当社が本アプリ利用に関して不適切と" + System.Environment.NewLine +
	"　　　　判断する行為。" + System.Environment.NewLine +
	"6.ユーザーが本利用規約のいずれかの条項に違反した場合、" + System.Environment.NewLine +
	"　当社はユーザーに対し何時でも本利用規約に基づき" + System.Environment.NewLine +
	"　本アプリの利用を終了させることができます。" + System.Environment.NewLine +
	"　またその場合、当社はユーザーに対して何ら責任を" + System.Environment.NewLine +
	"　負うものではありません。" + System.Environment.NewLine +
	"第3条（免責）" + System.Environment.NewLine +
	"1.当社は本アプリの利用により発生したユーザーの損害に" + System.Environment.NewLine +
	"　ついては一切の賠償責任を負いません。" + System.Environment.NewLine +
	"2.ユーザーが本アプリを利用することにより第三者に対して" + System.Environment.NewLine +
	"　損害を与えた場合、ユーザーは自己の費用と責任において" + System.Environment.NewLine +
	"　これを賠償するものとします。" + System.Environment.NewLine +
	"3.当社は本アプリに発生した不具合、エラー、障害等により" + System.Environment.NewLine +
	"　引き起こされた損害について一切の賠償責任を負いません。" + System.Environment.NewLine +
	"4.当社は、本アプリのバグその他不具合を修正、改良または" + System.Environment.NewLine +
	"　改善する義務は負いません。" + System.Environment.NewLine +
	"5.本アプリが何らかの外的要因においてデータ破損等の問題を" + System.Environment.NewLine +
	"　引き起こした場合、当社はその責任を負いません。" + System.Environment.NewLine +
	"第4条（法律の適用及び裁判管轄）" + System.Environment.NewLine +
	"1.本利用規約は、日本法に準拠し、日本法によって" + System.Environment.NewLine +
	"　解釈されるものとします。" + System.Environment.NewLine +
	"2.本利用規約に関する紛争に関しては、名古屋地方裁判所" + System.Environment.NewLine +
	"　または名古屋簡易裁判所を第一の専属的合意管轄裁判所" + System.Environment.NewLine +
	"　とします。"
	;

	// 利用規約（英）
	static string USER_AGREEMENT_EN =

	"Article 1 (About the User Agreement)" + System.Environment.NewLine +
	"1. This User Agreement shall cover all acts of the" + System.Environment.NewLine +
	"    user of this application (Balloon Hit), contents" + System.Environment.NewLine +
	"    offered by Sample Games Co., Ltd." + System.Environment.NewLine +
	"2. This User Agreement outlines the use of this" + System.Environment.NewLine +
	"    application." + System.Environment.NewLine +
	"    The user shall use this application based of this" + System.Environment.NewLine +
	"    User Agreement." + System.Environment.NewLine +
	"3. We (Sample Games Co., Ltd.) have the right to" + System.Environment.NewLine +
	"    change the contents of this User agreement" + System.Environment.NewLine +
	"    based on our judgments." + System.Environment.NewLine +
	"4. When the user uses this application, thay are" + System.Environment.NewLine +
	"    agreeing to all contents listed in this User" + System.Environment.NewLine +
	"    Agreement." + System.Environment.NewLine +
	"Article 2 (Conditions of use)" + System.Environment.NewLine +
	"1. The user is responsible for downloading and" + System.Environment.NewLine +
	"    installing this application on their smartphone." + System.Environment.NewLine +
	"2. The user may use this application after" + System.Environment.NewLine +
	"    successfully downloading and installing this" + System.Environment.NewLine +
	"    application." + System.Environment.NewLine +
	"    This application may be downloaded and" + System.Environment.NewLine +
	"    installed on supported smartphone." + System.Environment.NewLine +
	"3. The user dose not hold any rights to use any of" + System.Environment.NewLine +
	"    the copyrighted content, only when stated" + System.Environment.NewLine +
	"    otherwise." + System.Environment.NewLine +
	"4. In application currency can only be used at the" + System.Environment.NewLine +
	"    prices defined by this application." + System.Environment.NewLine +
	"5. The user is not allowed to do any of the" + System.Environment.NewLine +
	"    following." + System.Environment.NewLine +
	"   5-1 Reverse engineer, assemble, compile, or use" + System.Environment.NewLine +
	"         any of this applications source code." + System.Environment.NewLine +
	"   5-2 Use this application for monetary gain that" + System.Environment.NewLine +
	"         we did not originally aim for." + System.Environment.NewLine +
	"   5-3 The act of re-releasing, transferring," + System.Environment.NewLine +
	"         modifying of this application." + System.Environment.NewLine +
	"   5-4 Violate the security of this application or the" + System.Environment.NewLine +
	"         device this application is running on. " + System.Environment.NewLine +
	"   5-5 Violating any of the rights he have" + System.Environment.NewLine +
	"         concerning this application." + System.Environment.NewLine +
	"   5-6 In addition we deem what actions are" + System.Environment.NewLine +
	"         inappropriate of this application." + System.Environment.NewLine +
	"6. If a user violates anything in this User" + System.Environment.NewLine +
	"    Agreement we reserve the right to terminate" + System.Environment.NewLine +
	"    that users ability to use this application and any" + System.Environment.NewLine +
	"    responsibilities we have towards the user.  " + System.Environment.NewLine +
	"Article 3 (Disclaimer) " + System.Environment.NewLine +
	"1. We assume no liability for any damages to the" + System.Environment.NewLine +
	"    users device when operating this application." + System.Environment.NewLine +
	"2. The user assumes all liability when third parties" + System.Environment.NewLine +
	"    are damaged as this is the responsibility of the" + System.Environment.NewLine +
	"    user." + System.Environment.NewLine +
	"3. We assume no liability for any damages caused" + System.Environment.NewLine +
	"    by defects, errors or crashes in this application. " + System.Environment.NewLine +
	"4. We are under no obligation to improve or fix any" + System.Environment.NewLine +
	"    part of this application. " + System.Environment.NewLine +
	"5. We do not take responsibility of any data" + System.Environment.NewLine +
	"    corruption or loss while using this application." + System.Environment.NewLine +
	"Article 4 (Jurisdiction and applicable law) " + System.Environment.NewLine +
	"1. This user agreement shall be governed by" + System.Environment.NewLine +
	"    Japanese law and interpreted by the laws of" + System.Environment.NewLine +
	"    Japan." + System.Environment.NewLine +
	"2. Any conflicts with this User Agreement should" + System.Environment.NewLine +
	"    be taken up with the Nagoya high court." + System.Environment.NewLine
	;

	// サポート（日）
	static string SUPPORT_TEXT_JP =
	"アプリ内課金によりPを購入した際、通信などの" + System.Environment.NewLine +
	"影響により正常にPを得られなかった時は、お手数" + System.Environment.NewLine +
	"ですが以下の手順をお願い致します。" + System.Environment.NewLine +
	System.Environment.NewLine +
	"下記メールアドレスよりメールを起動し、" + System.Environment.NewLine +
	"・ユーザーID（本文に自動記入されます）" + System.Environment.NewLine +
	"・GooglePlayで課金を行ったアカウントの" + System.Environment.NewLine +
	"　Gmailアドレス" + System.Environment.NewLine +
	"・購入後にGooglePlayより送信される" + System.Environment.NewLine +
	"　確認メールに記載されている注文番号" + System.Environment.NewLine +
	"・購入されたPの額" + System.Environment.NewLine +
	"をご記入の上ご連絡ください。" + System.Environment.NewLine +
	System.Environment.NewLine +
	"連絡後、こちらで確認がとれ次第、サポートメール" + System.Environment.NewLine +
	"を返信いたしますので、「サポート」ボタンより" + System.Environment.NewLine +
	"改めてP受け取りをご確認ください。" + System.Environment.NewLine +
	"（返信には２、３日お時間を頂くことがあります" + System.Environment.NewLine +
	"　ので、ご了承ください）" + System.Environment.NewLine +
	System.Environment.NewLine +
	"※なお、この手順で必ずPが付与されるわけでは" + System.Environment.NewLine +
	"　ございません。付与されなかった場合" + System.Environment.NewLine +
	"　保障しかねますので、ご了承ください。" + System.Environment.NewLine +
	System.Environment.NewLine +
	"※こちらから返信する際、PCメールからの返信と" + System.Environment.NewLine +
	"　なりますので、PCからのメールを受信拒否設定" + System.Environment.NewLine +
	"　されている方は返信メールが届きません。" + System.Environment.NewLine +
	"　問題なければ拒否設定を解除してください。" + System.Environment.NewLine;

	// サポート（英）
	static string SUPPORT_TEXT_EN =
	"In-App-Purchase Support" + System.Environment.NewLine +
	System.Environment.NewLine +
	"If you did not receive your points after completing an in-app-purchase due to connectivity or other issues, please take the following steps." + System.Environment.NewLine +
	System.Environment.NewLine +
	"Contact us using the email address link below to compose a new email. " + System.Environment.NewLine+
	"Be sure to include:" + System.Environment.NewLine+
	"- Your User ID (included in the email body automatically)" + System.Environment.NewLine+
	"- The Gmail address of the GooglePlay account used for the purchase" + System.Environment.NewLine+
	"- The order number, which is contained in the confirmation email received from GooglePlay after your purchase" + System.Environment.NewLine+
	"- How many points were purchased" + System.Environment.NewLine+
	"- Your device name (if you know it)" + System.Environment.NewLine+
	System.Environment.NewLine+
	"Once we have confirmed the details of your purchase, we will respond via email. After this email arrives, please use the “Support” button to receive your points. Please note that it may take 2-3 days to respond to your support request." + System.Environment.NewLine+
	System.Environment.NewLine+
	"* Following these steps does not" + System.Environment.NewLine+
	"  guarantee that we will be able to" + System.Environment.NewLine+
	"  reimburse points in all cases." + System.Environment.NewLine+
	"  Thank you for your understanding." + System.Environment.NewLine+
	"* Please ensure that your email client is" + System.Environment.NewLine+
	"  correctly configured to accept" + System.Environment.NewLine+
	"  incoming email from dravito.example." + System.Environment.NewLine;


	/// <summary>
	/// ダイアログテキストの列挙体を渡すとダイアログテキストが返る。
	/// </summary>
	public static string GetDialogText(DIALOG_TEXT_TYPE _type){

		// Column 0 is the default. The only other value ever assigned is 1, so the lookup reads
		// the first or second column, and any setting for which the check returns false gets the
		// column-0 text.
		int language = 0;

		// Define.IsEnglishLanguage() is called on every lookup rather than cached, so a change in
		// its result takes effect on the next call without reloading anything here.
		if(Define.IsEnglishLanguage())	language = 1;

		// The enum cast gives the row directly, with no validation or fallback. An out-of-range
		// value, such as MAX or an integer of 39 or more cast to the enum, throws
		// IndexOutOfRangeException. Example: POINT_SHORTAGE is 16, so with English selected this
		// returns row 16, column 1, "Not enough points".
		return DIALOG_TEXT[(int)_type, language];
	}

	/// <summary>
	/// ゲームテキストの列挙体を渡すとゲームテキストが返る。
	/// </summary>
	public static string GetGameText(GAME_TEXT_TYPE _type){

		// Same language rule as GetDialogText: 0 unless the English check below sets it to 1.
		int language = 0;

		// Re-evaluated on each call, so label text follows the current result of
		// Define.IsEnglishLanguage().
		if(Define.IsEnglishLanguage())	language = 1;

		// Row is the enum value, valid only from 0 to 30. MAX or any larger cast value throws
		// IndexOutOfRangeException. Example: PLAY_NUM is 2, so with the check false this returns
		// row 2, column 0, "プレイ回数".
		return GAME_TEXT[(int)_type, language];
	}

	/// <summary>
	/// その他のテキストの列挙体を渡すとそのテキストが返る。
	/// </summary>
	public static string GetOtherText(OTHER_TEXT_TYPE _type){

		// Same two-way column choice as the other table getters: column 0 unless English is
		// reported.
		int language = 0;

		// This check also picks the store links, so the English column's links carry hl=en and the
		// column-0 links carry hl=ja.
		if(Define.IsEnglishLanguage())	language = 1;

		// Row is the enum value, valid only from 0 to 8. MAX throws IndexOutOfRangeException.
		// Example: APP_NAME is 0, so with English selected this returns row 0, column 1, "World
		// Spin".
		return OTHER_TEXT[(int)_type, language];
	}

	/// <summary>
	/// 利用規約テキストを取得
	/// </summary>
	public static string GetUserAgreementText() {
		// The long texts are separate fields, not table rows, so the same English check chooses
		// between two whole strings. Each string is a full multi-line document built from
		// NewLine-joined lines during static initialization.
		if(Define.IsEnglishLanguage())	return USER_AGREEMENT_EN;
		// Any result other than English falls through to the column-0-language agreement, matching
		// the default used by the table getters.
		return USER_AGREEMENT_JP;
	}

	/// <summary>
	/// サポートテキストを取得
	/// </summary>
	public static string GetSupportText() {
		// Chooses between the two support texts with the same check, evaluated again on each call
		// so it follows the current language.
		if(Define.IsEnglishLanguage())	return SUPPORT_TEXT_EN;
		// Returned when the English check is false, in line with the other getters. The text is
		// returned as one preformatted string whose line breaks are already embedded.
		return SUPPORT_TEXT_JP;
	}
}
