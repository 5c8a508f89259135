/*
 * Caches the Animator at Awake and plays a named animation state on request.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
    //キャッシュアニメーター
    private Animator mAnimator;

    void Awake()
    {
       mAnimator=GetComponent<Animator>();
    }

    //アニメーション再生
    public void Play(string _motion)
    {
        mAnimator.Play(_motion);
    }
}
