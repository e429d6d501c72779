/*
 * Pet cell in the team editor list: shows head icon, quality frame, stars, level and an in-team
 * marker. A click posts UpTeam with the cell itself, and the panel then adds or removes that pet
 * from the team.
 */
using UnityEngine;

public class TeamPetGrid : BasePetGrid {

    public PetInfo data;
    GameObject lvObj;
    GameObject isSelect;//是否要宠物队列
    UILabel txt_level;
    protected override void OnGridAwake()
    {
        base.OnGridAwake();
        lvObj = transform.FindChild("lvbg").gameObject;
        txt_level = transform.FindChild("lvbg/txt_value").GetComponent<UILabel>();
        isSelect = transform.FindChild("isSelect").gameObject;
    }

    protected override void OnGridEnable()
    {
        base.OnGridEnable(); 
    }

    protected override void OnGridDisable()
    {
        base.OnGridDisable();
    }

    protected override void OnClickGrid(GameObject go)
    {
        base.OnClickGrid(go);
        MessageCenter.GetInstance().PostEvent("UpTeam", this);
    }
  
    public void InitGrid(PetInfo pet,bool isSelect = false)
    {
        // A null pet leaves the cell as it was.
        if (pet == null)
            return;
        data = pet;
        MineUtil.SetSprite(icon, "atlaes_monsticon|MonsterIcon", pet.GetHeadIcon());
        MineUtil.SetSprite(outline, "atlaes_newpublic|NewPublicAtlas", ItemConst.GetItemQuality((int)pet.grade));
        ShowStar(pet);
        txt_level.text = pet.level.ToString();
        // The isSelect parameter hides the marker field of the same name; it is a bool passed on
        // to SetGridSelect.
        SetGridSelect(isSelect);
    }

    public void SetGridSelect(bool isYn)
    {
        this.isSelect.SetActive(isYn);
    }
}
