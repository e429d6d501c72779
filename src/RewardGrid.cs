/*
 * Displays one reward slot (currency, experience, item or pet) and opens the item tooltip panel
 * when the slot is clicked. Each InitGrid overload maps one kind of reward record onto ShowMoney,
 * ShowItem or ShowPet, which set the icon, size, outline, count, value label and debris marker.
 * Those helpers also set isItem and itemTemplateId, and these decide which tooltip OnClickGrid
 * opens. InitGrid stores the caller's isClick first, but ShowMoney and ShowPet then reset it to
 * false. As a result, only item slots and slots set up through the string overload keep the
 * caller's click setting.
 */
using System;
using UnityEngine;
using ActivityMessage = com.talneria.game.logic.messages.ActivityMessage;
using DropMessage = com.talneria.game.logic.messages.DropMessage;
using EmailMessage = com.talneria.game.logic.messages.EmailMessage;

public class RewardGrid : BaseItemGrid
{
    // 当前格子的显示类型
    private bool isClick = false;
    /// <summary>
    /// True only after ShowItem. It selects the full tooltip by itemTemplateId instead of the
    /// compact one built from gridDesc.
    /// </summary>
    private bool isItem = false;
    private int itemTemplateId;
    /// <summary>
    /// Remembered so that OnEnable can reapply the debris marker's visibility when the grid becomes
    /// active again.
    /// </summary>
    private bool showDebris = false;
    private UISprite isDebris;
    // 保存道具简要信息
    // 类型-图标 名称-tips 描述-tips
    private string[] gridDesc = new string[3];

    private void Awake()
    {
        isDebris = transform.FindChild("isDebris").GetComponent<UISprite>();
    }

    private void OnEnable()
    {
        UIEventListener.Get(gameObject).onClick = OnClickGrid;
        isDebris.gameObject.SetActive(showDebris);
    }

    private void OnClickGrid(GameObject go)
    {
        // Returns immediately for non-clickable grids; money and pet grids end up here because
        // their helpers clear isClick.
        if (!isClick)
        {
            return;
        }
        if (isItem)
        {
            // 显示道具具体信息
            ItemPropertyPanel.instance.ShowBigPanel(go, itemTemplateId);
        }
        else
        {
            // 显示金币仙玉等简要信息
            ItemPropertyPanel.instance.ShowSmallPanel(go, gridDesc[0], gridDesc[1], gridDesc[2]);
        }

    }

    #region 给奖励容器信息初始化
    /// <summary>
    /// 直接展示类型格子
    /// </summary>
    /// <param name="iconName">图标</param>
    /// <param name="name">名称</param>
    public void InitGrid(string iconName, string name, string gridDesc = null, bool showDesc = true, bool isClick = false, bool isShowNum = false)
    {
        // The parameter shadows the gridDesc field. A null description is replaced with localized
        // default text, and the field's slots are written below through this.gridDesc.
        if (gridDesc == null)
        {
            gridDesc = StringUtil.readClientLanguage(1411);
        }
        transform.FindChild("txt_value").gameObject.SetActive(showDesc);
        this.isClick = isClick;
        isItem = false;
        MineUtil.SetSprite(Icon, "atlaes_icon|NewIconAtlas", iconName);
        // Fixed at 84×84, like ShowItem(Item) and ShowPet; ShowItem(int, int) uses 91 instead.
        Icon.height = 84;
        Icon.width = 84;
        MineUtil.SetValue(transform, name);
        // 给tips显示保存数据
        this.gridDesc[0] = iconName;
        this.gridDesc[1] = name;
        this.gridDesc[2] = gridDesc;
        Num.text = "1";
        Num.gameObject.SetActive(isShowNum);
    }

    /// <summary>
    /// 给奖励tips上的格子子初始化，用于悬赏任务界面
    /// </summary>
    /// <param name="info"></param>
    public void InitGrid(GiveInfo info, bool showDesc = true, bool isClick = false, bool isShowNum = false)
    {
        this.isClick = isClick;
        Num.gameObject.SetActive(isShowNum);
        transform.FindChild("txt_value").gameObject.SetActive(showDesc);
        // Codes used here: 1 shows jewel currency, 2 shows gold and 3 shows an item. Any other
        // code changes only the click flag and the visibility of the count and value label.
        switch (info.type)
        {
            case 1: 
                // 仙玉
                ShowMoney(0, info.num);
                break;
            case 2:
                // 金币
                ShowMoney(1, info.num);
                break;
            case 3:
                // 道具
                ShowItem(info.itemID, info.num);
                break;
        }
    }

    /// <summary>
    /// 根据类型显示物品信息，用于副本或者活动掉落
    /// </summary>
    /// <param name="element"></param>
    public void InitGrid(DropMessage.DropElement element, bool showDesc = true, bool isClick = false, bool isShowNum = false)
    {
        this.isClick = isClick;
        Num.gameObject.SetActive(isShowNum);
        transform.FindChild("txt_value").gameObject.SetActive(showDesc);
        switch (element.type)
        {
                // 仙玉
            case 1:
                // gridDesc is filled after ShowMoney has run; ShowMoney also reset isClick to
                // false.
                ShowMoney(0, element.moneyJewel);
                gridDesc[0] = "xianyu";
                gridDesc[1] = StringUtil.readClientLanguage(1100);
                gridDesc[2] = StringUtil.readClientLanguage(1412) + StringUtil.readClientLanguage(1103);
                break;
            case 2:
                // 金币
                ShowMoney(1, element.moneyGold);
                gridDesc[0] = "qianbi";
                gridDesc[1] = StringUtil.readClientLanguage(1101);
                gridDesc[2] = StringUtil.readClientLanguage(1412) + StringUtil.readClientLanguage(1104);
                break;
            case 3:
                // 经验
                ShowMoney(2, element.exp);
                gridDesc[0] = "jytb";
                gridDesc[1] = StringUtil.readClientLanguage(1105);
                gridDesc[2] = StringUtil.readClientLanguage(1412) + StringUtil.readClientLanguage(1105);
                break;
            case 4:
                // 道具
                ShowItem(element.itemTemplateId, element.itemNum);
                break;
            case 5:
                // 宠物
                ShowPet(element.petTemplateId);
                break;
        }
    }

    /// <summary>
    /// 根据类型显示物品信息，用于副本或者活动掉落
    /// </summary>
    /// <param name="info"></param>
    public void InitGrid(CDropInfo info, bool showDesc = true, bool isClick = false, bool isShowNum = false)
    {
        Num.gameObject.SetActive(isShowNum);
        this.isClick = isClick;
        transform.FindChild("txt_value").gameObject.SetActive(showDesc);
        switch (info.type)
        {
            // 仙玉
            case 1:
                ShowMoney(0, info.num);
                break;
            case 2:
                // 金币
                ShowMoney(1, info.num);
                break;
            case 3:
                // 经验
                ShowMoney(2, info.num);
                break;
            case 4:
                // 道具
                ShowItem(int.Parse(info.id), info.num);
                break;
            case 5:
                // 宠物
                ShowPet(int.Parse(info.id), 1, 0, 0, 1);
                break;
        }
    }

    /// <summary>
    /// 根据类型显示物品信息，邮件奖励用
    /// </summary>
    /// <param name="annex"></param>
    public void InitGrid(EmailMessage.AnnexElement annex, bool showDesc = true, bool isClick = false, bool isShowNum = false)
    {
        Num.gameObject.SetActive(isShowNum);
        this.isClick = isClick;
        transform.FindChild("txt_value").gameObject.SetActive(showDesc);
        // The attachment codes are ordered differently from the drop codes: 1 is an item, 2 is
        // jewel currency and 3 is gold.
        switch (annex.annexElementType)
        {
            case 1:
                ShowItem(annex.itemTemplateId, annex.itemNum);
                break;
            case 2:
                ShowMoney(0, annex.moneyJewel);
                break;
            case 3:
                ShowMoney(1, annex.moneyGold);
                break;
        }
    }

    /// <summary>
    /// 根据物品初始化
    /// </summary>
    /// <param name="item"></param>
    public void InitGrid(Item item, bool showDesc = true, bool isClick = true ,  bool isShowNum = false)
    {
        this.isClick = isClick;
        Num.gameObject.SetActive(isShowNum);
        transform.FindChild("txt_value").gameObject.SetActive(showDesc);
        ShowItem(item);
    }

    // 用于摇奖机界面的掉落展示
    public void InitGrid(ActivityMessage.SmHarvest info, bool showDesc = true, bool isClick = true, bool isShowNum = false)
    {
        this.isClick = isClick;
        Num.gameObject.SetActive(isShowNum);
        transform.FindChild("txt_value").gameObject.SetActive(showDesc);
        // treeId selects the reward kind: 1 is gold, 2 is jewel currency, 3 is an item, and 4
        // shows the pet's item ID through the item path.
        switch (info.treeId)
        {
            case 1:
                ShowMoney(1, info.moneyGold);
                break;
            case 2:
                ShowMoney(0, info.moneyJewel);
                break;
            case 3:
                ShowItem(info.itemId, info.itemNum);
                break;
            case 4:
                ShowItem(info.petItemId, info.petItemNum);
                break;
        }
    }

    #endregion


    #region 根据货币类型和ID展示哥格子

    /// <summary>
    /// Type 0 is jewel currency, 1 is gold and 2 is experience, and the value label reads as the
    /// localized name, then "x", then the amount; 500 gold gives the gold name followed by "x500".
    /// Any other type leaves iconName empty. MakePixelPerfect sizes the icon from its sprite rather
    /// than using a fixed size.
    /// </summary>
    private void ShowMoney(int type, long num)
    {
        string iconName = string.Empty;
        string info = string.Empty;
        switch (type)
        {
            case 0:
                iconName = "xianyu";
                info = StringUtil.readClientLanguage(1100) + "x" + num;
                break;
            case 1:
                iconName = "qianbi";
                info = StringUtil.readClientLanguage(1101) + "x" + num;
                break;
            case 2:
                iconName = "jytb";
                info = StringUtil.readClientLanguage(1105) + "x" + num;
                break;
        }
        MineUtil.SetSprite(Icon, "atlaes_icon|NewIconAtlas", iconName);
        MineUtil.SetValue(transform, info);
        Num.text = num.ToString();
        showDebris = false;
        if (isDebris != null)
        {
            isDebris.gameObject.SetActive(false);
        }
        Icon.MakePixelPerfect();
        // Overrides the isClick value the calling InitGrid just stored, so currency grids never
        // respond to clicks.
        isClick = false;
        isItem = false;
        itemTemplateId = -1;
        SetOutLine(1);
    }

    /// <summary>
    /// Builds the Item from its template ID to read its icon, quality, name and type; item type 6
    /// turns on the debris marker. The icon is sized 91×91.
    /// </summary>
    private void ShowItem(int itemId, int itemNum)
    {
        Item item = new Item(itemId);
        MineUtil.SetSprite(Icon, "atlaes_icon|NewIconAtlas", item.Icon);
        Icon.width = 91;
        Icon.height = 91;
        SetOutLine(item.Quality);
        itemTemplateId = itemId;
        Num.text = itemNum.ToString();
        MineUtil.SetValue(transform, item.NameNoColor + "x" + itemNum);
        if (item.Type == 6)
        {
            if (isDebris != null)
            {
                isDebris.gameObject.SetActive(true);
            }
            showDebris = true;
        }
        else
        {
            if (isDebris != null)
            {
                isDebris.gameObject.SetActive(false);
            }
            showDebris = false;
        }
        isItem = true;
    }

    /// <summary>
    /// When the count is left at its default, Num shows "1", as happens with InitGrid(Item). Unlike
    /// the ID-based overload, this one uses isDebris without checking it for null.
    /// </summary>
    private void ShowItem(Item item,int itemNum=1)
    {
        MineUtil.SetSprite(Icon, "atlaes_icon|NewIconAtlas", item.Icon);
        Icon.width = 84;
        Icon.height = 84;
        SetOutLine(item.Quality);
        Num.text = itemNum.ToString();
        MineUtil.SetValue(transform, item.NameNoColor + "x" + itemNum);
        itemTemplateId = item.TemplateId;
        if (item.Type == 6)
        {
            isDebris.gameObject.SetActive(true);
            showDebris = true;
        }
        else
        {
            isDebris.gameObject.SetActive(false);
            showDebris = false;
        }
        isItem = true;
    }

    /// <summary>
    /// Builds a temporary PetInfo from the given ID, level, evolution grade and star level, which
    /// supplies the head icon, the grade used for the outline and the name. Pet grids are then made
    /// non-clickable.
    /// </summary>
    private void ShowPet(int petId, int level = 1, int evolutionGrade = 0, int starLevel = 0, int num = 1)
    {
        PetInfo pet = new PetInfo();
        pet.id = petId;
        pet.level = level;
        pet.evolutionGrade = evolutionGrade;
        pet.starLevel = starLevel;
        MineUtil.SetSprite(Icon, "atlaes_monsticon|MonsterIcon", pet.GetHeadIcon());
        Icon.width = 84;
        Icon.height = 84;
        SetOutLine((int)pet.grade);
        Num.text = num.ToString();
        showDebris = false;
        if (isDebris != null)
        {
            isDebris.gameObject.SetActive(false);
        }
        MineUtil.SetValue(transform, pet.name+"x"+num);
        isClick = false;
        isItem = false;
        itemTemplateId = -1;
    }

    #endregion
}
