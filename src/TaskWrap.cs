/*
 * Adapts the wrap-content list to task rows with a fixed item size of 140. Start is left empty so
 * that setup happens only through Init, which stores the item callback and then calls updateData.
 * updateData sets the index range and calls Reset, which shows one row object per task. Scrolling
 * is turned on only when there are more tasks than max.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskWrap : UIWrapContent
{
    protected override void Start()
    {

    }

    public void Init(UIWrapContent.OnInitializeItem onInitializeItem, List<TaskInfo> datas, List<GameObject> sprites,int max)
    {
        base.Start();
        this.onInitializeItem = onInitializeItem;
        updateData(datas, sprites,max);
    }

    public void updateData(List<TaskInfo> datas, List<GameObject> sprites,int max)
    {
        itemSize = 140;
        int count = datas.Count;

        // Indexes run from -(count - 1) to 0, so five tasks give -4 to 0.
        minIndex = -(datas.Count - 1);
        maxIndex = 0;

        Reset(sprites, count,max);
    }

    public void Reset(List<GameObject> sprites, int count,int max)
    {
        SortBasedOnScrollMovement();
        for (int index = 0; index < sprites.Count; index++)
        {
            // Row objects beyond the task count are deactivated, and the first count objects are
            // activated.
            if (index > (count - 1))
            {
                sprites [index].SetActive(false);
            }
            else
            {
                sprites [index].SetActive(true);
            }
        }

        // Example: with max 4, three tasks disable the scroll view and this component, while six
        // tasks enable scrolling and reset its position.
        if (count > max)
        {
            mScroll.enabled = true;
            mScroll.ResetPosition();
        }
        else
        {
            mScroll.enabled = false;
            enabled = false;
        }
    }
}
