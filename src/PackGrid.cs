/*
 * Fills one item cell of the UI from an Item and a count. The Init variants differ in how they
 * show the count and in how they set the icon. Each records the item on the grid before drawing
 * it, and a null item clears the cell through a base-class method.
 */
using UnityEngine;
using System;
/// <summary>
/// 背包格子数据
/// </summary>
public class PackGrid : BaseItemGrid
{
    /// <summary>
    /// Holds the last count passed to InitPack, InitData, InitSJUpData or InitZFUpData, stored even
    /// when the cell is then cleared.
    /// </summary>
    public int _count;

    public Item item
    {
        get;
        set;
    }


    /// <summary>
    /// Stores the item and count before the check, so a null item or a count of 0 or less is still
    /// recorded and the cell is cleared through SetPackNull. Page type 1 hides the count label;
    /// other page types show "x" plus the count, e.g. "x12".
    /// </summary>
    public void InitPack(Item _item, int count = 1, bool showPoint = false)
    {
        _count = count;
        this.item = _item;
        if (_item == null || count <= 0)
        {
            SetPackNull();
            return;
        }
        this.Outline.gameObject.SetActive(true);
        this.BaiDi.SetActive(false);
        SetOutLine(_item.Quality);
        // Loads the icon through MineUtil from the named atlas, unlike the other Init methods,
        // which set spriteName directly.
        MineUtil.SetSprite(this.Icon, "atlaes_icon|NewIconAtlas", _item.Icon);
        if (_item.PageType == 1)
        {
            this.Num.gameObject.SetActive(false);
        }
        else
        {
            this.Num.gameObject.SetActive(true);
            this.Num.text = "x" + count.ToString();
        }
        // With showPoint, type 4 items get a point marker at offset (-22, 22) and other types lose
        // it; without showPoint, any existing marker is left as it was.
        if (showPoint)
        {
            if (_item.Type == 4)
            {
                ResouceHelper.AddPoint(this.gameObject, new Vector2(-22, 22));
            }
            else
            {
                ResouceHelper.RemovePoint(this.gameObject);
            }
        }
    }

    public void InitData(Item _item, int count = 1)
    {
        _count = count;
        this.item = _item;
        if (_item == null || count <= 0)
        {
            SetNull();
            return;
        }
        SetOutLine(_item.Quality);
        Icon.spriteName = _item.Icon;
        Icon.gameObject.SetActive(true);
        if (_item.PageType == 1)
        {
            Num.gameObject.SetActive(false);
        }
        else
        {
            Num.gameObject.SetActive(true);
            Num.text = "x" + count.ToString();
        }
    }

    /// <summary>
    /// Shows the count string exactly as given, with no "x" prefix, and leaves _count untouched.
    /// </summary>
    public void InitSJOpenData(Item _item, string count)
    {
        this.item = _item;
        if (_item == null)
        {
            SetNull();
            return;
        }
        SetOutLine(_item.Quality);
        Icon.spriteName = _item.Icon;
        Icon.gameObject.SetActive(true);
        Num.gameObject.SetActive(true);
        Num.text = count.ToString();
    }
    /// <summary>
    /// The count label is always shown, so a count of 0 reads "x0".
    /// </summary>
    public void InitSJUpData(Item _item, int count)
    {
        this.item = _item;
        _count = count;
        if (_item == null)
        {
            SetNull();
            return;
        }
        SetOutLine(_item.Quality);
        Icon.spriteName = _item.Icon;
        Icon.gameObject.SetActive(true);
        Num.gameObject.SetActive(true);
        Num.text = "x" + count.ToString();
    }
    /// <summary>
    /// Hides the count only when it is exactly 1. This variant does not activate the icon object.
    /// </summary>
    public void InitZFUpData(Item _item, int count)
    {
        this.item = _item;
        _count = count;
        if (_item == null)
        {
            SetNull();
            return;
        }
        SetOutLine(_item.Quality);
        Icon.spriteName = _item.Icon;
        if (count == 1)
        {
            Num.gameObject.SetActive(false);
        }
        else
        {
            Num.gameObject.SetActive(true);
            Num.text = "x" + count.ToString();
        }
    }

    /// <summary>
    /// Treats id as an itemTemplate key and shows that row's "图标" sprite.
    /// </summary>
    public void SetIcon(string id)
    {
        this.Icon.spriteName = ConfigDataHelper.GetInstance().GetValue("itemTemplate", id, "图标");
        this.Icon.gameObject.SetActive(true);
    }

    /// <summary>
    /// Changes only the quality frame sprite, leaving icon and count as they are.
    /// </summary>
    public void SetQuality(int _quality)
    {
        Outline.spriteName = ItemConst.GetItemQuality(_quality);
    }
}
