/*
 * A vertical slider handle that a touch drags between its starting height and a point
 * mSliderLength below it, tinting while touched, and converting its offset to and from a 0–1
 * percent. Update latches a hold when a touch hits the handle and drops it on touch-up; while
 * latched the handle follows the touch's y, clamped to the track. ScrollManager reads the hold and
 * percent, and pushes its own percent back through SetSliderPosPercent.
 */
using UnityEngine;

public class ScrollSliderManager : MonoBehaviour
{
    [SerializeField]
    [Header("スライダー")]
    private tk2dSpriteController mSlider;
    private Vector3 mSliderDefPos;
    private Vector3 mSliderNowPos;

    [SerializeField]
    [Header("長さアンカー")]
    private Transform mLengthAnchor;
    private float mSliderLength;

    [Header("タッチ時色")]
    [SerializeField]
    private Color mSilderColor;
    private Color mSliderDefColor;
    private Color mSliderColorTemp;
    private bool mSliderTouchFlg;

    // Use this for initialization
    private void Awake()
    {
        // Track length is twice the anchor's local y distance, e.g. anchor y -100 gives 200.
        mSliderLength = Mathf.Abs(mLengthAnchor.localPosition.y * 2.0f);
        mSliderDefColor = mSlider.SpriteColor;
        mSliderDefPos = mSlider.transform.localPosition;
    }

    // Update is called once per frame
    private void Update()
    {
        if (IsTouchSlider() == true)
        {
            // Latched: once grabbed, the drag continues even if the touch leaves the handle, until
            // touch-up.
            mSliderTouchFlg = true;
        }

        if (SingletonCustom<TouchManager>.Instance.CheckTouchUp() == true)
        {
            mSliderTouchFlg = false;
        }

        // The tint follows the live hit test, not the latch, so it fades back when the finger
        // slides off the handle.
        if (IsTouchSlider() == true)
        {
            mSlider.SpriteColor = Color.Lerp(mSlider.SpriteColor, mSilderColor, 5.0f * Time.deltaTime);
        }
        else
        {
            mSlider.SpriteColor = Color.Lerp(mSlider.SpriteColor, mSliderDefColor, 5.0f * Time.deltaTime);
        }

        if (mSliderTouchFlg == true)
        {
            mSliderNowPos = SingletonCustom<TouchManager>.Instance.GetTouchPos(TouchManager.TOUCH_TYPE.MOVE);

            // Bounds add this object's world y to the handle's default local y, so they match the
            // handle only when it sits directly under this object without scale or rotation.
            if (mSliderNowPos.y > this.transform.position.y + mSliderDefPos.y)
            {
                mSliderNowPos.y = this.transform.position.y + mSliderDefPos.y;
                Debug.Log("Over 1");
            }
            if (mSliderNowPos.y < this.transform.position.y + mSliderDefPos.y - mSliderLength)
            {
                mSliderNowPos.y = this.transform.position.y + mSliderDefPos.y - mSliderLength;
                Debug.Log("Over 2");
            }

            mSlider.transform.SetPositionY(mSliderNowPos.y);
        }
    }

    //After All Method >>
    private bool IsTouchSlider()
    {
        return (
            SingletonCustom<TouchManager>.Instance.TouchFlg() == true &&
            SingletonCustom<TouchManager>.Instance.CheckHitObject(mSlider.gameObject) == true
        );
    }
    public float GetSliderPosPercent()
    {
        // Not clamped here; Update's clamp keeps a dragged handle within 0 to 1, e.g. 50 units
        // down a 200 track gives 0.25.
        return (Mathf.Abs(mSliderDefPos.y - mSlider.transform.localPosition.y) / mSliderLength);
    }
    public void SetSliderPosPercent(float _percent)
    {
        // The handle moves down from its start as the percent grows, the way Update drags it,
        // wherever it starts.
        if (mSliderDefPos.y > 0)
        {
            mSlider.transform.SetLocalPositionY(mSliderDefPos.y - _percent * mSliderLength);
        }
        else
        {
            mSlider.transform.SetLocalPositionY(mSliderDefPos.y - _percent * mSliderLength);
        }
    }
    public bool IsSliderTouchFlg()
    {
        // The latched hold, kept until touch-up even off the handle.
        return mSliderTouchFlg;
    }
}
