/*
 * Runs the pet star-up view: it shows the chosen pet's stats, star icons and star experience bar.
 * It lets the player pick experience items in ExpItemGrid slots, previews the result and sends the
 * picks to the server. InitPanel runs on enable and after a PetUpLevel message; it reads the pet
 * again and builds one grid per child of the down container. Add and reduce messages move one item
 * between a grid and the shared nowAddExp total. Each move runs CalculateExpToLevel, which turns
 * that total into a preview star level for RefreshPreviewProperty.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetUpStart : MonoBehaviour
{
    /// <summary>
    /// 界面容器
    /// </summary>
    private Transform trans;
    /// <summary>
    /// 宠物数据
    /// </summary>
    private PetInfo pet;
    /// <summary>
    /// 添加的经验
    /// </summary>
    private long nowAddExp;
    /// <summary>
    /// 经验道具信息列表
    /// </summary>
    private List<ExpItemGrid> expGrids;
    /// <summary>
    /// 可用的经验道具
    /// </summary>
    private List<int> items;
    /// <summary>
    /// 进阶等级
    /// </summary>
    private UILabel txt_grade;
    /// <summary>
    /// 星级提示
    /// </summary>
    private UILabel txt_upStar;
    /// <summary>
    /// 星级经验条
    /// </summary>
    private UISlider expBar;
    /// <summary>
    /// 升星经验文字显示
    /// </summary>
    private UILabel expBar_info;
    /// <summary>
    /// 升星信息
    /// </summary>
    private UISprite[] stars;
    /// <summary>
    /// 宠物属性容器
    /// </summary>
    private Transform content;
    /// <summary>
    /// 攻击力
    /// </summary>
    private UILabel txt_attack;
    /// <summary>
    /// 防御
    /// </summary>
    private UILabel txt_defense;
    /// <summary>
    /// 魔法攻击
    /// </summary>
    private UILabel txt_magicAtt;
    /// <summary>
    /// 魔法防御
    /// </summary>
    private UILabel txt_magicDefense;
    private UILabel txt_blood;
    private UILabel txt_mana;
    private UILabel txt_shooting;
    private UILabel txt_antiknock;
    private UILabel txt_speed;
    private UILabel txt_crit;
    private UILabel txt_dodge;
    /// <summary>
    /// 经验道具容器
    /// </summary>
    private Transform down;
    /// <summary>
    /// Looks up every widget once by child name, so each named child must exist under this object
    /// or under content. items holds the IDs of type 2 pet items and is later paired with the down
    /// container's children by index.
    /// </summary>
    void Awake()
    {
        trans = transform;
        #region 宠物升星部分文件
        txt_grade = trans.FindChild("txt_grade").GetComponent<UILabel>();
        txt_upStar = trans.FindChild("txt_upStar").GetComponent<UILabel>();
        expBar = trans.FindChild("ExpBar").GetComponent<UISlider>();
        expBar_info = expBar.transform.FindChild("txt_value").GetComponent<UILabel>();
        stars = trans.FindChild("stars").GetComponentsInChildren<UISprite>();
        content = trans.FindChild("content");
        txt_attack = content.transform.FindChild("txt_attack").GetComponent<UILabel>();
        txt_magicAtt = content.transform.FindChild("txt_magicAtt").GetComponent<UILabel>();
        txt_defense = content.transform.FindChild("txt_defense").GetComponent<UILabel>();
        txt_magicDefense = content.transform.FindChild("txt_magicDefense").GetComponent<UILabel>();
        txt_blood = content.transform.FindChild("txt_blood").GetComponent<UILabel>();
        txt_shooting = content.transform.FindChild("txt_shooting").GetComponent<UILabel>();
        txt_antiknock = content.transform.FindChild("txt_antiknock").GetComponent<UILabel>();
        txt_speed = content.transform.FindChild("txt_speed").GetComponent<UILabel>();
        txt_crit = content.transform.FindChild("txt_crit").GetComponent<UILabel>();
        txt_dodge = content.transform.FindChild("txt_dodge").GetComponent<UILabel>();
        txt_mana = content.transform.FindChild("txt_mana").GetComponent<UILabel>();
        down = trans.FindChild("down");
        items = MineUtil.GetPetItemIDByType(2);
        #endregion

    }
    /// <summary>
    /// InitPanel runs before the listeners are added, so the pet and grids are set up before any
    /// add or reduce message reaches the handlers. OnDisable removes the same three handlers.
    /// </summary>
    private void OnEnable()
    {
        InitPanel();
        MessageCenter.GetInstance().AddEventListener("ExpItemNumAdd", OnExpItemAdd);
        MessageCenter.GetInstance().AddEventListener("ExpItemNumReduce", OnExpItemReduce);
        MessageCenter.GetInstance().AddEventListener("PetUpLevel", OnPetUpLevel);
    }
    private void OnDisable()
    {
        MessageCenter.GetInstance().RemoveEventListener("ExpItemNumAdd", OnExpItemAdd);
        MessageCenter.GetInstance().RemoveEventListener("ExpItemNumReduce", OnExpItemReduce);
        MessageCenter.GetInstance().RemoveEventListener("PetUpLevel", OnPetUpLevel);
    }
    /// <summary>
    /// After a level-up the pet is read again and every selection is dropped, because InitPanel
    /// resets nowAddExp and rebuilds the grids.
    /// </summary>
    private void OnPetUpLevel(object obj)
    {
        InitPanel();

    }
    #region 升级部分
    /// <summary>
    /// 初始化面板
    /// </summary>
    private void InitPanel()
    {
        // The list is created once and cleared on every later call, so it holds only the grids
        // built in this pass.
        if (expGrids == null)
        {
            expGrids = new List<ExpItemGrid>();
        }
        nowAddExp = 0;
        expGrids.Clear();
        // The pet is read fresh on each call, so the panel follows whichever pet is chosen at that
        // moment.
        PetInfo _pet = GlobalDataManager.petData.choosePet;
        pet = _pet;
        InitProperty();

        // Child i of down is bound to items[i], so items needs at least as many entries as down
        // has children.
        for (int i = 0; i < down.transform.childCount; i++)
        {
            GameObject obj = down.transform.GetChild(i).gameObject;
            ExpItemGrid exp = DLLManager.instance.AddComponent(obj, typeof(ExpItemGrid)) as ExpItemGrid;
            exp.InitGrid(items[i]);
            expGrids.Add(exp);
        }
    }
    /// <summary>
    /// 发送升级请求
    /// </summary>
    public void SendUpStar()
    {
        com.talneria.game.logic.messages.PetMessage.CmAddPetStarExp _msg = new com.talneria.game.logic.messages.PetMessage.CmAddPetStarExp();
        _msg.petId = pet.id;
        bool empty = true;
        //记录使用的经验道具
        for (int i = 0; i < expGrids.Count; i++)
        {
            //记录使用数量
            int _useNum = GlobalDataManager.packData.GetPackItemCount(expGrids[i].itemID) - expGrids[i].num;
            // num counts the items still left after selection, because OnExpItemAdd lowers it, so
            // pack count minus num is the number used. For example, 10 in the pack and num 7 sends
            // 3. Grids with nothing used are left out of the message.
            if (expGrids[i].isHas && _useNum != 0)
            {
                com.talneria.game.logic.messages.PetMessage.Material mat = new com.talneria.game.logic.messages.PetMessage.Material();
                mat.itemTemplateId = expGrids[i].itemID;
                mat.useItemCount = _useNum;
                _msg.material.Add(mat);
                empty = false;
            }
        }
        // Nothing is sent when no grid used an item; only a log line is written.
        if (!empty)
        {
            SocketManager.GetInstance().SendMessage((short)5004, 2, _msg, (short)5005);
        }
        else
        {
            Debug.logger.Log("请添加经验道具");
        }
    }
    /// <summary>
    /// 选择经验道具数量
    /// 点击+号
    /// </summary>
    /// <param name="obj"></param>
    private void OnExpItemAdd(object obj)
    {
        // At the highest star the current evolution allows, no experience can be added, so text
        // 1601 is shown and no grid changes.
        if (pet.GetMaxStarByEvolution() <= pet.starLevel)
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1601), 1f);
            return;
        }
        ExpItemGrid exp = obj as ExpItemGrid;
        // Only type 2 items are handled; a click on any other type does nothing.
        int type = MineUtil.GetPetItemTypeById(exp.itemID);
        if (type == 2)
        {
            //计算当前进化等级升到最大星级所需要的总经验
            long maxStarLevelNeedExp = GetMaxStarLevelExp() - pet.starLevelExp;
            if (exp.num > 0)
            {
                // The cap is checked before the item is added, so the last item can push nowAddExp
                // past it. For example, cap 500, nowAddExp 400 and itemExp 300 gives 700. Once the
                // total is at or over the cap, further clicks only show text 1601.
                if (nowAddExp < maxStarLevelNeedExp)
                {
                    nowAddExp += exp.itemExp;
                    // Lowering num here is what SendUpStar later subtracts from the pack count.
                    exp.num--;
                    exp.SetHasItem(exp.num);
                    CalculateExpToLevel();
                }
                else
                {
                    FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1601), 1f);
                }
            }
            else
            {
                // When the grid has no items left, the click opens the item's info panel instead.
                ItemOutputInfoPanel.instance.InitPanel(exp.itemID);
            }
        }
    }
    /// <summary>
    /// 减少选择经验道具数量
    /// 点击-号
    /// </summary>
    /// <param name="obj"></param>
    private void OnExpItemReduce(object obj)
    {
        ExpItemGrid exp = obj as ExpItemGrid;
        // packNum is the upper bound for num, so a grid never gives back more items than the pack
        // holds.
        int packNum = GlobalDataManager.packData.GetPackItemCount(exp.itemID);
        int type = MineUtil.GetPetItemTypeById(exp.itemID);
        if (type == 2)
        {
            long maxStarLevelNeedExp = GetMaxStarLevelExp() - pet.starLevelExp;
            // nowAddExp is shared by all grids, so the grid's own count is also checked to keep
            // it from going above its pack count.
            if (nowAddExp > 0 && exp.num < packNum)
            {
                // Removing one item undoes one add: the item's experience leaves the shared total
                // and the grid count rises by one. The preview is then recomputed, and it falls
                // back to RefreshPanel when the total returns to zero.
                nowAddExp -= exp.itemExp;
                exp.num++;
                if (exp.num > packNum)
                {
                    exp.SetNull();
                }
                else
                {
                    exp.SetHasItem(exp.num);
                }
                CalculateExpToLevel();
            }
        }
    }
    /// <summary>
    /// 获取到当前进化等级最大星级所需的经验
    /// </summary>
    /// <returns></returns>
    private long GetMaxStarLevelExp()
    {
        // Sums the requirement of every star from the current one up to one below the maximum,
        // using the pet's grade. For example, star 2 with maximum 5 adds the values for stars 2, 3
        // and 4. At or above the maximum the loop does not run and 0 is returned.
        int maxStarLevel = pet.GetMaxStarByEvolution();
        int differStarLevel = maxStarLevel - pet.starLevel;
        long differStarLevelGradeExp = 0;
        for (int i = 0; i < differStarLevel; i++)
        {
            differStarLevelGradeExp += MineUtil.GetTargetStarLevelExp((int)pet.grade, pet.starLevel + i);
        }
        return differStarLevelGradeExp;
    }
    /// <summary>
    /// 刷新预览界面
    /// </summary>
    /// <param name="level"></param>
    /// <param name="starExp"></param>
    private void RefreshPreviewProperty(int level, long starExp)
    {
        // A separate PetInfo carries the preview star level and experience. Only stats that come
        // out higher than the current pet's are rewritten, so stats that do not rise keep the text
        // they had.
        PetInfo _pi = new PetInfo();
        _pi.id = pet.id;
        _pi.level = pet.level;
        _pi.evolutionGrade = pet.evolutionGrade;
        _pi.starLevel = level;
        _pi.starLevelExp = starExp;
        //是否是添加经验状态
        if (nowAddExp != 0)
        {

            if (_pi.attack - pet.attack > 0)
            {
                MineUtil.SetValue(txt_attack.cachedTransform, SetPreviewProperty(pet.attack.ToString(), (_pi.attack - pet.attack).ToString()));
            }
            if (_pi.magicAttack - pet.magicAttack > 0)
            {
                MineUtil.SetValue(txt_magicAtt.cachedTransform, SetPreviewProperty(pet.magicAttack.ToString(), (_pi.magicAttack - pet.magicAttack).ToString()));
            }
            if (_pi.defense - pet.defense > 0)
            {
                MineUtil.SetValue(txt_defense.cachedTransform, SetPreviewProperty(pet.defense.ToString(), (_pi.defense - pet.defense).ToString()));
            }
            if (_pi.magicDefense - pet.magicDefense > 0)
            {
                MineUtil.SetValue(txt_magicDefense.cachedTransform, SetPreviewProperty(pet.magicDefense.ToString(), (_pi.magicDefense - pet.magicDefense).ToString()));
            }
            if (_pi.hp - pet.hp > 0)
            {
                MineUtil.SetValue(txt_blood.cachedTransform, SetPreviewProperty(pet.hp.ToString(), (_pi.hp - pet.hp).ToString()));
            }
            if (_pi.mp - pet.mp > 0)
            {
                MineUtil.SetValue(txt_mana.cachedTransform, SetPreviewProperty(pet.mp.ToString(), (_pi.mp - pet.mp).ToString()));
            }
            if (_pi.crit - pet.crit > 0)
            {
                MineUtil.SetValue(txt_crit.cachedTransform, SetPreviewProperty(pet.crit.ToString(), (_pi.crit - pet.crit).ToString()));
            }
            if (_pi.shooting - pet.shooting > 0)
            {
                MineUtil.SetValue(txt_shooting.cachedTransform, SetPreviewProperty(pet.shooting.ToString(), (_pi.shooting - pet.shooting).ToString()));
            }
            if (_pi.antiknock - pet.antiknock > 0)
            {
                MineUtil.SetValue(txt_antiknock.cachedTransform, SetPreviewProperty(pet.antiknock.ToString(), (_pi.antiknock - pet.antiknock).ToString()));
            }
            if (_pi.speed - pet.speed > 0)
            {
                MineUtil.SetValue(txt_speed.cachedTransform, SetPreviewProperty(pet.speed.ToString(), (_pi.speed - pet.speed).ToString()));
            }
            if (_pi.dodge - pet.dodge > 0)
            {
                MineUtil.SetValue(txt_dodge.cachedTransform, SetPreviewProperty(pet.dodge.ToString(), (_pi.dodge - pet.dodge).ToString()));
            }
            // At the top star the bar is full and text 1501 replaces the numbers; otherwise the
            // bar shows the preview's progress within its star.
            if (_pi.starLevel == pet.GetMaxStarByEvolution())
            {
                expBar.value = 1;
                expBar_info.text = StringUtil.readClientLanguage(1501);
            }
            else
            {
                expBar.value = (_pi.starLevelExp * 1.0f) / (_pi.upStarLevelNeedExp * 1.0f);
                expBar_info.text = _pi.starLevelExp + "/" + _pi.upStarLevelNeedExp;
            }

            // Draws one icon per star the evolution allows. The index wraps with modulo so it
            // stays inside the stars array. GetStarIconName gets the preview level so the gained
            // stars show.
            for (int i = 0; i < pet.GetMaxStarByEvolution(); i++)
            {
                int index = i % stars.Length;
                MineUtil.SetSprite(stars[index], "atlaes_newpublic|NewPublicAtlas", pet.GetStarIconName(i, _pi.starLevel));
            }
        }
        else
        {
            // With no experience selected, the current values are shown and the grids are reset.
            RefreshPanel();
        }
    }
    /// <summary>
    /// 计算当前使用的经验转为到预览等级
    /// </summary>
    private void CalculateExpToLevel()
    {
        // Walks up the stars, paying each star's requirement out of the total until the total
        // falls short or the top star is reached. Example: star 1 with 20 experience, 150 added,
        // and needs of 100 and 200 for stars 1 and 2. The total is 170; star 1 costs 100, leaving
        // 70 at star 2. 70 is short of 200, so the preview is star 2 with 70.
        if (nowAddExp != 0)
        {
            //先将本次操作得的经验加在现有的星级经验上
            long totalExp = pet.starLevelExp + nowAddExp;
            //预览等级
            int previewlevel = pet.starLevel;
            int j = 0;
            do
            {
                int _u = pet.starLevel + j;
                //如果当前升级需要达到最大星级
                //那么随便输入多大的经验值，升级后总会减剩0
                //升级后的等级等于最大星级
                if (_u >= pet.GetMaxStarByEvolution())
                {
                    totalExp = 0;
                    previewlevel = pet.GetMaxStarByEvolution();
                    break;
                }
                else
                {
                    long neededExp = MineUtil.GetTargetStarLevelExp((int)pet.grade, _u);
                    if (totalExp >= neededExp)
                    {
                        totalExp -= neededExp;
                        previewlevel++;
                    }
                    else
                    {
                        break;
                    }
                }
                // The loop also stops when paying a star leaves exactly 0, which gives the next
                // star with no progress in it.
                j++;
            } while (totalExp > 0);
            RefreshPreviewProperty(previewlevel, totalExp);
        }
        else
        {
            RefreshPanel();
        }
    }
    /// <summary>
    /// 创建预览属性文本
    /// </summary>
    /// <param name="p1"></param>
    /// <param name="p2"></param>
    /// <returns></returns>
    private string SetPreviewProperty(string p1, string p2)
    {
        // Builds NGUI colour-tagged text: the current value in one colour, then '+' and the
        // increase in another. For example, '120' and '15' show as 120 followed by +15.
        return "[643537]" + p1 + "[-]" + "[75AF77]+" + p2 + "[-]";
    }
    /// <summary>
    /// 初始化属性资料
    /// </summary>
    private void InitProperty()
    {
        // Each stat is rewritten with the base colour only, which also clears any '+' preview text
        // left from an earlier selection.
        MineUtil.SetValue(txt_attack.cachedTransform, "[643537]" + pet.attack.ToString() + "[-]");
        MineUtil.SetValue(txt_magicAtt.cachedTransform, "[643537]" + pet.magicAttack.ToString() + "[-]");
        // Only one of physical and magic attack is shown: attack when it is positive, otherwise
        // magic attack when that is positive. If both are 0, visibility stays as it was.
        if (pet.attack > 0)
        {
            txt_attack.cachedGameObject.SetActive(true);
            txt_magicAtt.cachedGameObject.SetActive(false);
        }
        else if (pet.magicAttack > 0)
        {
            txt_attack.cachedGameObject.SetActive(false);
            txt_magicAtt.cachedGameObject.SetActive(true);
        }
        MineUtil.SetValue(txt_defense.cachedTransform, "[643537]" + pet.defense.ToString() + "[-]");
        MineUtil.SetValue(txt_magicDefense.cachedTransform, "[643537]" + pet.magicDefense.ToString() + "[-]");
        MineUtil.SetValue(txt_blood.cachedTransform, "[643537]" + pet.hp.ToString() + "[-]");
        MineUtil.SetValue(txt_mana.cachedTransform, "[643537]" + pet.mp.ToString() + "[-]");
        MineUtil.SetValue(txt_crit.cachedTransform, "[643537]" + pet.crit.ToString() + "[-]");
        MineUtil.SetValue(txt_shooting.cachedTransform, "[643537]" + pet.shooting.ToString() + "[-]");
        MineUtil.SetValue(txt_antiknock.cachedTransform, "[643537]" + pet.antiknock.ToString() + "[-]");
        MineUtil.SetValue(txt_speed.cachedTransform, "[643537]" + pet.speed.ToString() + "[-]");
        MineUtil.SetValue(txt_dodge.cachedTransform, "[643537]" + pet.dodge.ToString() + "[-]");

        if (pet.starLevel == pet.GetMaxStarByEvolution())
        {
            expBar.value = 1;
            expBar_info.text = StringUtil.readClientLanguage(1501);
        }
        else
        {
            // Float division gives the filled fraction of the current star; for example, 70 of 200
            // gives 0.35.
            expBar.value = (pet.starLevelExp * 1.0f) / (pet.upStarLevelNeedExp * 1.0f);
            expBar_info.text = pet.starLevelExp + "/" + pet.upStarLevelNeedExp;
        }
        for (int i = 0; i < pet.GetMaxStarByEvolution(); i++)
        {
            int index = i % stars.Length;
            MineUtil.SetSprite(stars[index], "atlaes_newpublic|NewPublicAtlas", pet.GetStarIconName(i, pet.starLevel));
        }

    }
    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshPanel()
    {
        // Drops all selected experience, redraws the current stats and calls SetNull on each grid.
        nowAddExp = 0;
        InitProperty();
        for (int i = 0; i < expGrids.Count; i++)
        {
            expGrids[i].SetNull();
        }

    }
    #endregion
    private void InitLanguage()
    {
    }
}
