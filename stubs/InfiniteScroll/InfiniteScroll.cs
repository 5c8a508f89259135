// Stand-in for the recycling list component (InfiniteScroll, IInfiniteScrollSetup): it makes a fixed
// number of copies of its item under its own RectTransform, one item length apart, and as that
// RectTransform's anchoredPosition moves past an item it moves the copy that left the top (or left
// edge) to the other end with the next index, raising onUpdateItem( index, item ). Each copy it
// first makes goes to every IInfiniteScrollSetup's OnUpdateItem, then OnPostSetupItems is called.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public interface IInfiniteScrollSetup
{
	void OnPostSetupItems();
	void OnUpdateItem( int itemCount, GameObject obj );
}

public class InfiniteScroll : UIBehaviour
{
	public enum Direction
	{
		Vertical,
		Horizontal,
	}

	[System.Serializable]
	public class OnItemPositionChange : UnityEvent<int, GameObject>
	{
	}

	/// <summary>The item to copy; it is hidden once the copies are made.</summary>
	public RectTransform itemBase;
	public int instantiateItemCount = 9;
	public Direction direction = Direction.Vertical;
	public OnItemPositionChange onUpdateItem = new OnItemPositionChange();

	List<RectTransform> mItems = new List<RectTransform>();
	int mFirstIndex;

	/// <summary>One item's length along the list: the item's height (vertical) or width (horizontal).</summary>
	public float ItemScale
	{
		get { return direction == Direction.Vertical ? itemBase.sizeDelta.y : itemBase.sizeDelta.x; }
	}

	void Start()
	{
		IInfiniteScrollSetup[] setups = GetComponents<IInfiniteScrollSetup>();
		itemBase.gameObject.SetActive( false );
		for( int i = 0; i < instantiateItemCount; i++ )
		{
			RectTransform item = Instantiate( itemBase );
			item.SetParent( transform, false );
			item.name = i.ToString();
			item.anchoredPosition = ItemPosition( i );
			item.gameObject.SetActive( true );
			mItems.Add( item );
			foreach( IInfiniteScrollSetup setup in setups )
			{
				setup.OnUpdateItem( i, item.gameObject );
			}
		}

		foreach( IInfiniteScrollSetup setup in setups )
		{
			setup.OnPostSetupItems();
		}
	}

	void Update()
	{
		if( mItems.Count == 0 || ItemScale <= 0f ) return;

		Vector2 pos = ( (RectTransform)transform ).anchoredPosition;
		float scrolled = direction == Direction.Vertical ? pos.y : -pos.x;
		int first = Mathf.FloorToInt( scrolled / ItemScale );

		while( first > mFirstIndex )
		{
			RectTransform item = mItems[0];
			mItems.RemoveAt( 0 );
			mItems.Add( item );
			int index = mFirstIndex + mItems.Count;
			mFirstIndex++;
			item.name = index.ToString();
			item.anchoredPosition = ItemPosition( index );
			onUpdateItem.Invoke( index, item.gameObject );
		}
		while( first < mFirstIndex )
		{
			RectTransform item = mItems[mItems.Count - 1];
			mItems.RemoveAt( mItems.Count - 1 );
			mItems.Insert( 0, item );
			mFirstIndex--;
			item.name = mFirstIndex.ToString();
			item.anchoredPosition = ItemPosition( mFirstIndex );
			onUpdateItem.Invoke( mFirstIndex, item.gameObject );
		}
	}

	Vector2 ItemPosition( int _index )
	{
		return direction == Direction.Vertical ? new Vector2( 0f, -ItemScale * _index ) : new Vector2( ItemScale * _index, 0f );
	}
}
