// Stand-in for the list sample's item (Item) that the sample list controllers drive: it shows the
// index it is given in its Text.
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour
{
	public Text mText;

	public void UpdateItem( int _count )
	{
		mText.text = _count.ToString();
	}
}
