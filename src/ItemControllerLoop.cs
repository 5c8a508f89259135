/*
 * Sets the parent ScrollRect to unrestricted movement and records in isSetuped that the
 * InfiniteScroll setup step has run. OnUpdateItem consults that flag before handing the raw
 * itemCount to the child Item.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(InfiniteScroll))]
public class ItemControllerLoop : UIBehaviour, IInfiniteScrollSetup
{
    private bool isSetuped = false;

    public void OnPostSetupItems()
    {
        GetComponentInParent<UnityEngine.UI.ScrollRect>().movementType = UnityEngine.UI.ScrollRect.MovementType.Unrestricted;
        isSetuped = true;
    }

    public void OnUpdateItem(int itemCount, GameObject obj)
    {
        if (isSetuped)
        {
            return;
        }

        // itemCount は データの要素数が最大値以下の場合、要素数よりも大きくなったり小さくなったりする
        // そのため、Item側で itemCount % itemTypes で割って余剰を求めれば、データの配列番号で扱える
        Item item = obj.GetComponentInChildren<Item>();
        item.UpdateItem(itemCount);
    }
}
