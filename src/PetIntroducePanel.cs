/*
 * Shows one pet's model and its position and two skills (name, description, icon) in a top-layer
 * panel. ShowPanel stores the pet and the isDestory flag, then asks UIManager to show the panel.
 * OnPanelEnable reads those fields to get a model under showContent and fill the labels.
 * OnPanelDisable reads the same flag to either destroy the model or hand it back to ModelManager,
 * then clears the pet. So the fields must be set before the panel is enabled and stay unchanged
 * until it is disabled.
 */
using UnityEngine;
using com.talneria.game.logic.messages.PetMessage;

public class PetIntroducePanel : BasePanel
{
    /// <summary>
    /// Assigned in InitComponent, so it stays null until the panel has been initialised once;
    /// callers reach ShowPanel through it.
    /// </summary>
    public static PetIntroducePanel instance;
    public bool isDisplay = false;
    /// <summary>
    /// Picks the model source on enable (GetNewPetModel when true, GetPetModel when false) and the
    /// release path on disable (Destroy when true, PushModel when false). It is reset only in the
    /// destroy branch, and ShowPanel overwrites it each time.
    /// </summary>
    private bool isDestory = false;
    private GameObject model;
    private UILabel txt_position_name;
    private UILabel txt_position_val;
    private UILabel txt_skill1_name;
    private UILabel txt_skill1_val;
    private UISprite skill1_icon;
    private UILabel txt_skill2_name;
    private UILabel txt_skill2_val;
    private UISprite skill2_icon;
    private Transform showContent;
    private PetInfo pet;

    protected override void InitComponent()
    {
        base.InitComponent();
        showContent = transform.FindChild("showContent");
        txt_position_name = transform.FindChild("petPosition/txt_name").GetComponent<UILabel>();
        txt_position_val = transform.FindChild("petPosition/txt_value").GetComponent<UILabel>();
        txt_skill1_name = transform.FindChild("skill1/txt_name").GetComponent<UILabel>();
        txt_skill1_val = transform.FindChild("skill1/txt_value").GetComponent<UILabel>();
        skill1_icon = transform.FindChild("skill1/border/icon").GetComponent<UISprite>();
        txt_skill2_name = transform.FindChild("skill2/txt_name").GetComponent<UILabel>();
        txt_skill2_val = transform.FindChild("skill2/txt_value").GetComponent<UILabel>();
        skill2_icon = transform.FindChild("skill2/border/icon").GetComponent<UISprite>();

        instance = this;
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        disableContent();

    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        // With no model, nothing is released, but pet and isDisplay are still cleared below.
        if (model != null)
        {
            if (isDestory)
            {
                Destroy(model);
                model = null;
                isDestory = false;
            }
            else
            {
                ModelManager.instance.PushModel(model);
                model = null;
            }
        }
        pet = null;
        isDisplay = false;
    }

    /// <summary>
    /// Despite its name, this fills the panel. It dereferences pet with no null check, so it relies
    /// on ShowPanel having set pet first.
    /// </summary>
    void disableContent()
    {
        if (isDestory)
        {
            // Both branches pass the same arguments, including the panel's sortingOrder plus one;
            // only the ModelManager method differs.
            model = ModelManager.instance.GetNewPetModel(pet.id, pet.evolutionGrade, showContent, false, 4000,this.GetComponent<UIPanel>().sortingOrder + 1);
        }
        else
        {
            model = ModelManager.instance.GetPetModel(pet.id, pet.evolutionGrade, showContent, false, 4000, this.GetComponent<UIPanel>().sortingOrder + 1);
        }

        // Centres the model on showContent's origin whichever way it was obtained.
        model.transform.localPosition = Vector3.zero;

        txt_position_val.text = pet.GetPetPosition();
        txt_skill1_name.text = pet.normalSkillName;
        txt_skill1_val.text = pet.normalSkillDesc;

        MineUtil.SetSprite(skill1_icon, "atlaes_monsticon|MonsterIcon", pet.normalSkillIcon());

        txt_skill2_name.text = pet.trickSkillName;
        txt_skill2_val.text = pet.trickSkillDesc;

        MineUtil.SetSprite(skill2_icon, "atlaes_monsticon|MonsterIcon", pet.trickSkillIcon());
    }

    public void ShowPanel(PetInfo pet, bool isDestory = false)
    {
        // These assignments must come before showPanel, because enabling the panel reads pet and
        // isDestory.
        this.isDestory = isDestory;
        isDisplay = true;
        this.pet = pet;
        UIManager.instance.showPanel(PanelName.PetIntroducePanel, PanelType.SkinPanel, PanelLayer.Top, typeof(PetIntroducePanel));
    }
}
