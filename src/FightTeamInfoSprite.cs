/*
 * Fills one stat card either for the player's role or for a given pet. Awake caches the labels and
 * adds FightPlayerGrid and PKTeamGrid to the two grid objects. Each updateData overload activates
 * its own grid and fills the same labels and exp bar. Clicking a grid opens the role panel or,
 * when a pet is set, the pet panel.
 */
using UnityEngine;

public class FightTeamInfoSprite : MonoBehaviour {
    private GameObject playerGrid;
    private GameObject cardGrid;
    private UISprite bar;
    private UILabel process;
    private UILabel hpValue;
    private UILabel apValue;
    private UILabel atk;
    private UILabel atkValue;
    private UILabel physicsDefenseValue;
    private UILabel magicDefenseValue;
    private UILabel speedValue;
    private UILabel uncritValue;
    private UILabel critValue;
    private UILabel dodgeValue;
    private UILabel hitRateValue;



    /// <summary>
    /// Runs before OnEnable, so the grids and their components exist when click handlers are
    /// attached, and later GetComponent calls find them.
    /// </summary>
    void Awake() {
        playerGrid = transform.FindChild("playerGrid").gameObject;
        cardGrid = transform.FindChild("CardGrid").gameObject;
        bar = transform.FindChild("exp/bar").GetComponent<UISprite>();
        process = transform.FindChild("exp/process").GetComponent<UILabel>();

        hpValue = transform.FindChild("hp/value").GetComponent<UILabel>();
        apValue = transform.FindChild("ap/value").GetComponent<UILabel>();
        atk = transform.FindChild("Atk").GetComponent<UILabel>();
        atkValue = transform.FindChild("Atk/value").GetComponent<UILabel>();
        physicsDefenseValue = transform.FindChild("physicsDefense/value").GetComponent<UILabel>();
        magicDefenseValue = transform.FindChild("magicDefense/value").GetComponent<UILabel>();
        speedValue = transform.FindChild("speed/value").GetComponent<UILabel>();
        uncritValue = transform.FindChild("uncirt/value").GetComponent<UILabel>();
        critValue = transform.FindChild("cirt/value").GetComponent<UILabel>();
        dodgeValue = transform.FindChild("dodge/value").GetComponent<UILabel>();
        hitRateValue = transform.FindChild("hitRate/value").GetComponent<UILabel>();

        playerGrid.AddComponent<FightPlayerGrid>();
        cardGrid.AddComponent<PKTeamGrid>();
    }

    /// <summary>
    /// Shows the player grid and fills the labels from the role's computed attributes.
    /// </summary>
    public void updateData() {
        playerGrid.SetActive(true);
        cardGrid.SetActive(false);

        playerGrid.GetComponent<FightPlayerGrid>().UpdateData();
        BaseAttribute tAttribute = GlobalDataManager.roleData.GetRoleAttribute();

        hpValue.text = tAttribute.HP.ToString();
        apValue.text = tAttribute.MP.ToString();
        // Occupation type 1 shows spell attack; every other type shows physical attack.
        if (GlobalDataManager.roleData.OccupationType == 1) {
            atk.text = "法术攻击:";
            atkValue.text = tAttribute.spellAttack.ToString();
        } else {
            atk.text = "物理攻击:";
            atkValue.text = tAttribute.physicalAttack.ToString();
        }
        physicsDefenseValue.text = tAttribute.physicalDefense.ToString();
        magicDefenseValue.text = tAttribute.spellDefense.ToString();
        speedValue.text = tAttribute.speed.ToString();
        uncritValue.text = tAttribute.antiknock.ToString();
        critValue.text = tAttribute.crit.ToString();
        dodgeValue.text = tAttribute.dodge.ToString();
        hitRateValue.text = tAttribute.hit.ToString();

        // Level 100 or above shows the max-level text with a full bar. Otherwise the level's
        // required exp comes from config: 450 exp of 1000 shows "450/1000" and fills 0.45, and the
        // "* 1f" keeps the division in floating point.
        if (GlobalDataManager.roleData.lv >= 100) {
            process.text = "满级";
            bar.fillAmount = 1;
        } else {
            int needexp = int.Parse(ConfigDataHelper.GetInstance().GetValue("roleLvTemplate", GlobalDataManager.roleData.lv.ToString(),"经验值"));
            process.text = GlobalDataManager.roleData.exp + "/" + needexp ;
            bar.fillAmount = (GlobalDataManager.roleData.exp * 1f / needexp) * 1f;
        }
    }

    /// <summary>
    /// Shows the pet grid, hands it the pet and fills the labels from that pet's own values.
    /// </summary>
    public void updateData(PetInfo petInfo) {
        playerGrid.SetActive(false);
        cardGrid.SetActive(true);
        cardGrid.GetComponent<PKTeamGrid>().InitGrid(petInfo);

        hpValue.text = petInfo.hp.ToString();
        apValue.text = petInfo.mp.ToString();
        // ATK pets show physical attack and SAT pets show spell attack.
        switch (petInfo.type) {
        case PetType.ATK:
            atk.text = "物理攻击:";
            atkValue.text = petInfo.attack.ToString();
            break;
        case PetType.SAT:
            atk.text = "法术攻击:";
            atkValue.text = petInfo.magicAttack.ToString();
            break;
        }
        
        physicsDefenseValue.text = petInfo.defense.ToString();
        magicDefenseValue.text = petInfo.magicDefense.ToString();
        speedValue.text = petInfo.speed.ToString();
        uncritValue.text = petInfo.antiknock.ToString();
        critValue.text = petInfo.crit.ToString();
        dodgeValue.text = petInfo.dodge.ToString();
        hitRateValue.text = petInfo.shooting.ToString();

        // Same exp display as the role: 30 of 120 shows "30/120" and fills 0.25.
        process.text = petInfo.exp + "/" + petInfo.needExp;
        bar.fillAmount = (petInfo.exp * 1f / petInfo.needExp) * 1f;
    }
    /// <summary>
    /// Handlers are assigned with "=", replacing earlier ones; OnDisable removes them.
    /// </summary>
    void OnEnable() {
        UIEventListener.Get(playerGrid).onClick = onClickPlayerIcon;
        UIEventListener.Get(cardGrid).onClick = onClickCardGrid;
    }
    void OnDisable() {
        UIEventListener.Get(playerGrid).onClick -= onClickPlayerIcon;
        UIEventListener.Get(cardGrid).onClick -= onClickCardGrid;
    }
    private void onClickPlayerIcon(GameObject go) {
        RolePanel.isReturnMain = false;
        UIManager.instance.showPanel(PanelName.RolePanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(RolePanel));
    }
    /// <summary>
    /// Clicks on a grid with no pet info are ignored. Otherwise the pet is stored as choosePet
    /// before PetPanel opens.
    /// </summary>
    void onClickCardGrid(GameObject go) {
        PKTeamGrid tGrid = go.GetComponent<PKTeamGrid>();
        if (tGrid.info == null) {
            return;
        }
        GlobalDataManager.petData.choosePet = tGrid.info;
        PetPanel.isReturnBefore = false;
        UIManager.instance.showPanel(PanelName.PetPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(PetPanel));
    }
}
