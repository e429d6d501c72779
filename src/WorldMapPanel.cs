/*
 * World map panel that lays out checkpoint markers along lines between chapter positions and lets
 * the player pan and zoom the map. On first enable a coroutine generates markers for chapters 1
 * through the current chapter. Later enables and UpdateMapInfo events refresh existing markers and
 * generate only chapters added since then. LateUpdate zooms with Q/E in the Windows editor or a
 * two-finger pinch on Android, and every frame ResetScrollPanelPosition pulls the clip region back
 * inside the scaled map.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WorldMapPanel : BasePanel
{
    private Transform map;

    private UIDragScrollView scrollView;
    private UIPanel scrollViewPanel;
    //放大、缩小的比例
    public float zoomSpeed = 5.0f;
    /// <summary>
    /// Scale limits applied to all three axes.
    /// </summary>
    public float maxValue = 2.0f;
    public float minValue = 1.0f;
    /// <summary>
    /// Distance from a chapter position at which the connecting line starts and ends, set to 36 in
    /// OnPanelAwake.
    /// </summary>
    private float bigPointRadius;
    private float smallPointRadius;
    /// <summary>
    /// Unscaled texture size of the map, read in OnPanelAwake.
    /// </summary>
    public Vector2 mapSize;
    private GameObject btn_close;
    /// <summary>
    /// Half of the scroll panel's view width; scrollHeight is half its height.
    /// </summary>
    private float scrollWidth;
    private float scrollHeight;
    //显示或者隐藏时偏移
    public float showOffset = 50;
    //关卡坐标
    private List<CrossPoint> points = new List<CrossPoint>();
    //是否初始化
    private bool isInit;

    /// <summary>
    /// Touch positions from the previous pinch frame, compared with the current ones to decide the
    /// zoom direction.
    /// </summary>
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    //显示范围
    private List<Vector2> showRang;
    /// <summary>
    /// Highest chapter whose markers have been generated; updateCrossInfo builds only the chapters
    /// after it.
    /// </summary>
    private int lastGenChapterId;

    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();
        map = transform.FindChild("Scroll View/map");
        UITexture texture = map.transform.GetComponent<UITexture>();
        mapSize = new Vector2(texture.width, texture.height);
        scrollView = transform.FindChild("Scroll View/map").GetComponent<UIDragScrollView>();
        scrollViewPanel = transform.FindChild("Scroll View").GetComponent<UIPanel>();
        scrollWidth = scrollViewPanel.GetViewSize().x / 2;
        scrollHeight = scrollViewPanel.GetViewSize().y / 2;
        bigPointRadius = 36;
        smallPointRadius = 10;
        btn_close = transform.FindChild("UIPanel/btn_close").gameObject;

    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();

        UIEventListener.Get(map.gameObject).onDrag = OnScrollViewDrag;
        //显示范围设置
        CountRang();
        if (!isInit)
            InitCrossInfo();
        else
            updateCrossInfo();
        MessageCenter.GetInstance().AddEventListener("UpdateMapInfo", OnUpdateMapInfo);

        UIEventListener.Get(btn_close).onClick = OnClickClose;
    }

    protected override void OnPanelDisable()
    {
        MessageCenter.GetInstance().RemoveEventListener("UpdateMapInfo", OnUpdateMapInfo);
        base.OnPanelDisable();
    }

    //网络消息推送，当前关卡和开始推兰更新地图信息
    private void InitCrossInfo()
    {
        int nowCrossId = GlobalDataManager.chapterData.nowCrossId;
        int chapterId = CheckpointTemplate.getChapterID(nowCrossId);
        // Generation starts at chapter 1 and runs through the current checkpoint's chapter.
        StartCoroutine(genCrossInfo(1, chapterId));
    }

    private void updateCrossInfo()
    {
        for (int i = 0; i < points.Count; i++)
        {
            points[i].Referesh();
        }
        int nowCrossId = GlobalDataManager.chapterData.nowCrossId;
        int chapterId = CheckpointTemplate.getChapterID(nowCrossId);
        if (chapterId > lastGenChapterId) //比初始化的时候多一章可以扫荡
        {
            // With lastGenChapterId 3 and current chapter 5, this builds chapters 4 and 5 only and
            // leaves existing markers untouched.
            StartCoroutine(genCrossInfo(lastGenChapterId + 1, chapterId));
        }
    }

    IEnumerator genCrossInfo(int startChapterId, int endChapterId)
    {
        // Stored before the loop, so a refresh during generation starts after endChapterId instead
        // of rebuilding these chapters.
        lastGenChapterId = endChapterId;

        Vector2 firstPosition = CheckpointTemplate.getFirstPosition();
        //生成关卡
        for (int i = startChapterId; i <= endChapterId; i++)
        {
            Vector2 startPosition;
            // Each chapter's path runs from the previous chapter's position, or from the map's
            // first position for chapter 1.
            if (i == 1)
            {
                startPosition = firstPosition;
            }
            else
            {
                startPosition = CheckpointTemplate.getChapterPosition(i - 1);
            }
            Vector2 endPosition = CheckpointTemplate.getChapterPosition(i);
            float angle1 = MathUtil.twoPointAngle(startPosition, endPosition);
            float angle2 = MathUtil.twoPointAngle(endPosition, startPosition);

            //外边圈
            Vector2 point1 = MathUtil.circleSizePoint(angle1, bigPointRadius, startPosition);
            // Both ends are pushed out along the line by bigPointRadius, so markers sit between
            // the two chapter circles rather than on them.
            Vector2 point2 = MathUtil.circleSizePoint(angle2, bigPointRadius, endPosition);

            //算点
            Vector2[] positions = MathUtil.avgLine(point1, point2, 4);
            List<RowData> datas = CheckpointTemplate.getCrossByChapterId(i);
            for (int j = 0; j < datas.Count; j++)
            {
                CrossPoint cp;
                // The cross at index 4 uses the ChapterPoint prefab placed at the chapter position
                // itself; the others take the evenly spaced points along the line.
                if (j == 4)
                {
                    GameObject go = ResouceHelper.AddUIWidget(map.gameObject, "ChapterPoint", typeof(CrossPoint));
                    cp = go.GetComponent<CrossPoint>();
                    cp.Init(datas[j], endPosition);

                }
                else
                {
                    GameObject go = ResouceHelper.AddUIWidget(map.gameObject, "CrossPoint", typeof(CrossPoint));
                    cp = go.GetComponent<CrossPoint>();
                    cp.Init(datas[j], positions[j]);
                }
                points.Add(cp);
            }

            if (i % 6 == 0) //每6章让出一次
            {
                // Yielding gives up the rest of the frame, spreading marker creation over several
                // frames on long maps.
                yield return 2;
            }
        }
        isInit = true;
    }

    private void OnUpdateMapInfo(object obj)
    {
        updateCrossInfo();
    }

    void LateUpdate()
    {
        //// Detect pinch gestures
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Q zooms in and E zooms out by one step per key press. A step that would leave
            // [minValue, maxValue] on any axis is refused, so from 1.0 the scale stops at about
            // 1.9.
            if (Input.GetKeyDown(KeyCode.Q))
            {
                Vector3 final = new Vector3(map.localScale.x + 0.03f * zoomSpeed, map.localScale.y + 0.03f * zoomSpeed, map.localScale.z + 0.03f * zoomSpeed);
                if (final.x >= minValue && final.y >= minValue && final.z >= minValue && final.x <= maxValue && final.y <= maxValue && final.z <= maxValue)
                {
                    map.localScale = final; ;
                    ResetScrollPanelPosition();
                }
            }
            if (Input.GetKeyDown(KeyCode.E))
            {
                Vector3 final = new Vector3(map.localScale.x + -0.03f * zoomSpeed, map.localScale.y + -0.03f * zoomSpeed, map.localScale.z + -0.03f * zoomSpeed);

                if (final.x >= minValue && final.y >= minValue && final.z >= minValue && final.x <= maxValue && final.y <= maxValue && final.z <= maxValue)
                {
                    map.localScale = final;
                    ResetScrollPanelPosition();
                }
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // While two or more fingers touch, map dragging is turned off so the pinch does not
            // also pan; dragging is turned back on when fewer fingers remain.
            if (Input.touchCount > 1)
            {
                ///先禁止拖放
                scrollView.enabled = false;

                Vector2 tempPosition1 = Input.GetTouch(0).position;
                Vector2 tempPosition2 = Input.GetTouch(1).position;

                // A finger that has just landed resets the baseline without zooming.
                if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
                {
                    oldPosition1 = tempPosition1;
                    oldPosition2 = tempPosition2;
                }
                else
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                    {
                        // The stored positions are updated after a move, so each frame
                        // compares against the previous frame, not where the pinch started.
                        int e = isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2);
                        oldPosition1 = tempPosition1;
                        oldPosition2 = tempPosition2;

                        if (e == 1)
                        {
                            Vector3 final = new Vector3(map.localScale.x + 0.03f * zoomSpeed, map.localScale.y + 0.03f * zoomSpeed, map.localScale.z + 0.03f * zoomSpeed);
                            // Android clamps the last step to maxValue instead of refusing it. At
                            // the limit the method returns early, which skips this frame's
                            // ResetScrollPanelPosition.
                            if (map.localScale.x >= maxValue || map.localScale.y >= maxValue)
                            {
                                return;
                            }
                            if (final.x > maxValue)
                            {
                                final = new Vector3(maxValue, maxValue, maxValue);
                            }
                            map.localScale = final;
                        }
                        else if (e == -1)
                        {
                            Vector3 final = new Vector3(map.localScale.x + -0.03f * zoomSpeed, map.localScale.y + -0.03f * zoomSpeed, map.localScale.z + -0.03f * zoomSpeed);
                            if (map.localScale.x <= minValue || map.localScale.y <= minValue)
                            {
                                return;
                            }
                            if (final.x < minValue)
                            {
                                final = new Vector3(minValue, minValue, minValue);
                            }
                            map.localScale = final;
                        }
                    }
                }
            }
            else
            {
                scrollView.enabled = true;
            }
        }

        // Runs every frame on every platform, keeping the clip region inside the map after drags
        // as well as zooms.
        ResetScrollPanelPosition();
    }

    /// <summary>
    /// Returns 1 when the fingers moved apart and -1 otherwise, so an unchanged distance counts as
    /// zooming out.
    /// </summary>
    private int isEnlarge(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4)
    {
        float tempDis = Vector2.Distance(p1, p2);
        float newDis = Vector2.Distance(p3, p4);
        int s = 0;
        if (tempDis < newDis)
        {
            s = 1;
        }
        else
        {

            s = -1;
        }
        return s;
    }

    void ResetScrollPanelPosition()
    {
        Vector2 offset = new Vector2();
        Vector2 positionOffset = new Vector2();

        // Half extents of the scaled map; the map is treated as centred at the origin.
        float mapWidth = mapSize.x * map.localScale.x / 2;
        float mapHeight = mapSize.y * map.localScale.y / 2;

        // maxVX is the view's right edge. minVX is the distance of the view's farthest horizontal
        // edge from the centre, on whichever side that edge lies.
        float maxVX = scrollViewPanel.clipOffset.x + scrollWidth;
        float maxVY = scrollViewPanel.clipOffset.y + scrollHeight;

        float minVX = Mathf.Abs(scrollViewPanel.clipOffset.x) + scrollWidth;
        float minVY = Mathf.Abs(scrollViewPanel.clipOffset.y) + scrollHeight;

        // If the view fits inside the map on both axes, nothing changes.
        if (mapWidth > minVX && mapHeight > minVY) return;

        //判断是否超出
        float tempX = maxVX < mapWidth ? mapWidth * (-1) + scrollWidth : mapWidth - scrollWidth;
        float tempY = maxVY < mapHeight ? mapHeight * (-1) + scrollHeight : mapHeight - scrollHeight;

        // Example: map half width 1000, scrollWidth 480 and clipOffset.x 600 give maxVX = minVX =
        // 1080 > 1000, so xOffset = 1000 - 480 = 520. An axis that still fits keeps its offset.
        float xOffset = mapWidth < minVX ? tempX : scrollViewPanel.clipOffset.x;
        float yOffset = mapHeight < minVY ? tempY : scrollViewPanel.clipOffset.y;

        offset = new Vector2(xOffset, yOffset);
        // The panel moves by the opposite of its clip offset, so the content stays put on screen
        // while the clip region shifts.
        positionOffset = new Vector2(xOffset * (-1), yOffset * (-1));

        scrollViewPanel.clipOffset = offset;
        scrollViewPanel.transform.localPosition = positionOffset;
    }

    void OnScrollViewDrag(GameObject go, Vector2 p)
    {
        CountRang();
    }

    private void CountRang()
    {
        // Corners are stored in the order (minX,minY), (maxX,minY), (minX,maxY), (maxX,maxY),
        // taken from the clip offset plus or minus half the view size.
        float minX, maxX, minY, maxY;
        minX = scrollViewPanel.clipOffset.x - scrollWidth;
        maxX = scrollViewPanel.clipOffset.x + scrollWidth;
        minY = scrollViewPanel.clipOffset.y - scrollHeight;
        maxY = scrollViewPanel.clipOffset.y + scrollHeight;
        showRang = new List<Vector2>();
        showRang.Add(new Vector2(minX, minY));
        showRang.Add(new Vector2(maxX, minY));
        showRang.Add(new Vector2(minX, maxY));
        showRang.Add(new Vector2(maxX, maxY));
    }

    void OnClickClose(GameObject go)
    {
        // Hides this panel, then shows FightPanel at the bottom layer.
        hide();
        UIManager.instance.showPanel(PanelName.FightPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(FightPanel));
    }
}
