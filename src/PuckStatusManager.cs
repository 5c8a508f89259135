using UnityEngine;

/// <summary>
/// Static lookups for puck and eraser stats, plus the PlayerPrefs keys that hold the player's
/// choices. Every setter calls PlayerPrefs.Save, so a choice is written at once rather than at
/// application quit.
/// </summary>
public class PuckStatusManager : MonoBehaviour {
	//パックのタイプ獲得時に保存し、ゲーム中使用するパックのNOを保存する
	//オンライン対戦は常に最新を入手したパックフラグを持つ
	static string PREF_PACK_TYPE= "PREF_PACK_TYPE";
	//色状態状態でカテゴリー保存する。
	static string PREF_ERASER_COLOR_TYPE= "PREF_ERASER_COLOR_TYPE";
    /// <summary>
    /// The online colour is never stored under this exact key; the getter and setter append 0 or 1
    /// to it.
    /// </summary>
    static string PREF_ONLINE_ERASER_COLOR_TYPE = "PREF_ONLINE_ERASER_COLOR_TYPE";

	//お試しモードイレイサー
	//手前
	static string ERASER_TYPE_PLAYER1= "ERASER_TYPE_PLAYER1";
	//右奥
	static string ERASER_TYPE_PLAYER2= "ERASER_TYPE_PLAYER2";
	//対面
	static string ERASER_TYPE_PLAYER3= "ERASER_TYPE_PLAYER3";
	//左
	static string ERASER_TYPE_PLAYER4= "ERASER_TYPE_PLAYER4";

	/// <summary>
	/// These bounds are public static fields rather than const, so any script can reassign them at
	/// runtime.
	/// </summary>
	public static float PUCK_SPEED_MIN = 100f;
	public static float PUCK_SPEED_MAX = 200f;
	public static float PUCK_POWER_MIN = 1f;
	public static float PUCK_POWER_MAX = 10f;
	public static float PUCK_STOCK_MIN = 150f;
	public static float PUCK_STOCK_MAX = 200f;

	static string PREF_HARD_ERASER_TYPE= "PREF_HARD_ERASER_TYPE";

	/// <summary>
	/// Members take the implicit values 0 to 5 in declaration order. Inserting or reordering one
	/// renumbers every later member and any integer already stored or compared against it.
	/// </summary>
	public enum SPECIAL_ABILITY{
		NONE,
		SPIN_SHOT,
		MINIMUM,
        INVALIDITY_WARP,
        BREAK_CLYSTAL,
        HEAL_STOCK,
	}

    // id = 1はデフォルトパワー(１つも強化していない)
    // id = 2〜はパワー強化している
    static PuckStatus[] mPuckStatus = new PuckStatus[] {
		//通常パック
        //Power:1-10 3.5;5.0
        //Speed:100-200 16.25/50.0;18.75
        //Stock:150-200 9.5;10.0
        
        //温泉No.3　青齢の温泉　No.5
        new PuckStatus(150.0f, 0.1f, 50,     1, 0, 150.0f, true),
		//温泉No.10　ブラックホール　No.6
        new PuckStatus(150.0f, 0.1f, 50,     1, 1, 150.0f, true),
		//温泉No.8　テヒオンダ平和の湖　No.7
        new PuckStatus(140.0f, 0.15f, 40,    1, 2, 125.0f, true),
        
		//パック体験パック
		//温泉No.6 スカイリゾート馬連山　No.44
        new PuckStatus(150.0f, 0.1f, 50,     1, 3, 150.0f, true),
		//温泉No.4 アトラティカ秘境の島　No.19
        new PuckStatus(150.0f, 0.3f, 50,     1, 4, 150.0f, true),
		//温泉No.3　青齢の温泉　No.5
        new PuckStatus(90.0f, 0.25f, 30,     1, 5, 90.0f, true),
		//温泉No.1 それ風の憩い亭　No.29
        new PuckStatus(130.0f, 0.1f, 30,     1, 6, 100.0f, false),
        
		//ステージパックTWO
		//風景No.2 夕陽の湖　No.23
        new PuckStatus(150.0f, 0.1f, 40,     1, 7, 140.0f, true),
		//風景No.18 秋寂しの森　No.37
        new PuckStatus(130.0f, 0.2f, 30,     1, 8, 120.0f, true),
		//風景No.1　スウィートピークス　No.47
        new PuckStatus(110.0f, 0.2f, 30,     1, 9, 80.0f, true),
		//風景No.28 ラピスラズリの庭園　No.64
        new PuckStatus(120.0f, 0.2f, 20,     1, 10, 90.0f, true),
		//風景No.16 朝霧の港町　No.30        
		new PuckStatus(130.0f, 0.2f, 30,     1, 11, 110.0f, true),
		//風景No.7 小高い崖　No.32        
		new PuckStatus(130.0f, 0.2f, 30,     1, 12, 100.0f, true),
		//風景No.34 乱気の渓谷　No.25        
		new PuckStatus(135.0f, 0.23f, 30,    1, 13, 115.0f, true),
		//風景No.29 ムニャムニャベータ　No.9        
		new PuckStatus(140.0f, 0.2f, 15,    1, 14, 90.0f, true),
		//風景No.10 夏夜の月　No.22        
		new PuckStatus(100.0f, 0.25f, 25,    1, 15, 90.0f, true),
		//テスト      
		new PuckStatus(135f, 0.25f, 20,  1, 16, 100f, true),
		//テスト      
		new PuckStatus(120f, 0.36f, 20,  1, 17, 70f, false),
		//風景No.4 夜景　No.18              
		new PuckStatus(120.0f, 0.2f, 20,    1, 18, 80.0f, true),
		//風景No.35 穴場の爆弾　No.66              
		new PuckStatus(140.0f, 0.2f, 30,    1, 19, 130.0f, true),
		//風景 辛夷の雨　No.41              
		new PuckStatus(120.0f, 0.28f, 10,    1, 20, 70.0f, true),
		//風景 雪ん子の故郷　No.51              
		new PuckStatus(150.0f, 0.1f, 30,    1, 21, 100.0f, true),
		//風景 触らぬ神に祟りなし　No.52              
		new PuckStatus(150.0f, 0.13f, 30,    1, 22, 100.0f, true),
		//風景 活火山のイルミ　No.53              
		new PuckStatus(150.0f, 0.15f, 30,    1, 23, 100.0f, true),
		//風景 カピバラ大革命　No.54              
		new PuckStatus(150.0f, 0.13f, 30,    1, 24, 100.0f, true),
		//風景 朝焼けの宮殿　No.55              
		new PuckStatus(100.0f, 0.2f, 40,    1, 25, 90.0f, true),
		//風景 潜水艦の中　No.56              
		new PuckStatus(130.0f, 0.3f, 20,    1, 26, 100.0f, true),
		//風景 コホスの小径　No.57              
		new PuckStatus(100.0f, 0.3f, 10,    1, 27, 70.0f, true),
		//風景 グラスアプリ　No.62              
		new PuckStatus(100.0f, 0.32f, 15,    1, 28, 90.0f, true),
		//風景 迷子のパステルシティ　No.63              
		new PuckStatus(110.0f, 0.25f, 20,    1, 29, 80.0f, true),
		//風景 植物のファンタジア　No.65              
		new PuckStatus(110.0f, 0.25f, 25,    1, 30, 90.0f, true),
		//風景 絶景ラグーン　No.68              
		new PuckStatus(100.0f, 0.2f, 15,    1, 31, 80.0f, true),
		//風景 ロリポップリゾート　No.70              
		new PuckStatus(120.0f, 0.26f, 20,    1, 32, 80.0f, true),
		//風景 秋の採れたて　No.71              
		new PuckStatus(110.0f, 0.25f, 20,    1, 33, 70.0f, true),
		//風景 グレイシャーリゾート　No.77              
		new PuckStatus(140.0f, 0.13f, 30,    1, 34, 90.0f, true),
		//風景 溟海の柩　No.80              
		new PuckStatus(110.0f, 0.20f, 30,    1, 35, 80.0f, true),
		//しぜんの花 オープンビューティ　No.12              
		new PuckStatus(150.0f, 0.1f, 40,    1, 36, 90.0f, true),
		//しぜんの花 ノーブルシクラメン　No.13              
		new PuckStatus(150.0f, 0.15f, 40,    1, 37, 90.0f, true),
		//しぜんの花 ヴェールチューリップ　No.14              
		new PuckStatus(140.0f, 0.2f, 40,    1, 38, 90.0f, true),
		//しぜんの花 フロストブロッサム　No.15              
		new PuckStatus(130.0f, 0.2f, 25,    1, 39, 90.0f, true),
		//しぜんの花 ネイチャーアロマ　No.16              
		new PuckStatus(140.0f, 0.15f, 30,   1, 40, 90.0f, true),
		//しぜんの花 トロピカルジュース　No.17              
		new PuckStatus(145.0f, 0.17f, 40,   1, 41, 90.0f, true),
		//しぜんの花 バイオレットライラック　No.18              
		new PuckStatus(110.0f, 0.15f, 30,   1, 42, 90.0f, true),
		//しぜんの花 スノーホワイト　No.19              
		new PuckStatus(120.0f, 0.2f, 30,    1, 43, 100.0f, true),
		//しぜんの花 マーメイドリリー　No.20              
		new PuckStatus(120.0f, 0.2f, 30,    1, 44, 100.0f, true),
		//しぜんの花 レグルスクローバー　No.21              
		new PuckStatus(145.0f, 0.15f, 40,   1, 45, 90.0f, true),
		//しぜんの花 フェアリードレス　No.22              
		new PuckStatus(130.0f, 0.2f, 40,    1, 46, 100.0f, true),
		//しぜんの花 ファンタジアフラワー　No.23              
		new PuckStatus(135.0f, 0.2f, 40,    1, 47, 80.0f, true),
		//しぜんの花 メタリックローズ　No.24              
		new PuckStatus(150.0f, 0.2f, 50,    1, 48, 130.0f, true),
		//しぜんの花 キャトルブーケ　No.25              
		new PuckStatus(140.0f, 0.22f, 50,   1, 49, 120.0f, true),
		//しぜんの花 シックカトレア　No.26              
		new PuckStatus(150.0f, 0.2f, 40,    1, 50, 130.0f, true),
		//しぜんの花 ハイビスカス劇場　No.27              
		new PuckStatus(145.0f, 0.15f, 25,   1, 51, 125.0f, true),
		//しぜんの花 インモータルアザレア　No.28              
		new PuckStatus(150.0f, 0.2f, 20,    1, 52, 115.0f, true),
		//しぜんの花 フローラルポインセチア　No.29              
		new PuckStatus(150.0f, 0.2f, 20,    1, 53, 115.0f, true),
		//しぜんの花 ココロエール　No.49              
		new PuckStatus(120.0f, 0.1f, 30,    1, 54, 80.0f, true),
		//しぜんの花 ブライトアジサイ　No.50              
		new PuckStatus(150.0f, 0.1f, 40,    1, 55, 90.0f, true),
		//しぜんの花 ネムリソウ　No.51              
		new PuckStatus(155.0f, 0.1f, 50,    1, 56, 100.0f, true),
		//しぜんの花 ダフィーポピー　No.52              
		new PuckStatus(140.0f, 0.2f, 25,    1, 57, 90.0f, true),
		//しぜんの花 アイビー魂　No.70              
		new PuckStatus(140.0f, 0.15f, 40,    1, 58, 80.0f, true),
		//しぜんの花 スノーロータス　No.71              
		new PuckStatus(130.0f, 0.2f, 20,    1, 59, 90.0f, true),
		//属性島 日なたぼっこの巣　No.13              
		new PuckStatus(140.0f, 0.2f, 40,  1, 60, 130.0f, true),
		//属性島 夜更かし白梟のねぐら　No.14              
		new PuckStatus(135.0f, 0.2f, 40,    1, 61, 120.0f, true),
		//属性島 サンセットレッド　No.15              
		new PuckStatus(150.0f, 0.22f, 40,   1, 62, 130.0f, true),
		//属性島 きみどりファジーキウイ　No.16              
		new PuckStatus(150.0f, 0.12f, 40,   1, 63, 120.0f, true),
		//属性島 ポケットパンプキン　No.17              
		new PuckStatus(140.0f, 0.15f, 20,   1, 64, 115.0f, true),
		//属性島 くすくすチェリー　No.18              
		new PuckStatus(140.0f, 0.2f, 40,    1, 65, 130.0f, true),
		//属性島 うすむらさきフォンダン　No.19              
		new PuckStatus(135.0f, 0.17f, 40,    1, 66, 80.0f, true),
		//属性島 ふつふつさいころキャラメル　No.20              
		new PuckStatus(150.0f, 0.2f, 40,    1, 67, 90.0f, true),
		//属性島 しゅわしゅわメロンソーダ　No.21              
		new PuckStatus(140.0f, 0.2f, 50,    1, 68, 100.0f, true),
		//属性島 しろりんごシャーベット　No.22              
		new PuckStatus(140.0f, 0.17f, 40,   1, 69, 90.0f, true),
		//属性島 みじかむトロピカルフルーツ　No.23              
		new PuckStatus(140.0f, 0.25f, 40,   1, 70, 120.0f, true),
		//属性島 かがやきふらははのたまご　No.24              
		new PuckStatus(140.0f, 0.25f, 40,   1, 71, 120f, true),
		//属性島 あッはふカカオポエム　No.25              
		new PuckStatus(140.0f, 0.25f, 40,   1, 72, 120f, true),
		//属性島 にぎやかミント　No.26              
		new PuckStatus(140.0f, 0.25f, 40,   1, 73, 120f, true),
		//属性島 ヒゲの生き霊　No.27              
		new PuckStatus(140.0f, 0.2f, 40,   1, 74, 120f, true),
		//属性島 とうめいハニー　No.28              
		new PuckStatus(140.0f, 0.17f, 40,   1, 75, 120f, true),
		//属性島 キャセロールの孤独　No.38              
		new PuckStatus(130.0f, 0.2f, 40,   1, 76, 80f, true),
		//属性島 憩いの崖　No.39              
		new PuckStatus(150.0f, 0.2f, 40,   1, 77, 90f, true),
		//属性島 みどりのカーテン　No.40              
		new PuckStatus(140.0f, 0.16f, 50,   1, 78, 100f, true),
		//属性島 ポームスネーク　No.41              
		new PuckStatus(140.0f, 0.15f, 40,   1, 79, 90f, true),
		//属性島 ジとジとのシュウウ　No.42              
		new PuckStatus(130.0f, 0.15f, 40,   1, 80, 90f, true),
		//属性島 ギッギのジレンマ　No.43              
		new PuckStatus(130.0f, 0.15f, 40,   1, 81, 90f, true),
		//属性島 ほんのりサボテン　No.44              
		new PuckStatus(140.0f, 0.2f, 40,   1, 82, 90f, true),
		//属性島 のんびりサボテン　No.45              
		new PuckStatus(140.0f, 0.22f, 40,   1, 83, 90f, true),
		//属性島 インテリア　No.66              
		new PuckStatus(140.0f, 0.15f, 40,  1, 84, 120f, true),
		//属性島 スイーツ部　No.67              
		new PuckStatus(140.0f, 0.15f, 40,   1, 85, 120f, true),
		//属性島 ミラーゼオメトリー　No.68              
		new PuckStatus(150.0f, 0.15f, 40, 1,  86, 90,  true),
		//属性島 他人ごと　No.69              
		new PuckStatus(140.0f, 0.17f, 40,   1, 87, 90f, true),
		//属性島 スリーピースナイフ　No.70              
		new PuckStatus(140.0f, 0.17f, 40,   1, 88, 90f, true),
		//属性島 ロックフェイス　No.71              
		new PuckStatus(140.0f, 0.20f, 40,   1, 89, 90f, true),
		//属性島 終りの始まり 天寿を全うする　No.72              
		new PuckStatus(150.0f, 0.17f, 40,   1, 90, 90f, true),
		//属性島 明かりのスタジアム　No.73              
		new PuckStatus(150.0f, 0.18f, 40,   1, 91, 90f, true),
		//属性島 忍者スクール　No.92              
		new PuckStatus(147.0f, 0.15f, 40,   1, 92, 90f, true),
		//属性島 こころぷるむるリーフ　No.93              
		new PuckStatus(150.0f, 0.16f, 40,   1, 93, 90f, true),
		//属性島 パーフェクトブック　No.94              
		new PuckStatus(147.0f, 0.16f, 40,   1, 94, 120f, true),
		//属性島 ルートヴィヒメス　No.95              
		new PuckStatus(150.0f, 0.17f, 40,   1, 95, 120f, true),
		//属性島 こもれびミスト　No.96              
		new PuckStatus(150.0f, 0.18f, 40,   1, 96, 90f, true),
		//属性島 バターのパワーらあめん　No.97              
		new PuckStatus(150.0f, 0.18f, 40,   1, 97, 90f, true),
		//属性島 そのまま進んでください　No.98              
		new PuckStatus(150.0f, 0.18f, 40,   1, 98, 90f, true),
		//属性島 のこされルーポ　No.99              
		new PuckStatus(150.0f, 0.17f, 40,   1, 99, 90f, true),
		//属性島 工場新聞　No.110              
		new PuckStatus(140.0f, 0.14f, 40,  1, 100, 120f, true),
		//属性島 おかえり、のこされルーポ。　No.111              
		new PuckStatus(140.0f, 0.14f, 40,  1, 101, 120f, true),
		//属性島 自動販売機　No.112              
		new PuckStatus(140.0f, 0.18f, 30,   1, 102, 90f, true),
		//属性島 回転焼工場　No.113              
		new PuckStatus(130.0f, 0.18f, 20,   1, 103, 90f, true),
		//属性島 決戦セット　No.114              
		new PuckStatus(130.0f, 0.22f, 20,   1, 104, 90f, true),
		//属性島 学習教材の笛の音　No.156              
		new PuckStatus(147.0f, 0.15f, 40,   1, 105, 90f, true),
		//属性島 体操場　No.157              
		new PuckStatus(145.0f, 0.20f, 30,    1, 106, 90f, true),
		//属性島 体操場　No.157              
		new PuckStatus(150.0f, 0.17f, 40,    1, 107, 90f, true),
		//属性島 事務員の君　No.171              
		new PuckStatus(147.0f, 0.16f, 40,    1, 108, 90f, true),
		//属性島 りらーっくすルーム　No.172              
		new PuckStatus(150.0f, 0.18f, 40,    1, 109, 90f, true),
		//属性島 通行止の意味　No.173              
		new PuckStatus(150.0f, 0.18f, 40,    1, 110, 90f, true),
		//バトルルーム 空間と、かねのくに0　No.112              
		new PuckStatus(151.0f, 0.15f, 50,    1, 111, 155f, true),
		//バトルルーム 空間と、かねのくに1　No.113              
		new PuckStatus(152.0f, 0.16f, 50,    1, 112, 155f, true),
		//バトルルーム 空間と、かねのくに2　No.114              
		new PuckStatus(153.0f, 0.17f, 50,    1, 113, 155f, true),
		//バトルルーム 空間と、かねのくに3　No.115              
		new PuckStatus(154.0f, 0.18f, 50,    1, 114, 155f, true),
		//バトルルーム 空間と、かねのくに4　No.116              
		new PuckStatus(155.0f, 0.19f, 50,    1, 115, 155f, true),
		//バトルルーム 空間と、かねのくに5　No.111              
		new PuckStatus(160.0f, 0.2f, 50,    1, 116, 155f, true),
		//コラボしぜんの花 シャロンの芽　No.57              
		new PuckStatus(140.0f, 0.14f, 40,  1, 117, 90f, true),
		//コラボしぜんの花 シャロンの実　No.58             
		new PuckStatus(140.0f, 0.15f, 40,  1, 118, 90f, true),
		//コラボ属性島 No.119             
		new PuckStatus(147.0f, 0.15f, 40,  1, 119, 90, true),
		//コラボ属性島 No.120             
		new PuckStatus(147.0f, 0.15f, 40,  1, 120, 90, true),
    };
	
	/// <summary>
	/// In both this table and mPuckStatus, the fifth constructor argument equals the row's array
	/// index (0 to 120 there, 0 to 5 here). Lookups go by array position, so a new row must be
	/// appended with the next number. Inserting a row in the middle shifts every saved number after
	/// it.
	/// </summary>
	static PuckStatus[] mHardEraserStatus= new PuckStatus[]{
		new PuckStatus(150.0f,0.1f,50,1,0, 150f,true),
		new PuckStatus(140.0f,0.15f,40,1,1, 125f,true),
		new PuckStatus(150.0f,0.1f,50,1,2, 150f,true),
		new PuckStatus(150.0f,0.1f,50,1,3, 150f,true),
		new PuckStatus(150.0f,0.1f,50,1,4, 150f,true),
		new PuckStatus(150.0f,0.1f,50,1,5, 150f,true),
	};

	
	//ゲームにセットされているパックステータスを取得
	public static PuckStatus GetPuckStatus(int _no = -1){
		// -1 means "use the stored choice", and any other value is used directly as an index.
		// Indices outside 0 to 120 throw IndexOutOfRangeException. That includes other negatives
		// and a saved number beyond the table.
		if(_no == -1){
			_no = GetUsePuckNo();
	    }
	    return mPuckStatus[_no];
	}
	
	/// <summary>
	/// Same rule as GetPuckStatus, but against the six-row hard eraser table, so valid indices are
	/// 0 to 5.
	/// </summary>
	public static PuckStatus GetHardEraserStatus(int _no = -1){
		if(_no == -1){
			_no = GetHardUseEraserNo();
		}
	return mHardEraserStatus[_no];
	}
	
	//獲得したパックを使うためにタイプに保存
	public static int GetUsePuckNo(){
		// With nothing saved, the default 0 selects the first row of mPuckStatus. The value is
		// returned without a check against the table length.
		return PlayerPrefs.GetInt(PREF_PACK_TYPE, 0);
	}
	
	/// <summary>
	/// The number is stored as given. GetPuckStatus later uses it as an array index, so it must lie
	/// within mPuckStatus.
	/// </summary>
	public static void SetUsePuckNo(int _no){
		PlayerPrefs.SetInt(PREF_PACK_TYPE,_no);
		PlayerPrefs.Save();
	}
	
	public static int GetHardUseEraserNo(){
		// Defaults to 0, the first hard eraser row, when nothing has been saved.
		return PlayerPrefs.GetInt(PREF_HARD_ERASER_TYPE, 0);
	}
	
	public static void SetHardUseEraserNo(int _no){
		PlayerPrefs.SetInt(PREF_HARD_ERASER_TYPE,_no);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Colour type 0 is returned when no colour has been saved.
	/// </summary>
	public static int GetUseEraserColor(){
		return PlayerPrefs.GetInt(PREF_ERASER_COLOR_TYPE, 0);
	}

	public static void SetUseEraserColor(int _type){
		PlayerPrefs.SetInt(PREF_ERASER_COLOR_TYPE, _type);
		PlayerPrefs.Save();
	}

    public static int GetOnlineUseEraserColor( bool myFlg )
    {
        // Convert.ToInt64(bool) yields 1 or 0, and that digit is appended to the key. True reads
        // "PREF_ONLINE_ERASER_COLOR_TYPE1" and false reads "PREF_ONLINE_ERASER_COLOR_TYPE0", so
        // the two cases keep separate saved colours.
        return PlayerPrefs.GetInt( PREF_ONLINE_ERASER_COLOR_TYPE + System.Convert.ToInt64( myFlg ), 0 );
    }

    public static void SetOnlineUseEraserColor( int _type , bool myFlg )
    {
        // The key must be built the same way as in GetOnlineUseEraserColor, or the value lands
        // where the getter never looks.
        PlayerPrefs.SetInt( PREF_ONLINE_ERASER_COLOR_TYPE + System.Convert.ToInt64( myFlg ), _type );
        PlayerPrefs.Save();
    }
	
	
	/// <summary>
	/// Seats 0 to 3 map to ERASER_TYPE_PLAYER1 to ERASER_TYPE_PLAYER4. Any other seat number skips
	/// PlayerPrefs and returns 0, as does a seat with nothing saved.
	/// </summary>
	public static int GetMultiUseEraserNo(int _playerNo){
		int type = 0;
		
		switch(_playerNo){
		case 0:
			type = PlayerPrefs.GetInt(ERASER_TYPE_PLAYER1, 0);
			break;
		case 1:
			type = PlayerPrefs.GetInt(ERASER_TYPE_PLAYER2, 0);
			break;
		case 2:
			type = PlayerPrefs.GetInt(ERASER_TYPE_PLAYER3, 0);
			break;
		case 3:
			type = PlayerPrefs.GetInt(ERASER_TYPE_PLAYER4, 0);
			break;
		}
		
		return type;
	}
	
	/// <summary>
	/// A seat number outside 0 to 3 stores nothing, but Save still runs.
	/// </summary>
	public static void SetMultiUseEraserNo(int _playerNo, int _eraserNo){
		switch(_playerNo){
		case 0:
			PlayerPrefs.SetInt(ERASER_TYPE_PLAYER1, _eraserNo);
			break;
		case 1:
			PlayerPrefs.SetInt(ERASER_TYPE_PLAYER2, _eraserNo);
			break;
		case 2:
			PlayerPrefs.SetInt(ERASER_TYPE_PLAYER3, _eraserNo);
			break;
		case 3:
			PlayerPrefs.SetInt(ERASER_TYPE_PLAYER4, _eraserNo);
			break;
		}
		PlayerPrefs.Save();
	}
}
