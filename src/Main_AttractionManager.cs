/*
 * Animates one or all of three park attractions, chosen by the type passed to StartAttraction.
 * StartAttraction activates the chosen anchor objects and runs their init steps, and each Update
 * then runs the matching per-frame step until paused. The roller coaster steers trains between
 * anchor points; their speed builds on descents, and the coaster resets after each lap. The
 * merry-go-round bobs its horses on sine waves with random phases, and the Ferris wheel spins its
 * frame while keeping its gondolas upright. Init and per-frame steps share the arrays, indices and
 * timers held in fields, and CalcManager.mCalcVector3 is a static scratch vector that each use
 * overwrites.
 */
using UnityEngine;

public class Main_AttractionManager : MonoBehaviour
{
	/// <summary>
	/// Values double as indices into mAttraction, so the inspector array must list the roller
	/// coaster, merry-go-round and Ferris wheel anchors in this order. ALL has no entry of its own.
	/// </summary>
	public enum ATTRACTION_TYPE
	{
		ROLLER_COASTER,
		MERRY_GO_ROUND,
		FERRIS_WHEEL,
		ALL,
	}
	private ATTRACTION_TYPE mAttractionType;

	[SerializeField][Header("ジェットコースター(移動速度)")]
	private float ROLLER_COASTER_MIN_SPEED = 1.0f;
	[SerializeField][Header("ジェットコースター(変速度)")]
	private float ROLLER_COASTER_ACCEL = 5.0f;
	/// <summary>
	/// Seconds the coaster waits at its start after each lap.
	/// </summary>
	private float RESTART_INTERVAL = 4.0f;
	private bool mStartFlg;

	[SerializeField][Header("アトラクションアンカー")]
	private GameObject[] mAttraction;			//すべてのアトラクション
	//ジェットコースター
	[Header("ジェットコースター(列車)")]
	[SerializeField]
	private Transform[] mRollerCoasterTrain;	//列車
	/// <summary>
	/// Start positions of the trains, captured at init and restored after each lap.
	/// </summary>
	private Vector3[] mRollerCoasterTrainDefPos;
	[SerializeField][Header("ジェットコースター(アンカー)")]
	private Transform[] mRollerCoasterAnchor;	//線路
	/// <summary>
	/// Cached target position that each train currently steers toward.
	/// </summary>
	private Vector3[] mRollerCoasterAnchorPos;
	private float mRollerCoasterMoveSpeed;		//移動速度
	/// <summary>
	/// Per-train index of the anchor that train is heading for; it wraps to 0 past the last anchor.
	/// </summary>
	private int[] mTrainAnchorNo;
	/// <summary>
	/// Countdown of the pause after a lap; while it is zero or above, the coaster does not move. It
	/// starts at 0, so the first coaster frame after start only counts it below zero.
	/// </summary>
	private float mRestartInterval;
	//メリーゴーランド
	[Header("メリーゴーランド")]
	[SerializeField]
	private GameObject mMerryGoRound;			//すべての馬(大本)
	[SerializeField][Header("馬")]
	private tk2dSpriteController[] mHorse;		//馬(それぞれ)
	private string HORSE_NAME_BASE = "main_merry_go_round_horse";
	[SerializeField][Header("縮小倍率")]
	private float SMALL_MAG;
	[SerializeField][Header("移動速度")]
	private float HORSE_MOVE_SPEED;
	[Header("移動範囲")]
	[SerializeField]
	private float HORSE_MOVE_RANGE;
	[SerializeField][Header("切り替えタイミング")]
	private float HORSE_CHANGE_INTERVAL;
	private Vector3[] mHorseDefPos;
	/// <summary>
	/// Per-horse phase in radians fed to Mathf.Sin; random starting values keep the horses from
	/// bobbing in step.
	/// </summary>
	private float[] mHorseTime;
	private int mHorseChangeCnt;
	private float mHorseInterval;
	//観覧車
	[SerializeField][Header("観覧車(フレーム)")]
	private Transform mFerrisWheelWheel;
	[SerializeField][Header("観覧車(ゴンドラ)")]
	private Transform[] mFerrisWheelGondola;
	[SerializeField][Header("観覧車回転速度")]
	private float mFerrisWheelRotSpeed;

	//全体

	private bool mPauseFlg;

	void Update()
	{
		// mStartFlg is set only at the end of StartAttraction, so no per-frame step runs before
		// its init has built the arrays it reads.
		if ((!mStartFlg) || (mPauseFlg)) {
			return;
		}

		switch (mAttractionType) {
		case ATTRACTION_TYPE.ROLLER_COASTER:
			//ジェットコースター
			StateRollerCoaster();
			break;
		case ATTRACTION_TYPE.MERRY_GO_ROUND:
			//メリーゴーランド
			StateMerryGoRound();
			break;
		case ATTRACTION_TYPE.FERRIS_WHEEL:
			//観覧車
			StateFerrisWheel();
			break;
		// Covers ALL and any out-of-range value, matching the default branch in StartAttraction.
		default:
			StateMerryGoRound();
			StateRollerCoaster();
			StateFerrisWheel();
			break;
		}
	}

	/**
	 * アトラクション開始
	 */
	public void StartAttraction(int _type)
	{
		// The type is stored before any init runs because the merry-go-round and Ferris wheel
		// inits check for ALL. Any _type outside 0–2 still inits all three attractions, but only
		// the exact ALL value (3) applies their shrink and shift.
		mAttractionType = (ATTRACTION_TYPE)_type;
		switch (mAttractionType) {
		case ATTRACTION_TYPE.ROLLER_COASTER:
			StateRollerCoasterInit();
			Debug.Log("ROLLER_COASTER");
			break;
		case ATTRACTION_TYPE.MERRY_GO_ROUND:
			StateMerryGoRoundInit();
			Debug.Log("MERRY_GO_ROUND");
			break;
		case ATTRACTION_TYPE.FERRIS_WHEEL:
			StateFerrisWheelInit();
			Debug.Log("FERRIS_WHEEL");
			break;
		case ATTRACTION_TYPE.ALL:
		default:
			StateMerryGoRoundInit();
			StateRollerCoasterInit();
			StateFerrisWheelInit();
			Debug.Log("ALL");
			break;
		}

		mStartFlg = true;
	}

	//-------------------------------------------------------	ジェットコースター
	private void StateRollerCoasterInit()
	{
		mAttraction[(int)ATTRACTION_TYPE.ROLLER_COASTER].SetActive(true);

		// Every train starts out heading for anchor 0.
		mTrainAnchorNo = new int[mRollerCoasterTrain.Length];
		for (int i = 0; i < mTrainAnchorNo.Length; i++) {
			mTrainAnchorNo[i] = 0;
		}

		mRollerCoasterAnchorPos = new Vector3[mRollerCoasterAnchor.Length];
		for (int i = 0; i < mRollerCoasterAnchor.Length; i++) {
			// Every target starts at anchor 0's position, matching the zeroed indices above.
			mRollerCoasterAnchorPos[i] = mRollerCoasterAnchor[0].position;
		}

		mRollerCoasterTrainDefPos = new Vector3[mRollerCoasterTrain.Length];
		for (int i = 0; i < mRollerCoasterTrainDefPos.Length; i++) {
			mRollerCoasterTrainDefPos[i] = mRollerCoasterTrain[i].position;
		}
		// Launch speed, also restored after each lap.
		mRollerCoasterMoveSpeed = 10.0f;
	}
	private void StateRollerCoaster()
	{
		//一定時間の停止中
		if (mRestartInterval >= 0.0f)
		{
			mRestartInterval -= Time.deltaTime;
			return;
		}


		//疑似ジェットコースター
		mRollerCoasterMoveSpeed += (mRollerCoasterTrain[0].position.y - mRollerCoasterAnchor[mTrainAnchorNo[0]].position.y) * ROLLER_COASTER_ACCEL;
		// The floor keeps climbing trains from stalling or reversing.
		if (mRollerCoasterMoveSpeed < ROLLER_COASTER_MIN_SPEED) {
			mRollerCoasterMoveSpeed = ROLLER_COASTER_MIN_SPEED;
		}

		for (int i = 0; i < mRollerCoasterTrain.Length; i++) {
			// Each train moves straight toward its cached target at the shared speed, so all
			// trains travel at the same rate.
			mRollerCoasterTrain[i].position += Vector3.Normalize(mRollerCoasterAnchorPos[i] - mRollerCoasterTrain[i].position) * mRollerCoasterMoveSpeed * Time.deltaTime;

			// A train within 10 units of its anchor counts as arrived and retargets the next
			// anchor, wrapping to 0 after the last.
			if (Vector3.Distance(mRollerCoasterTrain[i].position, mRollerCoasterAnchor[mTrainAnchorNo[i]].position) <= 10.0f) {
				mTrainAnchorNo[i] = (mTrainAnchorNo[i] + 1) % mRollerCoasterAnchor.Length;
				mRollerCoasterAnchorPos[i] = mRollerCoasterAnchor[mTrainAnchorNo[i]].position;

				//最初のアンカーへ戻ったら再加速
				if (mTrainAnchorNo[0] == 0) {
					mRestartInterval = RESTART_INTERVAL;

					for (int j = 0; j < mTrainAnchorNo.Length; j++) {
						mTrainAnchorNo[j] = 0;
					}

					for (int j = 0; j < mRollerCoasterAnchor.Length; j++) {
						mRollerCoasterAnchorPos[j] = mRollerCoasterAnchor[0].position;
					}

					for (int j = 0; j < mRollerCoasterTrainDefPos.Length; j++) {
						mRollerCoasterTrain[j].position = mRollerCoasterTrainDefPos[j];
					}

					mRollerCoasterMoveSpeed = 10.0f;
					break;
				}
			}

			// Turns the train's z angle toward its target. Atan2 gives the heading in degrees, the
			// +180 turns it to the opposite direction, and LerpAngle eases by a fraction that
			// grows with speed: at speed 10 and 60 fps that is 10 × 0.035 / 60 ≈ 0.006 per frame.
			mRollerCoasterTrain[i].rotation = Quaternion.Euler(0.0f,
			                                                   0.0f,
			                                                   Mathf.LerpAngle(mRollerCoasterTrain[i].rotation.eulerAngles.z,
			                                                                   Mathf.Rad2Deg * Mathf.Atan2(mRollerCoasterAnchorPos[i].y - mRollerCoasterTrain[i].position.y,
			                                                                                               mRollerCoasterAnchorPos[i].x - mRollerCoasterTrain[i].position.x) + 180.0f,
			                                                                   mRollerCoasterMoveSpeed * 0.035f * Time.deltaTime));
		}
	}

	//-------------------------------------------------------	メリーゴーランド
	private void StateMerryGoRoundInit()
	{
		mAttraction[(int)ATTRACTION_TYPE.MERRY_GO_ROUND].SetActive(true);
		//全部のアトラクションのときはメリーゴーランドを少し小さく
		if (mAttractionType == ATTRACTION_TYPE.ALL) {
			// This multiplies the current scale, so each further start in ALL mode shrinks the
			// merry-go-round again.
			mMerryGoRound.transform.localScale *= SMALL_MAG;
		}

		mHorseTime = new float[mHorse.Length];
		mHorseDefPos = new Vector3[mHorse.Length];
		for (int i = 0; i < mHorseTime.Length; i++) {
			mHorseTime[i] = Random.Range(0.0f, Mathf.PI * 2);
		}
		for (int i = 0; i < mHorseDefPos.Length; i++) {
			// Rest positions are read at init and the bobbing is added to them, so the horses must
			// be in place when the attraction starts.
			mHorseDefPos[i] = mHorse[i].transform.localPosition;
		}
		mHorseInterval = HORSE_CHANGE_INTERVAL;
	}
	private void StateMerryGoRound()
	{
		//上下に動く変位量更新
		for (int i = 0; i < mHorseTime.Length; i++) {
			// HORSE_MOVE_SPEED is the phase advance in radians per second; at π, each horse
			// completes one full up-and-down cycle every 2 seconds.
			mHorseTime[i] += HORSE_MOVE_SPEED * Time.deltaTime;
		}

		mHorseInterval -= Time.deltaTime;
		//馬を上下に動かします
		for (int i = 0; i < mHorse.Length; i++) {
			CalcManager.mCalcVector3 = mHorseDefPos[i];
			// The offset swings between −HORSE_MOVE_RANGE and +HORSE_MOVE_RANGE around the rest
			// height, while x and z keep their rest values.
			CalcManager.mCalcVector3.y += Mathf.Sin(mHorseTime[i]) * HORSE_MOVE_RANGE;
			mHorse[i].transform.localPosition = CalcManager.mCalcVector3;
		}
	}

	//-------------------------------------------------------	観覧車
	private void StateFerrisWheelInit()
	{
		mAttraction[(int)ATTRACTION_TYPE.FERRIS_WHEEL].SetActive(true);
		//全部のアトラクションのときは観覧車を右に
		if (mAttractionType == ATTRACTION_TYPE.ALL) {
			// Starting from zero means only x carries the 200-unit shift to the right.
			CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
			CalcManager.mCalcVector3.x = 200.0f;
			mAttraction[(int)ATTRACTION_TYPE.FERRIS_WHEEL].transform.position += CalcManager.mCalcVector3;

			// After the shift, local y is zeroed, which places the wheel at its parent's vertical
			// origin.
			CalcManager.mCalcVector3 = mAttraction[(int)ATTRACTION_TYPE.FERRIS_WHEEL].transform.localPosition;
			CalcManager.mCalcVector3.y = 0.0f;
			mAttraction[(int)ATTRACTION_TYPE.FERRIS_WHEEL].transform.localPosition = CalcManager.mCalcVector3;
		}
	}
	private void StateFerrisWheel()
	{
		// A negative z angle turns the frame clockwise at mFerrisWheelRotSpeed degrees per second.
		mFerrisWheelWheel.Rotate(0.0f, 0.0f, -mFerrisWheelRotSpeed * Time.deltaTime);
		for (int i = 0; i < mFerrisWheelGondola.Length; i++) {
			// Resetting each gondola's world rotation to identity every frame cancels the rotation
			// it inherits from the frame, so the gondolas hang upright.
			mFerrisWheelGondola[i].rotation = Quaternion.Euler(CalcManager.mVector3Zero);
		}
	}

	public void SetPauseFlg(bool _flg)
	{
		// While true, Update returns at once and every attraction freezes, including the coaster's
		// restart countdown.
		mPauseFlg = _flg;
	}
}
