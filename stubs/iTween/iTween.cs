// Stand-in for the iTween animation library: MoveTo (world position) and ScaleTo (local scale) move
// an object's x/y to the given values over TIME seconds of scaled game time with the named ease.
// Each tween is an iTween component on the target that advances in Update and removes itself when
// done; a new tween of the same kind on the same object replaces the running one.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum PARAM_LIST
	{
		X,
		Y,
		TIME,
		EASE_TYPE,
	}

	public enum EaseType
	{
		easeOutBounce,
		easeOutBack,
		easeInBack,
	}

	enum TWEEN_TYPE
	{
		MOVE,
		SCALE,
	}

	const float DEFAULT_TIME = 1f;
	const float BACK = 1.70158f;

	TWEEN_TYPE mType;
	Vector3 mFrom;
	Vector3 mTo;
	float mTime;
	float mElapsed;
	bool mHasEase;
	EaseType mEase;
	bool mStopped;

	/// <summary>Pairs of key and value: Hash( PARAM_LIST.Y, 10f, PARAM_LIST.TIME, 0.5f ).</summary>
	public static Hashtable Hash( params object[] _args )
	{
		Hashtable table = new Hashtable();
		for( int i = 0; i + 1 < _args.Length; i += 2 )
		{
			table[_args[i]] = _args[i + 1];
		}
		return table;
	}

	public static void MoveTo( GameObject _target, Hashtable _args )
	{
		Launch( _target, _args, TWEEN_TYPE.MOVE );
	}

	public static void ScaleTo( GameObject _target, Hashtable _args )
	{
		Launch( _target, _args, TWEEN_TYPE.SCALE );
	}

	static void Launch( GameObject _target, Hashtable _args, TWEEN_TYPE _type )
	{
		foreach( iTween old in _target.GetComponents<iTween>() )
		{
			if( old.mType == _type )
			{
				old.mStopped = true;
				Destroy( old );
			}
		}

		iTween tween = _target.AddComponent<iTween>();
		tween.mType = _type;
		tween.mFrom = tween.Current();
		tween.mTo = tween.mFrom;
		if( _args.ContainsKey( PARAM_LIST.X ) ) tween.mTo.x = System.Convert.ToSingle( _args[PARAM_LIST.X] );
		if( _args.ContainsKey( PARAM_LIST.Y ) ) tween.mTo.y = System.Convert.ToSingle( _args[PARAM_LIST.Y] );
		tween.mTime = _args.ContainsKey( PARAM_LIST.TIME ) ? System.Convert.ToSingle( _args[PARAM_LIST.TIME] ) : DEFAULT_TIME;
		tween.mHasEase = _args.ContainsKey( PARAM_LIST.EASE_TYPE );
		if( tween.mHasEase ) tween.mEase = (EaseType)_args[PARAM_LIST.EASE_TYPE];
	}

	void Update()
	{
		if( mStopped ) return;
		mElapsed += Time.deltaTime;
		float t = mTime > 0f ? Mathf.Clamp01( mElapsed / mTime ) : 1f;
		float e = mHasEase ? Ease( mEase, t ) : t;
		Apply( mFrom + ( mTo - mFrom ) * e );
		if( t >= 1f )
		{
			mStopped = true;
			Destroy( this );
		}
	}

	Vector3 Current()
	{
		return mType == TWEEN_TYPE.MOVE ? transform.position : transform.localScale;
	}

	void Apply( Vector3 _v )
	{
		if( mType == TWEEN_TYPE.MOVE ) transform.position = _v;
		else transform.localScale = _v;
	}

	/// <summary>Eased progress for t in 0..1 (0 at the start, 1 at the end; back eases overshoot).</summary>
	static float Ease( EaseType _ease, float t )
	{
		switch( _ease )
		{
			case EaseType.easeInBack:
				return t * t * ( ( BACK + 1f ) * t - BACK );
			case EaseType.easeOutBack:
				t -= 1f;
				return t * t * ( ( BACK + 1f ) * t + BACK ) + 1f;
			default:
				// easeOutBounce: a falling curve that bounces three times, each lower, before settling.
				if( t < 1f / 2.75f ) return 7.5625f * t * t;
				if( t < 2f / 2.75f ) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if( t < 2.5f / 2.75f ) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f;
				return 7.5625f * t * t + 0.984375f;
		}
	}
}
