/*
 * Recycles a fixed pool of child widgets to show a list longer than the pool. Awake collects the
 * children as the pool. Init stores the data list and callbacks and binds the first rows, then
 * ResetPosition2 computes a layout from the panel's top-left corner and ResetPosition places and
 * rebinds each widget. Each LateUpdate checks whether exactly one end of the pool is visible; if
 * so, it moves the widget at the other end past it and rebinds it to the adjacent data index. Each
 * widget's name holds the data index it shows, and HideRow, RefrensByIndex and LateUpdate parse it
 * back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class LoopScrollView2 : MonoBehaviour {

    /// <summary>
    /// Must be set before Init. In a vertical list it is the step between rows, and in every list
    /// it is the per-row size used to decide whether scrolling is needed.
    /// </summary>
    public float height;        //滚动区域高

    /// <summary>
    /// The step between columns in a horizontal list; half of it also offsets the first widget from
    /// the left edge.
    /// </summary>
    public float width;        //滚动区域宽

//数据逻辑区
    private int m_startIndex;
    /// <summary>
    /// Number of data rows; pool widgets at a slot index equal to or above it are deactivated.
    /// </summary>
    private int m_rowNum;

    /// <summary>
    /// Packs width, height and two movement flags: z is 1 for horizontal and w is 1 for vertical.
    /// This lets LateUpdate build a recycled widget's shift without branching on direction.
    /// </summary>
    private Vector4 m_startPosition;

//界面显示

    private UIScrollView m_scrollView;
    /// <summary>
    /// The pool in layout order: LateUpdate moves entries between the front and back as widgets are
    /// recycled, so the first and last entries are the two ends of the laid-out rows.
    /// </summary>
    private List<UIWidget> m_content = new List<UIWidget>();
    /// <summary>
    /// Data index of the last recycled widget, or -1 after a reset. The direction guards in
    /// LateUpdate are bypassed while it is -1.
    /// </summary>
    private int m_lastUpdateIndex = -1;
    private OnUpdateData onUpdateData;
    private OnHideRow onHideRow;
    private IList dataSources;

    /// <summary>
    /// Scroll view position at the last recycle, compared with the current one to tell which way
    /// the view moved.
    /// </summary>
    private Vector3 m_scrollPosition;           //滚动位置    
    private Vector3 m_scrollStartPosition;      //滚动初始化位置

//物品坐标
    private Vector3[] spritePositions;



    void Awake() {

        m_scrollView = transform.GetComponent<UIScrollView>();
        // Captured once, so ResetPosition can move the scroll view back to where it started.
        m_scrollStartPosition = m_scrollView.transform.localPosition;
        InitContent();
    }

    void InitContent()
    {
        m_content.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {

            UIWidget widget = transform.GetChild(i).GetComponent<UIWidget>();
            if (widget == null)
            {
                // Children without a UIWidget get one, because positioning and the visibility test
                // in LateUpdate both go through UIWidget.
                widget = transform.GetChild(i).gameObject.AddComponent<UIWidget>();
            }
            widget.cachedGameObject.SetActive(true);
            // Names start as pool slot numbers 0, 1, 2 and are later overwritten with data
            // indexes.
            widget.transform.name = m_content.Count.ToString();

            m_content.Add(widget);
        }
    }


    /// <summary>
    /// 初始化滚动条
    /// </summary>
    /// <param name="rows"></param>
    /// <param name="update"></param>
    /// <param name="onHide"></param>
    public void Init(IList rows, OnUpdateData update, OnHideRow onHide = null)
    {

        // With vertical movement, width 600 and height 115, this gives (600, 115, 0, 1).
        m_startPosition = new Vector4(width, height, m_scrollView.movement == UIScrollView.Movement.Horizontal ? 1 : 0, m_scrollView.movement == UIScrollView.Movement.Vertical ? 1 : 0);
        m_startIndex = 0;
        m_rowNum = 0;

        // A null or empty list hides every pool widget and returns before storing anything, so
        // dataSources and the callbacks keep their previous values.
        if (rows == null || rows.Count <= 0)
        {
            for (int i = 0; i < m_content.Count; i++)
            {
                NGUITools.SetActive(m_content[i].gameObject, false);
            }
            return;
        }

        // Uses height whatever the movement direction. Example: 3 rows of height 115 give 345,
        // which fits a panel 400 high, so the scroll view is disabled.
        float contentsize = rows.Count * height;

        //判断是否达到滚动条件
        if (contentsize <= m_scrollView.GetComponent<UIPanel>().height)
        {
            m_scrollView.enabled = false;

        }
        else
        {
            m_scrollView.enabled = true;
            m_scrollView.ResetPosition();
        }

        // A null callback keeps the one stored by an earlier call.
        if (update != null)
            onUpdateData = update;

        if (onHide != null)
            onHideRow = onHide;


        if (spritePositions == null)
        {
            spritePositions = new Vector3[m_content.Count];
        }
        dataSources = rows;

        m_rowNum = rows.Count;

        // Each pool widget is bound to the item at its slot index, or to null when there are fewer
        // items than widgets. Those extra widgets are then deactivated.
        for (int i = 0; i < m_content.Count; i++)
        {
            UIWidget widget = m_content[i].GetComponent<UIWidget>();

            spritePositions[i] = widget.cachedTransform.localPosition;
            widget.transform.name = i.ToString();

            if (onUpdateData != null)
            {
                onUpdateData(widget.cachedGameObject, i <= dataSources.Count - 1 ? dataSources[i] : null);
            }

            widget.Invalidate(true);
            NGUITools.SetActive(widget.gameObject, i < m_rowNum);


        }

        // The positions captured in the loop above are replaced here by the computed layout.
        ResetPosition2();
    }

    public void ResetPosition2() {

        if (m_scrollView == null)
        {
            return;
        }

        UIPanel m_panle = m_scrollView.gameObject.GetComponent<UIPanel>();

        Vector2 viewSize = m_panle.GetViewSize();

        // Sized by the current child count, so it also covers children that HideRow has dropped
        // from the pool.
        spritePositions = new Vector3[transform.childCount];

        int m_spx = 0, m_spy = 0;//初始位置因子

        // Centre of the first row: the panel's top-left corner moved in by half a row. A 600 by
        // 400 view with width 600 and height 115 gives (0, 142.5).
        float m_x = -viewSize.x / 2 + width/2 ;
        float m_y = viewSize.y / 2 - height/2 ;

        
        // Only one axis advances: a horizontal list steps right by width and a vertical list steps
        // down by height. In the example above, row 2 lands at (0, -87.5).
        if (m_scrollView.movement == UIScrollView.Movement.Horizontal)
        {
            m_spx = 1;
        }
        else if (m_scrollView.movement == UIScrollView.Movement.Vertical)
        {
            m_spy = -1;
        }
        for (int i = 0; i < spritePositions.Length; i++)
        {
            Vector3 m_spos = new Vector2(m_x + width * i * m_spx, m_y + height * i * m_spy);
            spritePositions[i] = m_spos;
        }
        ResetPosition();
    }

    /// <summary>
    /// 隐藏一行
    /// </summary>
    /// <param name="obj"></param>
    public void HideRow(GameObject obj)
    {
        if (m_content == null || dataSources == null)
            return;

        // The widget's name is its data index. The item is removed from dataSources, which is the
        // same list object that was passed to Init or UpdateDataSources.
        int rowIndex = int.Parse(obj.name);

        dataSources.RemoveAt(rowIndex);
        m_rowNum = dataSources.Count;
        // When at least as many rows remain as widgets exist, no widget is removed. Otherwise the last
        // widget is disabled and dropped so there is one widget per remaining row.
        if (dataSources.Count >= m_content.Count)        //保留的数据数量>可见的子物体数量
        {
            if (onHideRow != null) {
                onHideRow(obj);
            }
            RefrensByIndex(obj);
        }
        else
        {
            // The dropped widget is still a child of this transform, so a later ResetPosition,
            // which walks every child, puts it back into the pool.
            UIWidget lastContent = m_content[m_content.Count - 1];
            lastContent.cachedGameObject.SetActive(false);
            m_content.RemoveAt(m_content.Count - 1);

            /// 删除最后一个子物体后,提供回调函数
            if (onHideRow != null)
                onHideRow(obj);

            RefrensByIndex(obj);

        }
    }

    private void RefrensByIndex(GameObject obj) {
        if (m_content == null || dataSources == null)
            return;

        // rowIndex is the removed item's former index, which now holds the item that followed it.
        int rowIndex = int.Parse(obj.name);         //删除的行索引
        int contentIndex = GetRowIndex(obj);
        int datasIndex = 0;
        // Case where enough items remain from rowIndex to cover the pool from the clicked widget
        // onward: those widgets get items rowIndex, rowIndex+1, and so on. Example: with 10 items
        // left, 4 widgets and rowIndex 2, 8 >= 4 takes this branch. Otherwise the pool is refilled
        // backwards from the last item so the list still ends on its final row.
        if (m_rowNum - rowIndex >= this.m_content.Count)
        {
            datasIndex = rowIndex;
            for (int i = contentIndex; i < m_content.Count; i++)
            {
                if (this.onUpdateData != null)
                {
                    this.onUpdateData(m_content[i].gameObject, datasIndex < dataSources.Count ? dataSources[datasIndex] : null);
                }

                m_content[i].name = datasIndex.ToString();
                NGUITools.SetActive(m_content[i].gameObject, i < m_rowNum);


                datasIndex++;
            }
        }
        else
        {


            // Walking down from the last widget, widget i gets items count-1, count-2, and so on,
            // or null once the index goes below 0.
            datasIndex = dataSources.Count - 1;
            for (int i = m_content.Count - 1; i >= 0; i--)
            {
                if (this.onUpdateData != null)
                {
                    this.onUpdateData(m_content[i].gameObject, datasIndex >= 0 ? dataSources[datasIndex] : null);
                }
                m_content[i].name = datasIndex.ToString();
                NGUITools.SetActive(m_content[i].gameObject, i < m_rowNum);




                datasIndex--;

            }

        }

    }

    /// <summary>
    /// Returns the pool position of obj, or 0 when obj is not in the pool.
    /// </summary>
    private int GetRowIndex(GameObject obj) {
        int index = 0;
        for (int i = 0; i < m_content.Count; i++)
        {
            if (m_content[i].cachedGameObject == obj)
            {
                index = i;
            }
        }
        return index;
    }

    public void ResetPosition() {
        
        // Does nothing until Init or ResetPosition2 has created the position table.
        if (spritePositions == null) {
            return;
        }

        // The pool is rebuilt in child order, which undoes any reordering by LateUpdate. The
        // scroll view and clip offset also return to their start.
        m_content.Clear();
        m_lastUpdateIndex = -1;
        m_scrollView.transform.localPosition = m_scrollStartPosition;
        m_scrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;

        for (int i = 0; i < this.transform.childCount; i++)
        {
            UIWidget widget = transform.GetChild(i).GetComponent<UIWidget>();
            // Child i takes position i, so the table needs at least one entry per child.
            // ResetPosition2 sizes it by childCount, while Init only sizes it by the pool when it
            // is still null.
            widget.cachedTransform.localPosition = spritePositions[i];
            widget.transform.name = m_content.Count.ToString();

            if (onUpdateData != null && dataSources != null)
            {

                onUpdateData(widget.cachedGameObject, i <= dataSources.Count - 1 ? dataSources[i] : null);
            }
            widget.transform.name = i.ToString();
            widget.Invalidate(true);
            NGUITools.SetActive(widget.gameObject, i < m_rowNum);
            m_content.Add(widget);


        }
    }


    /// <summary>
    /// 重置数据
    /// </summary>
    /// <param name="sources"></param>
    public void UpdateDataSources(IList sources) {


        // sources must not be null, since its Count is read directly. Unlike Init, this does not
        // recompute whether scrolling is enabled.
        this.dataSources = sources;
        m_rowNum = sources.Count;
        ResetPosition();
    }

    /// <summary>
    /// 滚动条刷新
    /// </summary>
    void LateUpdate()
    {
        // Nothing to recycle while the pool is empty.
        if (m_content.Count <= 0)      //u6ed1u52a8u6761u4e0au9762u5b50u7269u4f53u91cf
            return;


    
        int startIndex = -1;   //u9996u67e1u7d22u5f15
        int endIndex = -1;     //u5c3eu7d22u5f15

        int dx = 0;            //Xu8f74u504fu79fbu4f4d u8ba1u7b97u57fau7c7bu9009u62e9
        int dy = 0;            //Yu8f74u504fu79fbu4f4d u8ba1u7b97u57fau7c7bu9009u62e9

        // Recycling happens only when exactly one end of the pool is visible; if both or neither
        // are visible, nothing moves this frame.
        bool startFlag = (m_content[0].isVisible);                                     //u9996u5b50ueu7269u4f53u4e3au4ee5u8017u53d6u89c6u91ceu7684u5224u65ad
        bool endFlag = (m_content[m_content.Count - 1].isVisible);                     //u5c3eu5b50u7269u4f53u4e3au4ee5u8017u53d6u89c6u91ceu7684u5224u65ad



        if (startFlag == endFlag)       //首位判断相同则返回
        {
            return;
        }

        // First widget visible but not the last: the last widget moves in front of the first (dx
        // 1, dy -1). Last widget visible but not the first: the first widget moves after the last
        // (dx -1, dy 1).
        if (startFlag)     //u9996u95e8uff1a false ,  u672bu95e8  true
        {                                     
            startIndex = m_content.Count - 1;

            endIndex = 0;
            dx = 1;
            dy = -1;
        }
        else if (endFlag)   
        {
            startIndex = 0;
            endIndex = m_content.Count - 1;
            dx = -1;
            dy = 1;
        }

        // startContentValue is the data index of the widget being moved; endContentValue is that
        // of the widget it will sit next to.
        int startContentValue = int.Parse(m_content[startIndex].name);

        int endContentValue = int.Parse(m_content[endIndex].name);    //u53d6u51faeUu5b50uff34uff29uff2du7684u6570u636euff29uff2e

        // At either end of the data nothing is recycled, and restrictWithinPanel is switched back
        // on so the scroll view is held within the panel. m_startIndex is 0 from Init.
        if (endContentValue <= m_startIndex || endContentValue >= m_rowNum - 1)
        {                                                      //u5982u70bbu4e0du6ed1u52a8uff0cu9650u5236u4f4du7f6e
            m_scrollView.restrictWithinPanel = true;
            return;
        }

        // Example: a mover at 8 placed beside a neighbour at 5 takes 4, and a mover at 2 beside a
        // neighbour at 5 takes 6.
        int newContentValue = startContentValue <= endContentValue ? endContentValue + 1 : endContentValue - 1;


        // Each guard compares the scroll position with the one saved at the last recycle. The
        // mover's old and new indexes must differ by exactly the pool size, in the sign matching
        // the movement. Otherwise the step is skipped, except on the first recycle after a reset.
        if (m_scrollPosition.y > m_scrollView.transform.localPosition.y || m_scrollPosition.x < m_scrollView.transform.localPosition.x)
        {       //Uff0du6ed1uff0cuff53uff0duff59u8f74uff0duff30uff0du4e14u672duff30uff2du7684u503cu4e0euff30u5908uff24uff24u76f8u540cu5728u6298u8fd4
            if (startContentValue - newContentValue != m_content.Count && m_lastUpdateIndex != -1)
                return;
        }
        else if (m_scrollPosition.y < m_scrollView.transform.localPosition.y || m_scrollPosition.x > m_scrollView.transform.localPosition.x)
        {      //u6ed1u52a8uff3du6ed1uff0du5de6u8f74uff0du4e14u672duff30uff2du7684u503cu4e0euff30u5908uff24uff24u76f8u540cu5728u6298u8fd4
            if (startContentValue - newContentValue != m_content.Count * -1 && m_lastUpdateIndex != -1)
                return;
        }
        m_scrollView.restrictWithinPanel = false;
        // In a vertical list (z 0, w 1) this is (0, dx*height): moving the last widget above the
        // first adds height, and moving the first below the last subtracts it. A horizontal list
        // uses dy*width on x instead.
        Vector3 pos = new Vector2(dy * m_startPosition.x * m_startPosition.z, dx * m_startPosition.y * m_startPosition.w);
        //u4f4du7f6eu8f6cu6362
        UIWidget content = m_content[startIndex];
        content.cachedTransform.localPosition = m_content[endIndex].cachedTransform.localPosition + pos;
        m_content.RemoveAt(startIndex);
        // Removing and then inserting at endIndex keeps the pool in layout order. With 4 widgets,
        // a widget taken from index 3 goes to index 0, and one taken from index 0 goes to index 3.
        m_content.Insert(endIndex, content);




       

        content.name = newContentValue.ToString();

        if (onUpdateData != null)
        {
            // newContentValue lies between 0 and m_rowNum-1 here, because the end check above
            // returned for endContentValue at 0 or at m_rowNum-1.
            this.onUpdateData(content.gameObject, dataSources[newContentValue]);
        }

        // Saved so the next frame's direction check compares against this recycle.
        m_scrollPosition = m_scrollView.transform.localPosition;
        m_lastUpdateIndex = newContentValue;
    }

    /// <summary>
    /// Called by HideRow after the item has been removed, with the widget whose row was removed.
    /// </summary>
    public delegate void OnHideRow(GameObject obj);

    public delegate void OnUpdateData(GameObject obj, object data);

}
