/*
 * Lets the player use one item, or up to ten at once, from the stack selected in PackPanel
 * (packData.selectItem). Init caps the second button's label at ten, and UseMore caps the sent
 * count the same way. Both buttons send request 7501, answered by 7502 in PackPanel's UseCallBack,
 * and then hide the panel.
 */
using UnityEngine;
using System;
using com.talneria.game.logic.messages.ItemMessage;
using System.Linq;

public class PackUsePanel : BasePanel {
    public Item selectItem;

    UISprite Icon
    {
        get
        {
            transform.FindChild("ItemGrid/icon").gameObject.SetActive(true);
            return transform.FindChild("ItemGrid/icon").GetComponent<UISprite>();
        }
    }

    UISprite Outline
    {
        get
        {
            return transform.FindChild("ItemGrid/outline").GetComponent<UISprite>();
        }
    }

    UILabel Name
    {
        get
        {
            return transform.FindChild("txt_name").GetComponent<UILabel>();
        }
    }

    UILabel HaveCount
    {
        get
        {
            return transform.FindChild("txt_have").GetComponent<UILabel>();
        }
    }

    GameObject Useone
    {
        get
        {
            return transform.FindChild("btn_useone").gameObject;
        }
    }

    GameObject Usemore
    {
        get
        {
            return transform.FindChild("btn_usemore").gameObject;
        }
    }

    UILabel MoreCount
    {
        get
        {
            return transform.FindChild("btn_usemore/Label").GetComponent<UILabel>();
        }
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(transform.FindChild("btn_useone").gameObject).onClick = UseOne;
        UIEventListener.Get(transform.FindChild("btn_usemore").gameObject).onClick = UseMore;
        Init();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        UIEventListener.Get(transform.FindChild("btn_useone").gameObject).onClick -= UseOne;
        UIEventListener.Get(transform.FindChild("btn_usemore").gameObject).onClick -= UseMore;
    }

    /// <summary>
    /// Reads the selection at each enable; with no selection the panel hides before touching any
    /// view.
    /// </summary>
    void Init()
    {
        selectItem = GlobalDataManager.packData.selectItem;
        if (selectItem == null)
        {
            hide();
            return;
        }
        Outline.spriteName = ItemConst.GetItemQuality(selectItem.Quality);
        Icon.spriteName = selectItem.Icon;
        selectItem.SetNameColor(Name, string.Empty);
        HaveCount.text = "拥有数量:" + selectItem.Count.ToString();

        // The label shows the amount UseMore will send: a stack of 4 reads 4, and a stack of 25
        // reads 10.
        if (selectItem.Count < 10)
        {
            MoreCount.text = "使用" + selectItem.Count + "个";
        }
        else
        {
            MoreCount.text = "使用10个";
        }
    }

    void UseOne(GameObject go)
    {
        CmUseItem cmUseItem = new CmUseItem();
        cmUseItem.itemId = selectItem.Id;
        cmUseItem.count = 1;
        SocketManager.GetInstance().SendMessage((short)7501, 2, cmUseItem, (short)7502);
        hide();
    }

    /// <summary>
    /// The cap must match the label set in Init, or the button would promise a different amount
    /// than it sends.
    /// </summary>
    void UseMore(GameObject go)
    {
        CmUseItem cmUseItem = new CmUseItem();
        cmUseItem.itemId = selectItem.Id;
        if (selectItem.Count < 10)
        {
            cmUseItem.count = selectItem.Count;
        }
        else
        {
            cmUseItem.count = 10;
        }
        SocketManager.GetInstance().SendMessage((short)7501, 2, cmUseItem, (short)7502);
        hide();
    }
}
