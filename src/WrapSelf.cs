/*
 * Drives a recycled NGUI scroll list in which a fixed set of child items is reused for a longer
 * data list. Init stores the item spacing and how many items fit on screen. InitData then shows
 * only as many children as there are entries and turns wrapping off when everything fits. It also
 * sets the index range, stores the per-item callback and triggers a relayout. The overridden
 * layout spaces children evenly and snaps the parent scroll view back to its start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 拖框选择
/// </summary>
public class WrapSelf : UIWrapContent 
{
    private int itemCount;
    private int showCount;
    /// <summary>
    /// Call this before InitData, which compares the list size against showCount. Setting maxIndex
    /// to 0 makes index 0 the top of the range that InitData extends downward.
    /// </summary>
    public void Init(int _itemSize, int _showCount)
    {
        itemSize = _itemSize;
        this.maxIndex = 0;
        showCount = _showCount;
    }
    
    public void InitData2(IList list, object o)
    {

    }

    public void InitData(IList _list, OnInitializeItem _initItem)
    {
        if (_list.Count > 0)
        {
            for (int i = 0; i < this.transform.childCount; ++i)
            {
                if (i >= _list.Count)
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }
                else
                {
                    transform.GetChild(i).gameObject.SetActive(true);
                }
            }
            if (_list.Count <= showCount)
            {
                // Wrapping is switched off when every entry fits on screen, for example 3 entries
                // with showCount 4.
                enabled = false;
            }
            else
            {
                enabled = true;
            }
            // Indices run from 0 down to minIndex, so 5 entries give minIndex -4; a single entry
            // gives -1.
            minIndex = _list.Count == 1 ? -1 : -(_list.Count - 1);
            this.onInitializeItem = _initItem;
            // SortAlphabetically re-sorts the children and lays them out again through
            // ResetChildPositions below.
            this.SortAlphabetically();
        }
        else
        {
            for (int i = 0; i < this.transform.childCount; ++i)
            {
               transform.GetChild(i).gameObject.SetActive(false);
            }
            enabled = false;
        }
    }

    //将item放到指定位置
    protected override void ResetChildPositions()
    {
        for (int i = 0, imax = mChildren.Count; i < imax; ++i)
        {
            Transform t = mChildren[i];
            // Horizontal lists grow along +x and vertical lists along -y: with itemSize 100, child
            // 2 sits at (200,0,0) or (0,-200,0).
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            UpdateItem(t, i);
        }

        // The parent must carry a UIScrollView; otherwise GetComponent returns null and this line
        // throws.
        this.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }
}
