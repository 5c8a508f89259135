/*
 * Shows a fixed number of rows, max, in an InfiniteScroll. After setup it registers OnUpdateItem,
 * switches the parent ScrollRect to elastic movement and sizes the content to hold max rows. Rows
 * whose index falls outside 0 to max-1 are hidden, and the rest pass their index to the child
 * Item.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(InfiniteScroll))]
public class ItemControllerLimited : UIBehaviour, IInfiniteScrollSetup
{
    [SerializeField, Range(1, 999)]
    private int max = 30;

    public void OnPostSetupItems()
    {
        InfiniteScroll infiniteScroll = GetComponent<InfiniteScroll>();

        infiniteScroll.onUpdateItem.AddListener(OnUpdateItem);
        GetComponentInParent<UnityEngine.UI.ScrollRect>().movementType = UnityEngine.UI.ScrollRect.MovementType.Elastic;

        RectTransform rectTransform = GetComponent<RectTransform>();
        Vector2 size = rectTransform.sizeDelta;
        // Content height is ItemScale times max; for example, ItemScale 100 with the default max
        // of 30 gives 3000, so elastic scrolling bounces back at the last row.
        size.y = infiniteScroll.ItemScale * max;
        rectTransform.sizeDelta = size;
    }

    public void OnUpdateItem(int itemCount, GameObject obj)
    {
        if (itemCount < 0 || itemCount >= max)
        {
            obj.SetActive(false);      // データの実体がない子オブジェクトは非表示にする
        }
        else
        {
            obj.SetActive(true);
            Item item = obj.GetComponentInChildren<Item>();
            item.UpdateItem(itemCount);
        }
    }
}
