/*
 * Spawns cloud sprites inside the box between two anchors and drifts them right until they pass
 * the second anchor's x, where they are destroyed. Start scatters an initial set anywhere in the
 * box, and Update then adds one at the left edge after each random interval. mCloudList and
 * mCloudMoveSpeed are parallel lists kept in step on every add and remove, and SetPauseFlg halts
 * both spawning and movement.
 */
using UnityEngine;
using System.Collections.Generic;

public class Main_CloudDirection : MonoBehaviour
{
	[SerializeField][Header("初期雲数")]
	private int START_CLOUD_NUM = 5;
	[SerializeField][Header("生成アンカー")]
	private Transform[] mCloudCreateAnchor;
	[SerializeField][Header("雲")]
	private tk2dSpriteController[] mCloud;
	private List<tk2dSpriteController> mCloudList = new List<tk2dSpriteController>();
	private List<float> mCloudMoveSpeed = new List<float>();
	[SerializeField][Header("雲生成インターバル(範囲)")]
	private Vector2 CLOUD_INTERVAL;
	private float mCloudTime;
	[SerializeField][Header("雲移動速度(範囲)")]
	private Vector2 CLOUD_MOVE_SPEED;
	[SerializeField][Header("拡大率")]
	private Vector2 CLOUD_EXPAND;

	private bool mPauseFlg;

	void Start()
	{
		for (int i = 0; i < START_CLOUD_NUM; i++) {
			CalcManager.mCalcVector3 = mCloudCreateAnchor[0].position;
			// The x offset runs from anchor 0 across to anchor 1, and the y offset runs from
			// anchor 0 down to anchor 1, giving a random point in the box.
			CalcManager.mCalcVector3.x += Random.Range(0.0f, mCloudCreateAnchor[1].position.x - mCloudCreateAnchor[0].position.x);
			CalcManager.mCalcVector3.y -= Random.Range(0.0f, mCloudCreateAnchor[0].position.y - mCloudCreateAnchor[1].position.y);
			// Random.Range with ints excludes its upper bound, so any prefab in mCloud can be
			// chosen.
			mCloudList.Add(Instantiate(mCloud[Random.Range(0, mCloud.Length)], CalcManager.mCalcVector3, Quaternion.identity));
			mCloudList[mCloudList.Count - 1].transform.parent = transform;
			// Scale Y is multiplied by a random factor and X is then copied from it, keeping each
			// cloud uniformly scaled.
			mCloudList[mCloudList.Count - 1].ScaleY *= Random.Range(CLOUD_EXPAND.x, CLOUD_EXPAND.y);
			mCloudList[mCloudList.Count- 1].ScaleX = mCloudList[mCloudList.Count - 1].ScaleY;
			if (mCloudList[mCloudList.Count - 1].ScaleX < 1.0f) {
				// Smaller clouds fade: alpha drops by half of how far the scale is below 1, so
				// scale 0.6 gives alpha 0.8. Clouds at scale 1 or above keep their alpha.
				mCloudList[mCloudList.Count - 1].ColorA = 1.0f - (1.0f - mCloudList[mCloudList.Count - 1].ScaleX) * 0.5f;
			}
			mCloudMoveSpeed.Add(Random.Range(CLOUD_MOVE_SPEED.x, CLOUD_MOVE_SPEED.y));
		}
		mCloudTime = Random.Range(CLOUD_INTERVAL.x, CLOUD_INTERVAL.y);
	}

	void Update()
	{
		if (mPauseFlg) {
			return;
		}

		mCloudTime -= Time.deltaTime;
		if (mCloudTime <= 0.0f) {
			mCloudTime = Random.Range(CLOUD_INTERVAL.x, CLOUD_INTERVAL.y);
			CalcManager.mCalcVector3 = mCloudCreateAnchor[0].position;
			// New clouds start at anchor 0's x, so they enter from the left edge at a random
			// height.
			CalcManager.mCalcVector3.y -= Random.Range(0.0f, mCloudCreateAnchor[0].position.y - mCloudCreateAnchor[1].position.y);
			mCloudList.Add(Instantiate(mCloud[Random.Range(0, mCloud.Length)], CalcManager.mCalcVector3, Quaternion.identity));
			mCloudList[mCloudList.Count - 1].transform.parent = transform;
			mCloudList[mCloudList.Count - 1].ScaleY *= Random.Range(CLOUD_EXPAND.x, CLOUD_EXPAND.y);
			mCloudList[mCloudList.Count- 1].ScaleX = mCloudList[mCloudList.Count - 1].ScaleY;
			if (mCloudList[mCloudList.Count - 1].ScaleX < 1.0f) {
				mCloudList[mCloudList.Count - 1].ColorA = 1.0f - (1.0f - mCloudList[mCloudList.Count - 1].ScaleX) * 0.5f;
			}
			mCloudMoveSpeed.Add(Random.Range(CLOUD_MOVE_SPEED.x, CLOUD_MOVE_SPEED.y));
		}

		for (int i = 0; i < mCloudList.Count; i++) {
			// Moves the cloud along its own x axis at its own speed per second.
			mCloudList[i].transform.Translate(mCloudMoveSpeed[i] * Time.deltaTime, 0.0f, 0.0f);
			if (mCloudList[i].transform.position.x >= mCloudCreateAnchor[1].position.x) {
				Destroy(mCloudList[i].gameObject);
				mCloudList.RemoveAt(i);
				mCloudMoveSpeed.RemoveAt(i);
				// Stepping back keeps the next cloud, which has shifted into this index, from
				// being skipped.
				i--;
			}
		}
	}

	public void SetPauseFlg(bool _flg)
	{
		mPauseFlg = _flg;
	}
}
