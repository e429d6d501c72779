/*
 * Feeds an NGUI UIWrapContent list of friends. ShowFriendList stores the list and sets the scroll
 * range. MyOnInitializeItem fills each recycled row with a FriendItemGrid, and ResetChildPositions
 * lays the rows out one itemSize apart.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendWrap : UIWrapContent
{
	public List<FriendItem> items;
	public List<FriendItem> applyItems;
	public int packType;
	private int minLine;
	
	void Awake()
	{
		itemSize = 115;
		maxIndex = 0;
		minLine = -4;
	}
	
	//显示好友列表
	public void ShowFriendList(List<FriendItem> _items)
	{
		items = _items;
		// minIndex takes the negated last row index here because scrolling downward yields negative
		// realIndex values, which are made positive with Mathf.Abs in MyOnInitializeItem.
		minIndex = -_items.Count + 1;
		onInitializeItem = MyOnInitializeItem;
		SortAlphabetically();
	}
	
	public void MyOnInitializeItem(GameObject go,int wrapIndex,int realIndex)
	{
		realIndex = Mathf.Abs(realIndex);
		// Rows past the end of the list get null with mode 1 instead of a friend with mode 2.
		if(items.Count > realIndex)
		{
			FriendItemGrid itemGrid = DLLManager.instance.AddComponent(go,typeof(FriendItemGrid)) as FriendItemGrid;
			itemGrid.InitData(items[realIndex],2);
		}
		else
		{
			FriendItemGrid itemGrid = DLLManager.instance.AddComponent(go,typeof(FriendItemGrid)) as FriendItemGrid;
			itemGrid.InitData(null,1);
		}
	}
	
	//重置位置
	protected override void ResetChildPositions ()
	{
		for (int i = 0, imax = mChildren.Count; i < imax; ++i)
		{
			Transform t = mChildren[i];
			// Vertical rows go downward; for example, child 3 sits at y = -345 with itemSize 115.
			t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i);
		}
		// The parent must carry a UIScrollView; otherwise GetComponent returns null and this line
		// throws.
		transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}
}
