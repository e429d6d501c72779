/*
 * Holds the client copy of the plant-tree activity: the land records, the time data was last
 * received and the land most recently unlocked. Full refreshes and single-land updates replace
 * records in plantData and post an UpdateLandData event so views can redraw. It also derives
 * display values from a tree, fertilizer and guarding pet: a harvest text, the bonus fraction on
 * top of the base harvest, and the diamond price to speed up growth.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.talneria.game.logic.messages.ActivityMessage;


public class PlantTreeData:BaseActivityData {

    public List<MsgLandData> plantData;

    /// <summary>
    /// 角色登陆最开始的时间，用于计算活动数据的变化
    /// </summary>
    public float historyTime;

    /// <summary>
    /// 每天新开的土地
    /// </summary>
    public int unlockLandID = -1;

    public override void initData(ActivityFunctionData data) {
        plantData = data.msgPlantTreeData.msgLandData;
        // historyTime is reset to Time.time on every receipt, so elapsed time counts from the
        // latest server data.
        historyTime = Time.time;
    }

    public override void updateData(ActivityFunctionData data) {
        plantData = data.msgPlantTreeData.msgLandData;
        historyTime = Time.time;
        MessageCenter.GetInstance().PostEvent("UpdateLandData", null);
    }

    public void UnLockLand(int landId) {
        GetLandData(landId).open = true;
        unlockLandID = landId;
        MessageCenter.GetInstance().PostEvent("UpdateLandData", null);
    }

    /// <summary>
    /// Replaces every record with the same landId by the new one; if none matches the list is
    /// unchanged, but the event is still posted.
    /// </summary>
    public void updateData(MsgLandData data) {
        for (int i = 0; i < plantData.Count; i++) {
            if (plantData[i].landId == data.landId) {
                plantData[i] = data;
            }
        }
        MessageCenter.GetInstance().PostEvent("UpdateLandData", null);
    }

    /// <summary>
    /// Linear search returning the last record with this id, or null when none matches.
    /// </summary>
    public MsgLandData GetLandData(int id) {
        MsgLandData data = null;
        for (int i = 0; i < plantData.Count; i++) {
            if (id == plantData[i].landId) {
                data = plantData[i];
            }
        }
        return data;
    }

    public bool HasPet(int petId) {
        bool flag = false;
        for (int i = 0; i < plantData.Count; i++)
        {
            if (petId == plantData[i].petTemplateId)
            {
                flag = true;
            }
        }
        return flag;
    }

    public string GetHarvestDesc(int treeId, int manureId, int petId,int battleNum=0) {
        string desc = StringUtil.readClientLanguage(1415);//没拥有
        int temp = 0;
        int quility = 0;
        int plantAdd = 0;
        int itemID = -1;
        PlantTreeInfo info = new PlantTreeInfo();
        info.id = treeId;
        // Pet ids -1 and 0 both mean no pet: quality stays 0, battleNum keeps its argument and no
        // fragment item is used.
        if (petId != -1&&petId!=0)
        {
            PetInfo petInfo = GlobalDataManager.petData.FindPetByID(petId);
            petInfo.id = petId;
            // Quality is grade minus one, so each grade above 1 adds 0.05 to the multiplier.
            quility = (int)petInfo.grade - 1;
            if (battleNum == 0)
            {
                // A battleNum of 0 is replaced by the pet's attack from BattleFormula.
                battleNum = (int)BattleFormula.GetPetAtk(petInfo);
            }
            itemID = int.Parse(petInfo.GetDebrisItemID());
        }
        else {
            quility = 0;
            itemID = -1;
        }

        // Fertilizer id 0 yields a base harvest of 0, so every tree's amount is 0.
        if (manureId != 0)
        {
            plantAdd = info.GetHarvest(manureId);
        }
        else
        {
            plantAdd = 0;
        }

        switch (treeId) { 
            case 1://鱼心树
                // Harvest = base × (1 + 0.05·quality + 1.8·power/(power+20000)), truncated.
                // Example: base 100, quality 2, power 20000 gives 100 × (1 + 0.1 + 0.9) = 200; the
                // power term approaches 1.8 but never reaches it.
                temp = (int)(plantAdd * (1 + quility * 0.05 + 1.8 * battleNum / (battleNum + 20000)));
                desc = temp + StringUtil.readClientLanguage(1101);
            break;
            case 2://不爽桶
            // Same formula with a power weight of 1.0 instead of 1.8.
            temp = (int)(plantAdd * (1 + quility * 0.05 + 1.0 * battleNum / (battleNum + 20000)));
                desc = temp + StringUtil.readClientLanguage(1100);
            break;
            case 3://聚宝盆
            temp = (int)(plantAdd * (1 + quility * 0.05 + 1.8 * battleNum / (battleNum + 20000)));
            // The row is matched on tree id alone; the first comma-separated value of its 收获
            // column is the item id whose name is shown.
            RowData rowData = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("treeManureTemplate", new string[] { "树苗编号", treeId.ToString() });
            string thisHave = ConfigDataHelper.GetInstance().GetValue(rowData, "收获");
            string[] valus = thisHave.Split(',');
            Item item = new Item(int.Parse(valus[0]));
                desc = item.NameNoColor + "x" + temp;
            break;
            case 4://恐龙蛋
                // Tree 4 takes the base amount with no bonus; with a pet the text names that pet's
                // fragment item, otherwise a language template receives the amount.
                temp = plantAdd;
                if (itemID != -1)
                {
                    Item itmw = new Item(itemID);
                    desc = itmw.NameNoColor + "x" + temp;
                }
                else {
                    desc = StringUtil.replaceString(StringUtil.readClientLanguage(1910), new object[] { temp });
                }

            break;
        }

        return desc;
    }

    /// <summary>
    /// Returns only the bonus part of GetHarvestDesc's multiplier, without the leading 1; tree 4
    /// and unlisted ids give 0. Example: no pet, power 20000, tree 2 gives 1 × 20000 / 40000 = 0.5.
    /// </summary>
    public float GetAddtitionHarvest(int treeId, int manureId, int petId,int battleNum=0)
    {
        float temp = 0;
        int quility = 0;
        if (petId != -1&&petId!=0)
        {
            PetInfo petInfo = GlobalDataManager.petData.FindPetByID(petId);
            petInfo.id = petId;
            quility = (int)petInfo.grade - 1;
            if (battleNum == 0)
            {
                battleNum = (int)BattleFormula.GetPetAtk(petInfo);
            }
        }
        else
        {
            quility = 0;
        }

        switch (treeId)
        {
            case 1://鱼心树
                temp = quility*0.05f + 1.8f*battleNum/(battleNum+20000);
                break;
            case 2://不爽桶
                temp = quility*0.05f + 1f*battleNum/(battleNum+20000);
                break;
            case 3://聚宝盆
                temp = quility*0.05f + 1.8f * battleNum / (battleNum + 20000);
                break;
            case 4://恐龙蛋
                temp = 0f;
                break;
        }

        return temp;
    }

    public long GetAcceleratePrice(MsgLandData land) {
        long price = 0;
        PlantTreeInfo info = new PlantTreeInfo();
        info.id = land.treeId;
        // Minutes from TimeUtil.GetMinute(plantTime) are turned into hours and multiplied by the
        // configured rate, then rounded. Example: 90 minutes at rate 10 gives 1.5 × 10 = 15.
        float addtion = TimeUtil.GetMinute(land.plantTime)*1f/60f;
        price = Mathf.RoundToInt(addtion*info.GetAccelerateJewel(land.manureId));
        return price;
    }
}
