/*
 * A picker that lists the pack items fitting the slot chosen in QiangHuaZFPanel.selectPos, rebuilt
 * each time the panel is enabled. Slot 0 lists type-7 items, slots 1 and 2 list type 8, and slot 3
 * lists type 10. Each row is a QiangHuaItem, told whether it already sits in that slot and whether
 * to mask it. Existing scroll children are reused, missing ones are created and surplus ones are
 * hidden. The rows close the picker through the static instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class QiangHuaItemPanel : BasePanel
{
    UILabel txt_title;
    UILabel txt_desc;
    Transform scrollView;

    public static QiangHuaItemPanel instance;
    protected override void InitComponent()
    {
        base.InitComponent();

        // Static handle the rows use to hide the picker; it points to the panel that initialised
        // last.
        instance = this;
        txt_title = transform.FindChild("bg/txt_title").GetComponent<UILabel>();
        txt_desc = transform.FindChild("bg/txt_desc").GetComponent<UILabel>();
        scrollView = transform.FindChild("ScrollView");
    }
    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();

        InitData();
    }
    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
    }

    void InitData()
    {
        List<Item> itemList = new List<Item>();
        // Any other slot index leaves the list empty, so every row is hidden.
        switch (QiangHuaZFPanel.selectPos)
        {
            case 0:
                txt_title.text = ItemConst.GetItemTypeName(7);
                txt_desc.text = StringUtil.readClientLanguage(10201);
                itemList = GlobalDataManager.packData.GetItemByType(7);
                // Type-7 stones use ItemSort, type-8 items sort by template id with the highest
                // first, and type-10 items keep pack order.
                itemList.Sort(ItemSort);
                break;
            case 1:
            case 2:
                txt_title.text = ItemConst.GetItemTypeName(8);
                txt_desc.text = StringUtil.readClientLanguage(10203);
                itemList = GlobalDataManager.packData.GetItemByType(8);
                itemList.Sort((Item a, Item b) =>
                {
                    return b.TemplateId.CompareTo(a.TemplateId);
                });
                break;
            case 3:
                txt_title.text = ItemConst.GetItemTypeName(10);
                txt_desc.text = StringUtil.readClientLanguage(10205);
                itemList = GlobalDataManager.packData.GetItemByType(10);
                break;
            default:
                break;
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            bool mask = false;
            if (itemList[i].Type == 7)
            {
                // A stone is masked when its FunTypeScript level is at or below zfLv; e.g. with
                // zfLv 2, levels 1 and 2 are masked and level 3 upward are not.
                mask = int.Parse(itemList[i].FunTypeScript) > QiangHuaZFPanel.zfLv ? false : true;
            }
            else
            {
                mask = false;
            }

            // Existing children are reactivated and reinitialised; new rows are created only past
            // them.
            if (i < scrollView.childCount)
            {
                scrollView.GetChild(i).gameObject.SetActive(true);
                scrollView.GetChild(i).GetComponent<QiangHuaItem>().Init(itemList[i], IsSelect(itemList[i]),mask);
            }
            else
            {
                GameObject item = ResouceHelper.AddUIWidget(scrollView.gameObject, "QiangHuaItem", typeof(QiangHuaItem));
                // New rows are spaced 190 units apart along y by index.
                item.transform.localPosition = new Vector3(0, 190 * i, 0);
                item.GetComponent<QiangHuaItem>().Init(itemList[i], IsSelect(itemList[i]),mask);
            }
        }
        // Rows past the list length are hidden rather than destroyed, ready for the next rebuild.
        for (int i = itemList.Count; i < scrollView.childCount; i++)
        {
            scrollView.GetChild(i).gameObject.SetActive(false);
        }
        // Moves the scroll view back to its start so the rebuilt list is shown from the beginning.
        scrollView.GetComponent<UIScrollView>().ResetPosition();
    }

    int ItemSort(Item a, Item b)
    {
        // Stones split at zfLv + 1: those below it sort ahead of those at or above it, and each
        // group runs by template id in descending order. With zfLv 2, a level-2 stone comes before
        // a level-5 stone.
        if ((int.Parse(a.FunTypeScript) >= QiangHuaZFPanel.zfLv + 1) &&
            int.Parse(b.FunTypeScript) < QiangHuaZFPanel.zfLv + 1)
        {
            return 1;
        }
        else if ((int.Parse(a.FunTypeScript) >= QiangHuaZFPanel.zfLv + 1) &&
            int.Parse(b.FunTypeScript) >= QiangHuaZFPanel.zfLv + 1)
        {
            //id降序
            if (a.TemplateId > b.TemplateId)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        else if ((int.Parse(a.FunTypeScript) < QiangHuaZFPanel.zfLv + 1) &&
            int.Parse(b.FunTypeScript) < QiangHuaZFPanel.zfLv + 1)
        {
            //id降序
            if (a.TemplateId > b.TemplateId)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        else
        {
            return -1;
        }
    }
    bool IsSelect(Item item)
    {
        // An item counts as selected when its template id matches the slot its type belongs to;
        // type-8 items check slot 1 only when slot 1 is open, and slot 2 otherwise.
        bool ret = false;
        switch (item.Type)
        {
            case 7:
                ret = (item.TemplateId.ToString() == QiangHuaZFPanel.selectPosId[0]) ? true : false;
                break;
            case 8:
                if (QiangHuaZFPanel.selectPos == 1)
                {
                    ret = (item.TemplateId.ToString() == QiangHuaZFPanel.selectPosId[1]) ? true : false;
                }
                else
                {
                    ret = (item.TemplateId.ToString() == QiangHuaZFPanel.selectPosId[2]) ? true : false;
                }
                break;
            case 10:
                ret = (item.TemplateId.ToString() == QiangHuaZFPanel.selectPosId[3]) ? true : false;
                break;
            default:
                break;
        }
        return ret;
    }
}
