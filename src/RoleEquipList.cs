/*
 * Panel listing the bag's equipment for the selected grid. Each enable reads the grid and the
 * equipment list again and shows one of two loop scroll views: the empty-slot view when nothing is
 * worn, or the worn-item row above the other view. Every row child gets a RoleEquipItem in
 * InitComponent, and the loop view calls OnRowUpdate to fill each row, highlighting only the first
 * listed item when it beats what is worn.
 */
using com.talneria.game.logic.messages.ItemMessage;
using com.talneria.game.logic.messages.SkillMessage;
using UnityEngine;
using System.Collections.Generic;

public class RoleEquipList : BasePanel
{

    public static RoleEquipList instance;

    GameObject CurEquipNullSV;
    GameObject CurEquipExistSV;
    GameObject RoleEquipItem;

    UIScrollView sv;
    LoopScrollView2 nullSV;
    LoopScrollView2 existSV;
    List<Item> equips;
    EquipItem curEquip;
    Vector3 svStartPos = Vector3.zero;
    protected override void InitComponent()
    {
        base.InitComponent();
        // RoleEquipItem.ChangeEquip hides the panel through this static, so it must be set before
        // any row is clicked.
        instance = this;
        CurEquipNullSV = transform.FindChild("CurEquipNullSV").gameObject;
        CurEquipExistSV = transform.FindChild("CurEquipExistSV").gameObject;
        RoleEquipItem = transform.FindChild("RoleEquipItem").gameObject;
        nullSV = CurEquipNullSV.AddComponent<LoopScrollView2>();
        existSV = CurEquipExistSV.AddComponent<LoopScrollView2>();

        for (int i = 0; i < CurEquipNullSV.transform.childCount; i++)
        {
            CurEquipNullSV.transform.GetChild(i).gameObject.AddComponent<RoleEquipItem>();
        }
        for (int i = 0; i < CurEquipExistSV.transform.childCount; i++)
        {
            CurEquipExistSV.transform.GetChild(i).gameObject.AddComponent<RoleEquipItem>();
        }

    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        Init();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
    }


    void Init()
    {
        curEquip = GlobalDataManager.roleData.curGrid;
        equips = GlobalDataManager.roleData.equipList;
        if (curEquip.itemData == null)
        {//没有装备
            CurEquipNullSV.SetActive(true);
            CurEquipExistSV.SetActive(false);
            RoleEquipItem.SetActive(false);
            // Both views get the same size before Init, and ResetPosition scrolls back to the
            // start after the data changes.
            nullSV.height = 188;
            nullSV.width = 520;
            nullSV.Init(equips, OnRowUpdate);
            CurEquipNullSV.GetComponent<UIScrollView>().ResetPosition();
        }
        else
        {//有装备
            CurEquipNullSV.SetActive(false);
            CurEquipExistSV.SetActive(true);
            RoleEquipItem.SetActive(true);
            // Here RoleEquipItem names the GameObject field, so the worn-item row's component is
            // added through DLLManager and filled from the grid.
            RoleEquipItem curItem = (RoleEquipItem)DLLManager.instance.AddComponent(RoleEquipItem.gameObject, typeof(RoleEquipItem));
            curItem.InitCurDressData(curEquip);
            existSV.height = 188;
            existSV.width = 520;
            existSV.Init(equips, OnRowUpdate);
            CurEquipExistSV.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    void OnRowUpdate(GameObject go, object obj)
    {
        // A null data object leaves the row as it was.
        if(obj == null)
        {
            return;
        }
        RoleEquipItem item = go.GetComponent<RoleEquipItem>();
        Item itemData = obj as Item;
		bool changeColor = false;
		if(equips.Count > 0)
		{
			// Only the row holding the same reference as equips[0] can be highlighted, and only if
			// the slot counts as undressed or that item's fast attack is strictly higher. Equal
			// attack leaves the row plain.
			if(itemData == equips[0])
			{
				if(curEquip.IsNoDress||BattleFormula.GetEquipAtkFast(equips[0],true) > BattleFormula.GetEquipAtkFast(curEquip.item,true))
				{
					changeColor = true;
				}else {
					changeColor = false;
				}
			}else{
				changeColor = false;
			}
		}else{
			changeColor = false;
		}

        item.InitData(itemData,changeColor);

    }


    void DragStart() {
        svStartPos = sv.transform.localPosition;
    }

    void DragFinish()
    {
        if (sv != null)
        {
            // When the view cannot scroll vertically and uses momentum with spring, it springs
            // back to the drag's start position, and strength 8 replaces the 13 passed to Begin.
            if (!sv.shouldMoveVertically && sv.dragEffect == UIScrollView.DragEffect.MomentumAndSpring)
            {
                SpringPanel sss = SpringPanel.Begin(CurEquipExistSV, svStartPos, 13);
                sss.strength = 8;
            }
        }
    }
}
