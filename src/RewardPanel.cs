/*
 * Pops up a reward window listing dropped items, a store purchase, a harvest or a list of drop
 * infos, laid out in up to two rows of three grids. OnPanelAwake records the layout's baseline
 * sizes and positions, and SetPanelSize either stretches the window for a second row or restores
 * that baseline. Every showReward overload sizes the panel first, then fills and positions grids
 * through CountPosition, then asks UIManager to show the panel. The close callback and the button
 * callback are per display: OnPanelDisable hides all grids, runs the close callback once and
 * clears both callbacks.
 */
using System;
using System.Collections.Generic;
using com.talneria.game.logic.messages.ActivityMessage;
using com.talneria.game.logic.messages.DropMessage;
using UnityEngine;

public class RewardPanel : BasePanel {

	public delegate void CallBack();

	public delegate void ButtonCallBack();

	/// <summary>
	/// Runs once when the panel is disabled, then is cleared.
	/// </summary>
	private CallBack call;

    /// <summary>
    /// When set, the OK button runs this instead of closing the panel.
    /// </summary>
    private ButtonCallBack btnClick;

	/// <summary>
	/// Set in OnPanelAwake; callers reach the panel through this static.
	/// </summary>
	public static RewardPanel instance;

	private List<RewardGrid> grids;

	private Transform txt_title;

	private Transform itemContent;

	private GameObject btn_ok;

	/// <summary>
	/// Scratch value written by every CountPosition call; only the returned position matters.
	/// </summary>
	private Vector2 startPoint = Vector2.zero;

	private UISprite bg;

	private UISprite content;

    /// <summary>
    /// The fields from here to colliderPos hold the one-row layout captured at awake, which
    /// SetPanelSize grows from or restores.
    /// </summary>
    private Vector2 bgSize;

    private Vector2 itemContentSize;

    private Vector2 okPosition;

    private Vector2 bgPos, titlePos, itemContentPos;

    private Vector2 colliderSize, colliderPos;

    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();
        bg = transform.FindChild("bg").GetComponent<UISprite>();
        content = transform.FindChild("bg/content").GetComponent<UISprite>();
        txt_title = transform.FindChild("bg/Title");
        itemContent = transform.FindChild("itemContent");
        btn_ok = transform.FindChild("btn_ok").gameObject;

        // These values must be captured before any SetPanelSize call changes them, otherwise the
        // two-row offsets would stack on an already stretched layout.
        bgSize = new Vector2(bg.width, bg.height);
        itemContentSize = new Vector2(itemContent.GetComponent<UIWidget>().width, itemContent.GetComponent<UIWidget>().height);
        okPosition = btn_ok.transform.localPosition;
        bgPos = bg.transform.localPosition;
        titlePos = txt_title.transform.localPosition;
        itemContentPos = itemContent.localPosition;
        colliderPos = bg.GetComponent<BoxCollider>().center;
        colliderSize = bg.GetComponent<BoxCollider>().size;

        instance = this;
        InitGrid();
    }

	private void InitGrid()
	{
		// Reused when SetPanelSize asks for a second batch, so grids accumulate rather than being
		// replaced.
		if (grids == null)
		{
			grids = new List<RewardGrid>();
		}
		// Each call adds three inactive grids under itemContent. Only grids a showReward call
		// fills are activated.
		for (int i = 0; i < 3; i++)
		{
			GameObject gameObject = ResouceHelper.AddUIWidget(itemContent.gameObject, "RewardGrid", typeof(RewardGrid));
			RewardGrid component = gameObject.GetComponent<RewardGrid>();
			gameObject.SetActive(false);
			grids.Add(component);
		}
	}

	protected override void OnPanelEnable()
	{
		base.OnPanelEnable();
		// Reassigned on each enable rather than added, so repeated enables never stack click
		// handlers.
		UIEventListener.Get(btn_ok).onClick = OnOkClick;
	}

	protected override void OnPanelDisable()
	{
		base.OnPanelDisable();
		HideGrid();
		if (call != null)
		{
			call();
		}
		call = null;
        if (btnClick != null){
            btnClick = null;
        }
	}

	private void OnOkClick(GameObject go)
	{
        if (btnClick != null)
        {
            btnClick();
        }
		else
        {
            hide();
        }
	}

	private void HideGrid()
	{
		for (int i = 0; i < grids.Count; i++)
		{
			grids[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Count is already clamped to 6 by callers. A single row is centred with a 115 step: for count
	/// 2, the start is x = -60, so index 1 sits at -60 + 115 = 55. Count 4 splits into two rows of
	/// two at y -70 and -200. For count 5 or 6, the top row starts at -120 and the second row is
	/// centred on its own size. For count 5, index 3 gets x = -60 and index 4 gets x = 55 at y
	/// -200.
	/// </summary>
	private Vector2 CountPosition(int count, int index)
	{
		if (count == 4)
		{
			if (index >= 2)
			{
				index -= 2;
				this.startPoint = new Vector2(0 - (count - 2 - 1) * 60, -200f);
			}
			else
			{
				this.startPoint = new Vector2(0 - (count - 2 - 1) * 60, -70f);
			}
		}
		else if (index >= 3)
		{
			this.startPoint = new Vector2(0 - (count - 3 - 1) * 60, -200f);
		}
		else if (count > 3)
		{
			this.startPoint = new Vector2(-120f, -70f);
		}
		else
		{
			this.startPoint = new Vector2(0 - (count - 1) * 60, -70f);
		}
		Vector2 result = Vector2.zero;
		result = new Vector2(this.startPoint.x + 115 * (index % 3), this.startPoint.y);
		return result;
	}

	private void SetPanelSize(int count)
	{
		// More than three items needs a second row: the frame and content grow by 140 pixels and
		// the collider follows. The background and content shift up by 70 while the OK button
		// drops by 70, so the added space is split between top and bottom.
		if (count > 3)
		{
            int offset = 140;
			bg.height =(int) (bgSize.y + offset);
			itemContent.GetComponent<UIWidget>().height = (int)(itemContentSize.y +offset);
			btn_ok.transform.localPosition = new Vector2(okPosition.x, okPosition.y - offset / 2);
            bg.GetComponent<BoxCollider>().size = new Vector2(colliderSize.x,colliderSize.y+offset);
            bg.GetComponent<BoxCollider>().center = new Vector2(colliderPos.x, colliderPos.y + offset / 2);
            bg.transform.localPosition = new Vector2(bgPos.x, bgPos.y + offset / 2);
            itemContent.localPosition = new Vector2(itemContentPos.x, itemContentPos.y + offset / 2);
			// Grows the pool from 3 to 6 grids the first time a second row is needed; later calls
			// find 6 and add nothing.
			if (grids.Count == 3)
			{
				InitGrid();
			}
		}
		else
		{
			bg.height = (int)bgSize.y;
			itemContent.GetComponent<UIWidget>().height = (int)itemContentSize.y;
			btn_ok.transform.localPosition = okPosition;
			bg.transform.localPosition = bgPos;
			itemContent.localPosition = itemContentPos;
			bg.GetComponent<BoxCollider>().size = colliderSize;
			bg.GetComponent<BoxCollider>().center = colliderPos;
		}
	}

	public void showReward(SmDropInfo info, string title = null, string buttonText = null, CallBack call = null)
    {
        try{
        if (UIManager.instance.isDisplayUI(PanelName.RewardPanel))
        {
            hide();
        }
        if (title == null)
        {
            title = StringUtil.readClientLanguage(1403);
        }
        if (buttonText == null)
        {
            buttonText = StringUtil.readClientLanguage(1);
        }
        // Sized by the full element count, although at most grids.Count elements get drawn.
        SetPanelSize(info.dropElement.Count);

        MineUtil.SetValue(txt_title, title);
        for (int i = 0; i < info.dropElement.Count; i++)
        {
            // Elements beyond the pooled grids (6 at most) are skipped rather than shown.
            if (i >= grids.Count)
            {
                break;
            }
            DropElement dropElement = info.dropElement[i];
            RewardGrid rewardGrid = grids[i];
            rewardGrid.InitGrid(dropElement);
            int count = info.dropElement.Count < 6 ? info.dropElement.Count : 6;
            rewardGrid.transform.localPosition = CountPosition(count, i);
            rewardGrid.gameObject.SetActive(true);
        }
        transform.FindChild("btn_ok/txt_value").GetComponent<UILabel>().text = buttonText;
        // A null argument leaves any callback set by an earlier call in place.
        if (call != null)
        {
            this.call = call;
        }
        UIManager.instance.showPanel(PanelName.RewardPanel, PanelType.SkinPanel, PanelLayer.TopHeight, typeof(RewardPanel));
        }catch(Exception e){
            UnityEngine.Debug.logger.LogError("error", e.Message);
            UnityEngine.Debug.logger.LogError("error", e.StackTrace);
        }
	}

	public void showReward(StoreInfo info, string title = null, string buttonText = null)
	{
		if (UIManager.instance.isDisplayUI(PanelName.RewardPanel))
		{
			hide();
		}
		if (title == null)
		{
			title = StringUtil.readClientLanguage(1403);
		}
		if (buttonText == null)
		{
			buttonText = StringUtil.readClientLanguage(1);
		}
        // Shows only the bought item when the store data list already holds this id or there is no
        // bonus item. Otherwise the bonus item is shown beside it in a two-grid row.
        if (GlobalDataManager.storeData.data.Contains(info.id) || info.giveItem.num == 0)
		{
            SetPanelSize(1);
			RewardGrid rewardGrid = grids[0];
            rewardGrid.InitGrid(info.item);
			rewardGrid.transform.localPosition = CountPosition(1, 0);
			rewardGrid.gameObject.SetActive(true);
		}
		else
		{
			SetPanelSize(2);
			RewardGrid rewardGrid = grids[0];
			rewardGrid.InitGrid(info.item);
			rewardGrid.transform.localPosition = CountPosition(2, 0);
			rewardGrid.gameObject.SetActive(true);
			RewardGrid rewardGrid2 = grids[1];
			rewardGrid2.InitGrid(info.giveItem);
			rewardGrid2.transform.localPosition = CountPosition(2, 1);
			rewardGrid2.gameObject.SetActive(true);
		}
		MineUtil.SetValue(txt_title, title);
        transform.FindChild("btn_ok/txt_value").GetComponent<UILabel>().text = buttonText;
		UIManager.instance.showPanel(PanelName.RewardPanel, PanelType.SkinPanel, PanelLayer.TopHeight, typeof(RewardPanel));
	}

    public void showReward(List<CDropInfo> dropInfos, string title = null)
    {
        if (UIManager.instance.isDisplayUI(PanelName.RewardPanel))
        {
            hide();
        }
        if (title == null)
        {
            title = StringUtil.readClientLanguage(1403);
        }
        SetPanelSize(dropInfos.Count);

        MineUtil.SetValue(txt_title, title);
        for (int i = 0; i < dropInfos.Count; i++)
        {
            if (i >= grids.Count)
            {
                break;
            }
            CDropInfo dropElement = dropInfos[i];
            RewardGrid rewardGrid = grids[i];
            rewardGrid.InitGrid(dropElement);
            int count = dropInfos.Count < 6 ? dropInfos.Count : 6;
            rewardGrid.transform.localPosition = CountPosition(count, i);
            rewardGrid.gameObject.SetActive(true);
        }
        UIManager.instance.showPanel(PanelName.RewardPanel, PanelType.SkinPanel, PanelLayer.TopHeight, typeof(RewardPanel));
    }

    /// <summary>
    /// Unlike the other overloads, this one labels and tints the OK button itself. It sets the tint
    /// to 1 when enabled and 0 when disabled, and can route the OK click to a caller callback
    /// instead of closing.
    /// </summary>
    public void showRewardDesc(List<CDropInfo> dropInfos, string title = null, string btnDesc = null, bool btnEnable = true, ButtonCallBack click = null)
    {
        if (title == null)
        {
            title = StringUtil.readClientLanguage(1403);
        }
        if (btnDesc == null)
        {
            btnDesc = StringUtil.readClientLanguage(1410);
        }
        if (btnEnable)
        {
            MineUtil.SetBackOrWhite(btn_ok.GetComponent<UISprite>(), 1);
        }
        else
        {
            MineUtil.SetBackOrWhite(btn_ok.GetComponent<UISprite>(), 0);
        }
        MineUtil.SetValue(btn_ok.transform, btnDesc);
        // Stored after showReward, whose hide of a shown panel clears btnClick in OnPanelDisable.
        showReward(dropInfos, title);
        if (click != null)
        {
            btnClick = click;
        }
    }

    public void showReward(SmHarvest data, string title = null)
	{
		if (title == null)
		{
			title = StringUtil.readClientLanguage(1403);
		}
		SetPanelSize(1);

		MineUtil.SetValue(txt_title, title);
		RewardGrid rewardGrid = grids[0];
		// A harvest always fills just the first grid, centred as a single item.
		rewardGrid.InitGrid(data, true, true, false);
		rewardGrid.transform.localPosition = CountPosition(1, 0);
		rewardGrid.gameObject.SetActive(true);
		UIManager.instance.showPanel(PanelName.RewardPanel, PanelType.SkinPanel, PanelLayer.TopHeight, typeof(RewardPanel));
	}
}
