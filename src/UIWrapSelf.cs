/*
 * Vertical recycling scroller for the pack grid: each child row holds slot objects that get items
 * from a list of five-item rows. UpdateData stores the rows, sets how far the scroll may reach and
 * triggers a relayout. The relayout calls MyOnInitializeItem for each visible row. The row index
 * goes negative downward and is turned into a list index. Slots are named from their row and
 * column, and when a name matches packData.selectGridName the slot is announced through
 * "RefreshPackSelect" so PackPanel moves its selection icon there.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using com.talneria.game.logic.messages.ItemMessage;

public class UIWrapSelf : UIWrapContent
{
    public List<List<Item>> items;
    public int packType;
    int minLine;
    /// <summary>
    /// maxIndex 0 stops scrolling above the first row. Rows extend downward as negative indices,
    /// and minLine -9 gives a default of ten rows.
    /// </summary>
    void Awake()
    {
        itemSize = 100;
        maxIndex = 0;
        minLine = -9;
    }

    /// <summary>
    /// Must be called before relying on onInitializeItem, because the handler is attached here and
    /// SortAlphabetically then lays out and fills the rows.
    /// </summary>
    public void UpdateData(List<List<Item>> _items, int _type)
    {
        items = _items;
        packType = _type;
        if (packType == 1)
        {
            // The equipment tab always spans its full capacity. For example, capacity 40 gives 8
            // rows, so minIndex is -7; integer division drops a partial row.
            int line = (GlobalDataManager.packData.capacity / 5);
            minIndex = -(line - 1);
        }
        else
        {
            if (items == null)
            {
                minIndex = minLine;
            }
            else
            {
                // Other tabs keep at least ten rows; with more than ten rows every row is reachable.
                minIndex = items.Count > 10 ? -(items.Count - 1) : minLine;
            }
        }

        onInitializeItem = MyOnInitializeItem;
        SortAlphabetically();
    }

    public void MyOnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Negative row indices from the downward scroll become list indices; row -3 reads
        // items[3].
        realIndex = Mathf.Abs(realIndex);
        if (items == null)
        {
            for (var a = 0; a < go.transform.childCount; a++)
            {
                PackGrid packGrid = (PackGrid)DLLManager.instance.AddComponent(go.transform.GetChild(a).gameObject, typeof(PackGrid));
                packGrid.InitPack(null, 1, false);
                go.transform.GetChild(a).name = realIndex + "" + a;
            }
        }
        else
        {
            // Row exists: slots past its item count are cleared, e.g. a 2-item row fills slots 0
            // and 1 and empties 2 to 4. Rows beyond the list are fully emptied.
            if (items.Count > realIndex)
            {
                for (var i = 0; i < go.transform.childCount; i++)
                {
                    PackGrid packGrid = (PackGrid)DLLManager.instance.AddComponent(go.transform.GetChild(i).gameObject, typeof(PackGrid));
                    if (items[realIndex].Count > i)
                    {
                        packGrid.InitPack(items[realIndex][i], items[realIndex][i].Count, true);
                    }
                    else
                    {
                        packGrid.InitPack(null, 1, false);
                    }
                    // Names join row and column, e.g. row 3, slot 2 becomes "32". These names are
                    // what selectGridName is compared against below.
                    go.transform.GetChild(i).name = realIndex + "" + i;
                }
            }
            else
            {
                for (var a = 0; a < go.transform.childCount; a++)
                {
                    PackGrid packGrid = (PackGrid)DLLManager.instance.AddComponent(go.transform.GetChild(a).gameObject, typeof(PackGrid));
                    packGrid.InitPack(null, 1, false);
                    go.transform.GetChild(a).name = realIndex + "" + a;
                }
            }
        }

        // When a row is recycled onto the selected slot, the select icon is moved there. In other
        // slots, any SelectIcon child is hidden so the reused icon does not appear in the wrong
        // place.
        for (var b = 0; b < go.transform.childCount; b++)
        {
            if (GlobalDataManager.packData.selectGridName == go.transform.GetChild(b).name)
            {
                MessageCenter.GetInstance().PostEvent("RefreshPackSelect", go.transform.GetChild(b).gameObject);
            }
            else
            {
                if (go.transform.GetChild(b).FindChild("SelectIcon"))
                {
                    go.transform.GetChild(b).FindChild("SelectIcon").gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Places each child one itemSize step apart (down along negative y when vertical), refreshes
    /// it and then resets the parent scroll view. This requires a UIScrollView on the wrap's
    /// parent.
    /// </summary>
    protected override void ResetChildPositions()
    {
        for (int i = 0, imax = mChildren.Count; i < imax; ++i)
        {
            Transform t = mChildren[i];
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            UpdateItem(t, i);
        }
        transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }
}
