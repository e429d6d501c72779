/*
 * One row of the item picker. Init shows an item's name, icon, quality frame, description and
 * owned count, and labels the button take-out (取出) or put-in (放入). The button either writes the
 * item's template id into the slot QiangHuaZFPanel.selectPos of the shared
 * QiangHuaZFPanel.selectPosId array or clears that slot. It then posts UpdataZFSelectItem so
 * listeners redraw, and hides the picker through its static instance.
 */
using UnityEngine;

/// <summary>
/// 强化重塑面板物品
/// </summary>
public class QiangHuaItem : MonoBehaviour
{
    /// <summary>
    /// Whether this item already sits in the current slot; Init sets it, and it decides the
    /// button's action.
    /// </summary>
    bool isSelect = false;
    Item item;

    void OnEnable()
    {
        // The handler is assigned, not added, so re-enabling replaces it rather than stacking it.
        UIEventListener.Get(BtnChange).onClick = PutInOrOut;
    }
    void OnDisable()
    {
        UIEventListener.Get(BtnChange).onClick -= PutInOrOut;
    }

    public void Init(Item _item, bool _isSelect,bool mask = false)
    {
        this.isSelect = _isSelect;
        this.item = _item;

        _item.SetNameColor(this.TxtName, string.Empty);
        this.Icon.spriteName = _item.Icon;
        this.Outline.spriteName = ItemConst.GetItemQuality(_item.Quality);
        this.Desc.text = _item.Desc;

        this.Number.text = "拥有个数：" + _item.Count.ToString();

        this.BtnLabel.text = isSelect ? "取出" : "放入";

        // The mask flag comes from the caller; here it only toggles the mask child.
        Mask.SetActive(mask);
    }

    void PutInOrOut(GameObject go)
    {
        if (isSelect)
        {
            // Take-out empties the current slot whatever item was in it.
            QiangHuaZFPanel.selectPosId[QiangHuaZFPanel.selectPos] = string.Empty;
            MessageCenter.GetInstance().PostEvent("UpdataZFSelectItem", null);

            QiangHuaItemPanel.instance.hide();
        }
        else
        {
            if (item.Type == 7)
            {
                // Stones above level zfLv + 1 ask for confirmation and are placed only in the
                // dialog callback; e.g. with zfLv 2, a level-3 stone goes in directly and a
                // level-4 stone asks first.
                if (int.Parse(item.FunTypeScript) > QiangHuaZFPanel.zfLv + 1)
                {
                    string content = "你选中的为" + item.FunTypeScript + "阶进阶石，请确认是否放入";
                    DialogueTipsPanel.instance.ShowPanel(StringUtil.readClientLanguage(1112),
                        content, (object o) =>
                        {
                            QiangHuaZFPanel.selectPosId[QiangHuaZFPanel.selectPos] = item.TemplateId.ToString();
                            MessageCenter.GetInstance().PostEvent("UpdataZFSelectItem", null);

                            QiangHuaItemPanel.instance.hide();
                        }, string.Empty, string.Empty);
                }
                else
                {
                    QiangHuaZFPanel.selectPosId[QiangHuaZFPanel.selectPos] = item.TemplateId.ToString();
                    MessageCenter.GetInstance().PostEvent("UpdataZFSelectItem", null);

                    QiangHuaItemPanel.instance.hide();
                }
            }
            else
            {
                // When a single owned type-8 item already sits in slot 1 or 2, both slots are
                // cleared before it is placed, so one copy never fills both slots.
                if (item.Type == 8 && item.Count == 1)
                {
                    if (QiangHuaZFPanel.selectPosId[1] == item.TemplateId.ToString() ||
                        QiangHuaZFPanel.selectPosId[2] == item.TemplateId.ToString())
                    {
                        QiangHuaZFPanel.selectPosId[1] = string.Empty;
                        QiangHuaZFPanel.selectPosId[2] = string.Empty;
                    }
                }

                // Other types, and type-8 items without that conflict, go straight into the
                // current slot.
                QiangHuaZFPanel.selectPosId[QiangHuaZFPanel.selectPos] = item.TemplateId.ToString();
                MessageCenter.GetInstance().PostEvent("UpdataZFSelectItem", null);

                QiangHuaItemPanel.instance.hide();
            }
        }
    }


    /// <summary>
    /// Each accessor searches the children on every access.
    /// </summary>
    UILabel TxtName { get { return transform.FindChild("txt_name").GetComponent<UILabel>(); } }
    UISprite Icon { get { return transform.FindChild("icon").GetComponent<UISprite>(); } }
    UISprite Outline { get { return transform.FindChild("iconbg").GetComponent<UISprite>(); } }
    UILabel Desc { get { return transform.FindChild("desc").GetComponent<UILabel>(); } }
    GameObject BtnChange { get { return transform.FindChild("btn_change").gameObject; } }
    UILabel BtnLabel { get { return transform.FindChild("btn_change/Label").GetComponent<UILabel>(); } }
    UILabel Number { get { return transform.FindChild("number").GetComponent<UILabel>(); } }

    GameObject Mask { get { return transform.FindChild("mask").gameObject; } }
}
