// Stand-in for the game engine's UI system (UGUI): UIBehaviour, Text, ScrollRect and UnityEvent with
// two arguments. Nothing is drawn; Text keeps its text and font size. ScrollRect keeps its settings
// (dragging is not played here: a list moves when its content's anchoredPosition is set).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : UnityEngine.EventSystems.UIBehaviour
	{
		string mText = "";
		int mFontSize = 14;

		public string text
		{
			get { return mText; }
			set { mText = value; }
		}

		public int fontSize
		{
			get { return mFontSize; }
			set { mFontSize = value; }
		}
	}

	public class ScrollRect : UnityEngine.EventSystems.UIBehaviour
	{
		public enum MovementType
		{
			Unrestricted,
			Elastic,
			Clamped,
		}

		public MovementType movementType = MovementType.Elastic;
		public RectTransform content;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0, T1>( T0 arg0, T1 arg1 );

	/// <summary>Listeners are called in the order added; Instantiate carries them to the copy, pointed at
	/// the copied components when they belong to the copied objects.</summary>
	[System.Serializable]
	public class UnityEvent<T0, T1>
	{
		List<UnityAction<T0, T1>> mCalls = new List<UnityAction<T0, T1>>();

		public void AddListener( UnityAction<T0, T1> call )
		{
			mCalls.Add( call );
		}

		public void Invoke( T0 arg0, T1 arg1 )
		{
			foreach( UnityAction<T0, T1> call in mCalls.ToArray() ) call( arg0, arg1 );
		}
	}
}
