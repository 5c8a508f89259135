/*
 * A drifting balloon that bounces off other balloons and walls by flipping velocity components in
 * its trigger callback, and bursts when touched. SetBalloonNo picks its texture and color index,
 * and MoveStart gives it a starting velocity, toward an optional center anchor. TouchBalloon swaps
 * in a tinted burst sprite, which Update destroys after half a second. Awake caches the sprite and
 * rigidbody that every other method uses, and SetGameEndFlg freezes the physics.
 */
using UnityEngine;

public class Main_Balloon : MonoBehaviour
{
	/// <summary>
	/// Tint per balloon number. TouchBalloon indexes this array with mBalloonNo, so balloon numbers
	/// must stay within its four entries.
	/// </summary>
	private Color[] COLOR = new Color[]
	{
		new Color(0.85490196078431372549019607843137f, 0.1647058823529411764705882352941f, 0.0823529411764705882352940f),
		new Color(1.0f,0.93725490196078431372549019607843f,0.0f),
		new Color(0.0f,0.6588235294117647058823529411765f,0.20784313725490196078431372549020f),
		new Color(0.0f,0.6745098039215686274509803921569f,0.86666666666666666666666666666667f),
	};
	private float DESTROY_TIME = 0.5f;
	private tk2dSpriteController mSprite;
	private Rigidbody mRigidbody;

	[SerializeField][Header("移動速度(範囲)")]
	private Vector2 MOVE_SPEED;
    private float mMoveSpeed;
 
	private int mBalloonNo;

	private bool mGameEndFlg;

	private bool mRuptureFlg;
	private float mRuptureTime;
	private Transform mCenter;
	private bool mHitFlg;

	public void Awake()
	{
		mSprite = GetComponent<tk2dSpriteController>();
		mRigidbody = GetComponent<Rigidbody>();
	}

	void Update()
	{
		if (mGameEndFlg) {
			// Game end takes priority, so a burst balloon does not run its destroy countdown while
			// the flag is set.
			mRigidbody.isKinematic = true;
		} else if (mRuptureFlg) {
			mRuptureTime += Time.deltaTime;
			if (mRuptureTime >= DESTROY_TIME) {
				Destroy(gameObject);
			}
		}
	}

	public void TouchBalloon()
	{
		mSprite.TextureName = "main_rupture";
		// The burst sprite is tinted with the balloon's own color so it matches the balloon that
		// burst.
		mSprite.SpriteColor = COLOR[mBalloonNo];
		// Stops the balloon where it burst; Update removes it once DESTROY_TIME has passed.
		mRigidbody.velocity = CalcManager.mVector3Zero;
		mRuptureFlg = true;
	}

	public Vector3 GetSize()
	{
		return mSprite.GetSize();
	}

	public void SetSizeMag(float _scale)
	{
		// This multiplies the current scale, so repeated calls compound: two calls with 0.5 leave
		// a quarter of the original size.
		mSprite.ScaleX *= _scale;
		mSprite.ScaleY *= _scale;
	}

	public void SetCenterAnchor(Transform _anchor)
	{
		mCenter = _anchor;
	}

	public void SetBalloonNo(int _no)
	{
		mBalloonNo = _no;
		// The texture name carries the number; for example, 2 selects "main_balloon_2".
		mSprite.TextureName = "main_balloon_" + mBalloonNo;
	}

	/// <summary>
	/// 選択している色の番号
	/// </summary>
	/// <returns>The balloon no.</returns>
	public int GetBalloonNo()
	{
		return mBalloonNo;
	}

	public void SetGameEndFlg(bool _flg)
	{
		mGameEndFlg = _flg;
	}

	public void MoveStart()
	{
		if (mCenter != null) {
			// The direction toward the center is scaled by a random speed within MOVE_SPEED.
			// Because z is cleared after scaling, any depth difference to the center shortens the
			// resulting speed.
			CalcManager.mCalcVector3 = Vector3.Normalize(mCenter.position - transform.position) * Random.Range(MOVE_SPEED.x, MOVE_SPEED.y);
			CalcManager.mCalcVector3.z = 0.0f;
			Debug.Log("中心に向けて移動 : " + mCenter.position);
		} else {
			// Every component is written here, so no leftover value from the shared scratch vector
			// leaks into the velocity.
			CalcManager.mCalcVector3.x = CalcManager.RandomRange(MOVE_SPEED.x, MOVE_SPEED.y);
			CalcManager.mCalcVector3.y = CalcManager.RandomRange(MOVE_SPEED.x, MOVE_SPEED.y);
			CalcManager.mCalcVector3.z = 0.0f;
		}
		mRigidbody.velocity = CalcManager.mCalcVector3;
		mMoveSpeed = mRigidbody.velocity.magnitude;
	}

	void OnTriggerEnter(Collider _col)
	{
		if (_col.tag == Define.TAG_BALLOON) {
			CalcManager.mCalcVector3 = mRigidbody.velocity;
			// A component flips only when the other balloon is offset along that axis by at least
			// 90% of this balloon's size. With a width of 100, a balloon 95 to the side reverses
			// x; offsets past both thresholds reverse both components, and offsets past neither
			// leave the velocity unchanged.
			if (Mathf.Abs(_col.transform.position.x - transform.position.x) >= GetSize().x * 0.9f) {
				CalcManager.mCalcVector3.x *= -1;
			}
			if (Mathf.Abs(_col.transform.position.y - transform.position.y) >= GetSize().y * 0.9f) {
				CalcManager.mCalcVector3.y *= -1;
			}
			mRigidbody.velocity = CalcManager.mCalcVector3;
		} else if ((_col.tag == Define.TAG_WALL_TOP) || (_col.tag == Define.TAG_WALL_BOTTOM)) {
			CalcManager.mCalcVector3 = mRigidbody.velocity;
			// Top and bottom walls reverse vertical motion only, and the left and right walls
			// below reverse horizontal motion only.
			CalcManager.mCalcVector3.y *= -1;
			mRigidbody.velocity = CalcManager.mCalcVector3;
		} else if ((_col.tag == Define.TAG_WALL_LEFT) || (_col.tag == Define.TAG_WALL_RIGHT)) {
			CalcManager.mCalcVector3 = mRigidbody.velocity;
			CalcManager.mCalcVector3.x *= -1;
			mRigidbody.velocity = CalcManager.mCalcVector3;
		}
	}
}
