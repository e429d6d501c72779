/*
 * Drives the pet evolution panel for the pet held in GlobalDataManager.petData.choosePet. Awake
 * caches child widgets by name. InitPanel runs on every enable and again on each "PetUpLevel"
 * event; it fills the material grids with held/required counts, writes each stat label and, when
 * the pet can evolve, adds the rise the next evolution grade would bring. SendEvolutionMsg sends
 * the evolution request for that pet, and tapping a material grid while evolution is not possible
 * opens the item panel for that item. The listener is added in OnEnable and removed in OnDisable,
 * so the panel refreshes only while active.
 */
using System.Collections.Generic;
using com.talneria.game.logic.messages;
using UnityEngine;

/// <summary> 宠物进化界面 </summary>
public class PetEvolution : MonoBehaviour {

    private Transform trans;
    /// <summary>
    /// Pooled material grids, reused by index on each refresh. New ones are created only when the
    /// pet needs more materials than any earlier refresh did.
    /// </summary>
    private List<PackGrid> grids;
    private PetInfo pet;
    /// <summary>
    /// Materials for the next evolution, mapping item template id to required count, as returned by
    /// GetEvolutionItems.
    /// </summary>
    private Dictionary<int, int> items;

    private Transform down;
    private Transform content;

    private UISprite iconBorder;
    private UISprite icon1;

    private UISprite evolutionIconBorder;
    private UISprite icon2;

    private UISlider evolutionBar;
    private UILabel evolutionBar_Value;

    private UILabel txt_attack;
    private UILabel txt_defense;
    private UILabel txt_magicAtt;
    private UILabel txt_magicDefense;
    private UILabel txt_blood;
    private UILabel txt_mana;
    private UILabel txt_shooting;
    private UILabel txt_antiknock;
    private UILabel txt_speed;
    private UILabel txt_crit;
    private UILabel txt_dodge;

    private void Awake()
    {
        trans = transform;

        // Awake assumes every named child exists. A missing one makes FindChild return null, and
        // the following GetComponent call then throws.
        down = trans.FindChild("down");
        content = trans.FindChild("content");

        iconBorder = trans.FindChild("iconBorder").GetComponent<UISprite>();
        icon1 = iconBorder.transform.FindChild("icon").GetComponent<UISprite>();

        evolutionIconBorder = trans.FindChild("evolutionIconBorder").GetComponent<UISprite>();
        icon2 = evolutionIconBorder.transform.FindChild("icon").GetComponent<UISprite>();

        evolutionBar = trans.FindChild("evolutionBar").GetComponent<UISlider>();
        evolutionBar_Value = evolutionBar.transform.FindChild("txt_value").GetComponent<UILabel>();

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
    }


    private void OnEnable()
    {
        InitPanel();
        // InitPanel runs before the listener is added. OnDisable removes the same handler, so
        // re-enabling does not register it twice.
        MessageCenter.GetInstance().AddEventListener("PetUpLevel", OnPetUpLevel);
    }
    private void OnDisable()
    {
        MessageCenter.GetInstance().RemoveEventListener("PetUpLevel", OnPetUpLevel);
    }

    private void OnPetUpLevel(object obj)
    {
        InitPanel();
    }

    public void InitPanel()
    {
        if (grids == null)
        {
            grids = new List<PackGrid>();
        }
        // Every pooled grid is hidden first, so grids beyond the current material count stay
        // hidden after the loop below.
        if (grids != null && grids.Count > 0)
        {
            foreach (PackGrid p in grids)
            {
                p.gameObject.SetActive(false);
            }
        }
        pet = GlobalDataManager.petData.choosePet;
        // pet is refreshed from choosePet on each call, and SendEvolutionMsg and OnClickGrid use
        // this cached value.
        items = pet.GetEvolutionItems();
        List<int> keys = new List<int>(items.Keys);
        if (keys.Count > 0)
        {
            // The txt_value child of down is shown only when the pet needs no materials, and
            // hidden otherwise.
            down.transform.FindChild("txt_value").gameObject.SetActive(false);
            for (int j = 0; j < keys.Count; j++)
            {
                PackGrid grid = null;
                if (grids.Count > j)
                {
                    grid = grids[j];
                }
                else
                {
                    GameObject gridObj = ResouceHelper.AddUIWidget(down.gameObject, "ItemGrid", typeof(PackGrid));
                    grid = gridObj.GetComponent<PackGrid>();
                    grids.Add(grid);
                    // The click handler is attached only when a grid is created, so reused grids
                    // keep a single handler.
                    UIEventListener.Get(gridObj).onClick = OnClickGrid;
                }
                grid.gameObject.SetActive(true);
                Item item = GlobalDataManager.packData.GetPackItemByTemplateID(keys[j]);
                int havenum = GlobalDataManager.packData.GetPackItemCount(keys[j]);
                string numstr = string.Empty;
                // The label reads held/required; for example, 3 held of 5 needed shows 3/5.
                if (havenum >= items[keys[j]])
                {
                    numstr = havenum + "/" + items[keys[j]];
                }
                else
                {
                    numstr = havenum + "/" + items[keys[j]];
                }
                string icon = ConfigDataHelper.GetInstance().GetValue("itemTemplate", keys[j].ToString(), "图标");
                grid.InitData(item, 1);
                // The icon comes from the itemTemplate config keyed by the template id, not from
                // the pack item.
                MineUtil.SetSprite(grid.Icon, "atlaes_icon|NewIconAtlas", icon);
                grid.Icon.gameObject.SetActive(true);
                grid.Num.gameObject.SetActive(true);
                grid.Num.text = numstr;
            }
        }
        else
        {
            down.transform.FindChild("txt_value").gameObject.SetActive(true);
        }
        // Every label first shows its plain value.
        MineUtil.SetValue(txt_attack.cachedTransform, "[643537]" + pet.attack.ToString() + "[-]");
        MineUtil.SetValue(txt_magicAtt.cachedTransform, "[643537]" + pet.magicAttack.ToString() + "[-]");
        MineUtil.SetValue(txt_defense.cachedTransform, "[643537]" + pet.defense.ToString() + "[-]");
        MineUtil.SetValue(txt_magicDefense.cachedTransform, "[643537]" + pet.magicDefense.ToString() + "[-]");
        MineUtil.SetValue(txt_blood.cachedTransform, "[643537]" + pet.hp.ToString() + "[-]");
        MineUtil.SetValue(txt_mana.cachedTransform, "[643537]" + pet.mp.ToString() + "[-]");
        MineUtil.SetValue(txt_crit.cachedTransform, "[643537]" + pet.crit.ToString() + "[-]");
        MineUtil.SetValue(txt_shooting.cachedTransform, "[643537]" + pet.shooting.ToString() + "[-]");
        MineUtil.SetValue(txt_antiknock.cachedTransform, "[643537]" + pet.antiknock.ToString() + "[-]");
        MineUtil.SetValue(txt_speed.cachedTransform, "[643537]" + pet.speed.ToString() + "[-]");
        MineUtil.SetValue(txt_dodge.cachedTransform, "[643537]" + pet.dodge.ToString() + "[-]");
        if (pet.CanEvolution())
        {
            // The preview is a fresh PetInfo with the same id, level and star fields but the next
            // evolution grade. Its stat fields are compared against the current pet's, and label
            // visibility is left unchanged in this branch.
            PetInfo info = new PetInfo();
            info.id = pet.id;
            info.level = pet.level;
            // The grade rises by one unless that would reach GetEvolutionMax. With a max of 5,
            // grade 3 previews 4, while grade 4 stays 4, so no stat rises and the labels keep
            // their plain values.
            info.evolutionGrade = pet.evolutionGrade + 1>=pet.GetEvolutionMax()?pet.evolutionGrade:pet.evolutionGrade + 1;
            info.starLevel = pet.starLevel;
            info.starLevelExp = pet.starLevelExp;
            // A label gets the "+delta" text only when the preview stat rises.
            if (info.attack - pet.attack > 0)
            {
                MineUtil.SetValue(txt_attack.cachedTransform, SetPreviewProperty((pet.attack).ToString(), (info.attack - pet.attack).ToString()));
            }
            if (info.magicAttack - pet.magicAttack > 0)
            {
                MineUtil.SetValue(txt_magicAtt.cachedTransform, SetPreviewProperty((pet.magicAttack).ToString(), (info.magicAttack - pet.magicAttack).ToString()));
            }
            if (info.defense - pet.defense > 0)
            {
                MineUtil.SetValue(txt_defense.cachedTransform, SetPreviewProperty((pet.defense).ToString(), (info.defense - pet.defense).ToString()));
            }
            if (info.magicDefense - pet.magicDefense > 0)
            {
                MineUtil.SetValue(txt_magicDefense.cachedTransform, SetPreviewProperty((pet.magicDefense).ToString(), (info.magicDefense - pet.magicDefense).ToString()));
            }
            if (info.hp - pet.hp > 0)
            {
                MineUtil.SetValue(txt_blood.cachedTransform, SetPreviewProperty((pet.hp).ToString(), (info.hp - pet.hp).ToString()));
            }
            if (info.mp - pet.mp > 0)
            {
                MineUtil.SetValue(txt_mana.cachedTransform, SetPreviewProperty((pet.mp).ToString(), (info.mp - pet.mp).ToString()));
            }
            if (info.crit - pet.crit > 0)
            {
                MineUtil.SetValue(txt_crit.cachedTransform, SetPreviewProperty((pet.crit).ToString(), (info.crit - pet.crit).ToString()));
            }
            if (info.shooting - pet.shooting > 0)
            {
                MineUtil.SetValue(txt_shooting.cachedTransform, SetPreviewProperty((pet.shooting).ToString(), (info.shooting - pet.shooting).ToString()));
            }
            if (info.antiknock - pet.antiknock > 0)
            {
                MineUtil.SetValue(txt_antiknock.cachedTransform, SetPreviewProperty((pet.antiknock).ToString(), (info.antiknock - pet.antiknock).ToString()));
            }
            if (info.speed - pet.speed > 0)
            {
                MineUtil.SetValue(txt_speed.cachedTransform, SetPreviewProperty((pet.speed).ToString(), (info.speed - pet.speed).ToString()));
            }
            if (info.dodge - pet.dodge > 0)
            {
                MineUtil.SetValue(txt_dodge.cachedTransform, SetPreviewProperty((pet.dodge).ToString(), (info.dodge - pet.dodge).ToString()));
            }
        }
        else
        {
            // Without evolution, only one of physical or magic attack stays visible; when both
            // are 0, visibility is left as it was.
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
        }
        // Both borders use the current pet's grade quality; only the icons differ, the head icon
        // versus the evolution icon.
        MineUtil.SetSprite(iconBorder, "atlaes_newpublic|NewPublicAtlas", ItemConst.GetItemQuality((int)pet.grade));
        MineUtil.SetSprite(evolutionIconBorder, "atlaes_newpublic|NewPublicAtlas", ItemConst.GetItemQuality((int)pet.grade));
        MineUtil.SetSprite(icon1, "atlaes_monsticon|MonsterIcon", pet.GetHeadIcon());
        MineUtil.SetSprite(icon2, "atlaes_monsticon|MonsterIcon", pet.GetEvolutionIcon());
        // evolutionGrade is shown one-based: grade 2 with a max of 5 gives a bar value of 0.6 and
        // the text 3/5. The 1f factors make the division floating-point.
        evolutionBar.value = (pet.evolutionGrade + 1) * 1f / pet.GetEvolutionMax() * 1f;
        evolutionBar_Value.text = (pet.evolutionGrade + 1) + "/" + pet.GetEvolutionMax();
    }
    private string SetPreviewProperty(string p1, string p2)
    {
        // Builds NGUI colour markup: the current value in one colour, then "+" and the rise in
        // another. For example, p1 "120" and p2 "15" give [643537]120[-][75AF77]+15[-].
        return "[643537]" + p1 + "[-][75AF77]+" + p2 + "[-]";
    }

    public void SendEvolutionMsg()
    {
        // CanEvolution is checked again here, so the request goes out only when evolution is
        // possible; otherwise a client-language message is shown instead.
        if (pet.CanEvolution())
        {
            com.talneria.game.logic.messages.PetMessage.CmPetEvolution sm = new com.talneria.game.logic.messages.PetMessage.CmPetEvolution();
            sm.petId = pet.id;
            // The request carries only the pet id and is sent as CM_PET_EVOLUTION, with
            // SM_PET_EVOLUTION passed alongside it.
            SocketManager.GetInstance().SendMessage((short)com.talneria.game.logic.messages.PetMessage.MsgType.CM_PET_EVOLUTION, 2, sm, (short)com.talneria.game.logic.messages.PetMessage.MsgType.SM_PET_EVOLUTION);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1702), 1f);
        }
    }

    private void OnClickGrid(GameObject go)
    {
        // Grid taps do nothing while the pet can evolve. Otherwise the grid's pack item is logged
        // and handed to ItemOutputInfoPanel.
        if (!pet.CanEvolution())
        {
            Debug.logger.Log(go.GetComponent<PackGrid>().item.Name);
            ItemOutputInfoPanel.instance.InitPanel(go.GetComponent<PackGrid>().item);
        }
    }

    private void InitLanguage()
    {

    }
}
