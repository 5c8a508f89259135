/*
 * After the InfiniteScroll finishes setting up its items, registers OnUpdateItem on its
 * onUpdateItem event and lets the parent ScrollRect scroll without limits. Each recycled row is
 * refilled by passing its itemCount to the child Item.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(InfiniteScroll))]
public class ItemControllerInfinite : UIBehaviour, IInfiniteScrollSetup
{
    public void OnPostSetupItems()
    {
        GetComponent<InfiniteScroll>().onUpdateItem.AddListener(OnUpdateItem);
        GetComponentInParent<UnityEngine.UI.ScrollRect>().movementType = UnityEngine.UI.ScrollRect.MovementType.Unrestricted;
    }

    public void OnUpdateItem(int itemCount, GameObject obj)
    {
        Item item = obj.GetComponentInChildren<Item>();
        item.UpdateItem(itemCount);
    }
}
