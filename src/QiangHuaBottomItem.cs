/*
 * A bottom slot widget built on BaseItemGrid with three fill modes. SQInit sets the icon, count
 * and text directly. SJInit binds an item template, reading its experience value and icon from the
 * item table and its owned count from the pack. ZFInit shows either an empty slot or a template's
 * icon and quality frame. The Id and ZFId setters load table data as a side effect, so assigning
 * them is part of initialisation.
 */
using UnityEngine;

public class QiangHuaBottomItem : BaseItemGrid
{
    Item item;

    string id = string.Empty;
    //----强化本-----
    public void SQInit(string _icon, string _num, string _desc, string _outline = "", bool show = false)
    {
        Icon.spriteName = _icon;
        Num.text = _num;
        Desc.text = _desc;
        // An empty outline falls back to the quality-1 frame.
        if (_outline == string.Empty)
        {
            Outline.spriteName = ItemConst.GetItemQuality(1);
        }
        else
        {
            Outline.spriteName = _outline;
        }
        AddIcon.SetActive(show);
    }

    string Id
    {
        get { return id; }
        set
        {
            id = value;
            // The 功能类型脚本 cell is parsed as an int, so a non-numeric cell throws here.
            Exp = int.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", id, "功能类型脚本"));
            Icon.spriteName = ConfigDataHelper.GetInstance().GetValue("itemTemplate", id, "图标");
            Desc.text = "Exp:" + Exp;
        }
    }
    public int Exp { get; set; }
    public int MaxExp
    {
        // Total experience of all owned copies: Exp 50 with 3 owned gives 150, and no owned item
        // gives 0.
        get { return Exp * Count; }
    }
    public int Count { get { return item != null ? item.Count : 0; } }

    public void SJInit(string _id)
    {
        // Id must be set first, because the pack lookup parses it back into a template id.
        Id = _id;

        item = GlobalDataManager.packData.GetPackItemByTemplateID(int.Parse(Id));
        if (item == null)
        {
            // When nothing is owned, the slot shows x0 and the add icon.
            Num.text = "x0";
            AddIcon.SetActive(true);
        }
        else
        {
            Num.text = "x" + item.Count;
            AddIcon.SetActive(false);
        }
    }

    string zfId = string.Empty;
    public string ZFId
    {
        get { return zfId; }
        set
        {
            zfId = value;
            int type = int.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", zfId, "道具类型"));
            Desc.text = ItemConst.GetItemTypeName(type);
        }
    }
    //----重塑本-----
    public void ZFInit(bool isNull = true, string _id = "")
    {
        // The count label is hidden in every ZFInit mode.
        Num.gameObject.SetActive(false);
        if (isNull)
        {
            Outline.spriteName = ItemConst.GetItemQuality(1);
            Icon.spriteName = string.Empty;
            AddIcon.SetActive(true);
        }
        else
        {
            AddIcon.SetActive(false);
            if (_id != string.Empty)
            {
                ZFId = _id;
                item = GlobalDataManager.packData.GetPackItemByTemplateID(int.Parse(ZFId));
                // A template that is not in the pack shows no icon and the quality-1 frame, but
                // keeps the type name that ZFId wrote.
                if (item == null)
                {
                    Icon.spriteName = string.Empty;
                    Outline.spriteName = ItemConst.GetItemQuality(1);
                }
                else
                {
                    Icon.spriteName = item.Icon;
                    Outline.spriteName = ItemConst.GetItemQuality(item.Quality);
                }
            }
            else
            {
                Outline.spriteName = ItemConst.GetItemQuality(1);
                Icon.spriteName = string.Empty;
            }
        }

    }

    /// <summary>
    /// Each access searches the children again.
    /// </summary>
    public UILabel Desc { get { return transform.FindChild("Label").GetComponent<UILabel>(); } }
    public GameObject AddIcon { get { return transform.FindChild("addIcon").gameObject; } }
}
