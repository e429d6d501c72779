/*
 * Keeps the player's owned pets in a list plus the currently chosen pet, and answers queries over
 * them. InitData and AddNewPet fill the list from server pet attributes. UpdateData applies later
 * attribute changes to the pet with the matching id, found through FindPetByID, then posts an
 * "UpdatePet" event. Other methods read config tables to build entries for pets not yet owned,
 * decide whether a red dot is shown, and filter or sort pets. The comparers put the larger value
 * first, returning -1 when p1 should come before p2.
 */
using PetMessage = com.talneria.game.logic.messages.PetMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary> 角色宠物信息数据类 </summary>
public class PetData
{
    /// <summary> 当前选择的宠物信息 </summary>
    public PetInfo choosePet;
    /// <summary> 宠物列表 </summary>
    public List<PetInfo> pets = new List<PetInfo>();

    /// <summary>
    /// Scans the list and returns the first pet whose id equals petID, or null when none does.
    /// UpdateData and GetNotHaveInfo treat that null as "not owned".
    /// </summary>
    public PetInfo FindPetByID(int petID)
    {
        for (int i = 0; i < pets.Count; i++)
        {
            if (pets[i].id == petID)
            {
                return pets[i];
            }
        }
        return null;
    }

	//初始化宠物信息
	public void InitData(List<PetMessage.PetAttribute> list)
    {
        // Appends one PetInfo per attribute to pets. Entries already in the list stay, and an
        // empty argument list adds nothing.
        for (int i = 0; i < list.Count; i++)
        {
            PetInfo p = new PetInfo(list[i]);
            pets.Add(p);
        }
    }

	//新增宠物
    public void AddNewPet(PetMessage.PetAttribute attr)
    {
        PetInfo p = new PetInfo(attr);
        pets.Add(p);
    }

    //更新宠物属性
    public void UpdateData(PetMessage.SmPetAttributeUpdate sm)
    {
        // When no owned pet has this id, the update is dropped, but the "UpdatePet" event below is
        // still posted with a null argument. The log runs only for a found pet.
        PetInfo p = FindPetByID(sm.petAttribute.petId);
        if (p != null)
        {
            p.UpdateData(sm.type, sm.petAttribute);
          
        }
        // 提交宠物数据更新事件       
        MessageCenter.GetInstance().PostEvent("UpdatePet",null);
        if (p != null)
        {
            Debug.logger.Log(p.ToString());
        }
    }

    //根据宠物类型获得宠物列表
    public List<PetInfo> GetPetByType(int type)
    {
        // Builds a new list, so pets itself keeps its order. Only pets whose attackType equals
        // type are taken, and ComparerPet then puts higher FightingValue first.
        List<PetInfo> list = new List<PetInfo>();
        for (int i = 0; i < pets.Count;++i)
        {
            if (pets[i].attackType==type)
            {
                list.Add(pets[i]);
            }
        }
        //按照战斗力从大到小排序
        list.Sort(new ComparerPet());
        return list;
    }

    //获得宠物数量通过 宠物数量，1：星级；2：品质；3：等级;4：进化等级  
    public int GetNumByPetGrade(int value, int type = 1)
    {
        // Counts pets whose chosen field is at least value. For example, value 3 with type 1 and
        // star levels 2, 3 and 5 gives 2. A type outside 1 to 4 matches no case and returns 0.
        int num = 0;
        for (int i = 0; i < pets.Count; i++)
        {
            switch (type)
            {
                case 1:
                    if (pets[i].starLevel >= value)
                    {
                        num++;
                    }
                    break;
                case 2:
                    if ((int)pets[i].grade >= value)
                    {
                        num++;
                    }
                    break;
                case 3:
                    if (pets[i].level >= value)
                    {
                        num++;
                    }
                    break;
                case 4:
                    if (pets[i].evolutionGrade >= value)
                    {
                        num++;
                    }
                    break;
            }
        }
        return num;
    }

    /// <summary> 未拥有宠物的信息 </summary>
    public List<PetInfo> GetNotHaveInfo()
    {
        List<PetInfo> list = new List<PetInfo>();
        //获得所有宠物的列表
        List<RowData> petList = ConfigDataHelper.GetInstance().GetTable("petAttributeConfig").rowList;
        for (int i = 0; i < petList.Count; i++)
        {
            int petID = int.Parse(ConfigDataHelper.GetInstance().GetValue(petList[i], "宠物ID"));
            // 检查当前宠物id是否已经存在
            if (FindPetByID(petID) == null)
            {
                int grade = int.Parse(ConfigDataHelper.GetInstance().GetValue(petList[i], "进化等级"));
                int starLevel = int.Parse(ConfigDataHelper.GetInstance().GetValue(petList[i], "星级"));
                int level = int.Parse(ConfigDataHelper.GetInstance().GetValue(petList[i], "等级"));
                // Unowned entries are built only from the config row. The evolution grade column
                // goes to evolutionGrade, and both experience fields start at 0.
                PetInfo info = new PetInfo();
                info.id = petID;
                info.evolutionGrade = grade;
                info.exp = 0;
                info.starLevelExp = 0;
                info.starLevel = starLevel;
                info.level = level;
                list.Add(info);
            }
        }
        return list;
    }

    //判断是否显示红点
    public bool isShowRed()
    {
        // The red dot is off whenever this UI condition fails. Otherwise it is on if any owned pet
        // can evolve or, failing that, if GetComprePetInfo finds an unowned pet whose fragments
        // are already in the pack.
        if (!GotoUitl.checkUICondition(700, false))
        {
            return false;
        }
        for (int i = 0; i < pets.Count;i++ )
        {
            if (pets[i].CanEvolution())
            {
                return true;
            }
        }
        if (   GetComprePetInfo())
        {
            return true;
        }
       
        return false;
    }
    private bool GetComprePetInfo()
    {
        // Reads the unowned list through GlobalDataManager.petData rather than through this.
        // Returns true at the first pet whose required debris count is no more than the pack holds
        // of its debris item. int.Parse throws on a non-numeric item id.
        List<PetInfo> infoList = GlobalDataManager.petData.GetNotHaveInfo();
        for (int i = 0; i < infoList.Count; i++)
        {
            int count = infoList[i].GetDebrisCount();
            int itemid = int.Parse(infoList[i].GetDebrisItemID());
            int have = GlobalDataManager.packData.GetPackItemCount(itemid);
            if (have >= count)
            {
                return true;
            }
        }
        return false;
    }



    /// <summary> 获得按照是否上阵排列的列表 </summary>
    public List<PetInfo> getPetsByTeam()
    {
        // Sorts pets in place and returns that same list, so callers see and can change the stored
        // order. List.Sort is not stable, so pets on the same side of the team split may change
        // places.
        pets.Sort(compareTeam);
        return pets;
    }
    private int compareTeam(PetInfo p1,PetInfo p2)
    {
        // Pets found in the team (index not -1) come before pets not in it. The result is -1 when
        // only p1 is in the team, 0 when both or neither are, and 1 when only p2 is.
        TeamData data=GlobalDataManager.teamData;
        if(data.GetTeamIndexById(p1.id.ToString())!=-1)
        {
            if (data.GetTeamIndexById(p2.id.ToString()) == -1)
            {
                return -1;
            }
        }
        if ((data.GetTeamIndexById(p1.id.ToString()) == -1) && (data.GetTeamIndexById(p2.id.ToString()) == -1) ||
            (data.GetTeamIndexById(p1.id.ToString()) != -1) && (data.GetTeamIndexById(p2.id.ToString()) != -1))
        {
            return 0;
        }
        return 1;       
        
    }
    public string getModelId(int id,int evolutionGrade)
    {
        // Looks up the petDetail row by both pet id and evolution grade, so each grade can map to
        // its own model id value.
        RowData data=ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petDetail", new string[] { "宠物ID", id.ToString(), "进化等级", evolutionGrade.ToString() });
        string modelID=ConfigDataHelper.GetInstance().GetValue(data, "模型id");
        return modelID;
    }


    /// <summary> 按照品质排序 order by grade desc, fight desc, starLv desc, starLvExp desc, lv desc </summary>
    public int comparePetByGrade(PetInfo p1,PetInfo p2)
    {
        //品质若不同
        if (p1.grade > p2.grade)
        {
            return -1;
        }
        // A higher grade for p1 already returned -1 above. With equal grades, ties break by
        // FightingValue, then starLevel, starLevelExp and level, each larger first. For example,
        // equal grade with power 100 against 90 gives -1, and the same pair swapped gives 1.
        if (p1.grade == p2.grade)
        {
            //战力不同
            if ((p1.FightingValue > p2.FightingValue) ||
                //战力相同，星级不相同
                (p1.FightingValue == p2.FightingValue) && (p1.starLevel > p2.starLevel) ||
               //战力相同，星级相同，星级经验不同
               ((p1.FightingValue == p2.FightingValue) && (p1.starLevel == p2.starLevel) && (p1.starLevelExp > p2.starLevelExp)) ||
                //战力相同，星级相同，星级经验相同，等级不相同
               ((p1.FightingValue == p2.FightingValue) && (p1.starLevel == p2.starLevel) && (p1.starLevelExp == p2.starLevelExp) && (p1.level >p2.level)))
            {
                return -1;
            }
            //战力相同，星级相同，星级经验相同，等级相同
            if ((p1.FightingValue == p2.FightingValue) && p1.starLevel == p2.starLevel && p1.starLevelExp == p2.starLevelExp && p1.level == p2.level)
            {
                return 0;
            }
            return 1;     
        }

        // Reached only when p1 has the lower grade, so p1 sorts after p2.
        return 1;
    }

    /// <summary> 按照星级排序 order by starLv desc 战力 desc</summary>
    public int comparePetByStarLv(PetInfo p1, PetInfo p2)
    {
        //星级不同
        if (p1.starLevel > p2.starLevel)
        {
            return -1;
        }
        // Follows the same pattern as comparePetByGrade, with starLevel as the first key. Ties
        // then break by FightingValue, grade, starLevelExp and level, larger first.
        if (p1.starLevel == p2.starLevel)
        {
            //战力不同
            if ((p1.FightingValue > p2.FightingValue) ||
                //战力相同，品质不相同
                (p1.FightingValue == p2.FightingValue) && (p1.grade > p2.grade) ||
               //战力相同，品质相同，星级经验不同
               ((p1.FightingValue == p2.FightingValue) && (p1.grade == p2.grade) && (p1.starLevelExp > p2.starLevelExp)) ||
                //战力相同，品质相同，星级经验相同，等级不相同
               ((p1.FightingValue == p2.FightingValue) && (p1.grade == p2.grade) && (p1.starLevelExp == p2.starLevelExp) && (p1.level > p2.level)))
            {
                return -1;
            }
            //战力相同，品质相同，星级经验相同，等级相同
            if ((p1.FightingValue == p2.FightingValue) && p1.grade == p2.grade && p1.starLevelExp == p2.starLevelExp && p1.level == p2.level)
            {
                return 0;
            }
            return 1;
        }

        return 1;
    }

    /// <summary>
    /// Orders by level, then FightingValue, starLevel, grade and starLevelExp, all descending. exp
    /// is never compared, so pets equal on these five keys return 0.
    /// </summary>
    public int comparePetByLv(PetInfo p1, PetInfo p2)
    {
        if (p1.level > p2.level)
        {
            return -1;
        }
        if (p1.level == p2.level)
        {
            //战力不同
            if ((p1.FightingValue > p2.FightingValue) ||
                //战力相同，星级不相同
                (p1.FightingValue == p2.FightingValue) && (p1.starLevel > p2.starLevel) ||
                //战力相同，星级相同，品质不相同
                ((p1.FightingValue == p2.FightingValue) && (p1.starLevel == p2.starLevel) && (p1.grade > p2.grade)) ||
                //战力相同，星级相同，品质相同,星级经验不相同
               ((p1.FightingValue == p2.FightingValue) && (p1.starLevel == p2.starLevel) && (p1.grade == p2.grade) && (p1.starLevelExp > p2.starLevelExp)))
            {
                return -1;
            }
            //战力相同，星级相同，星级经验相同，品质相同
            if ((p1.FightingValue == p2.FightingValue) && p1.starLevel == p2.starLevel && p1.starLevelExp == p2.starLevelExp && p1.grade == p2.grade)
            {
                return 0;
            }
            return 1;
        }

        return 1;
    }

}

/// <summary>
/// Sort key for GetPetByType: FightingValue, then grade, level and exp, each descending. It returns
/// -1 to put p1 first, 0 only when all four are equal, and 1 from every other branch.
/// </summary>
public class ComparerPet : IComparer<PetInfo>
{
    public int Compare(PetInfo p1, PetInfo p2)
    {
        //比较战斗力
        if (p1.FightingValue > p2.FightingValue)
        {
            return -1;
        }
        if (p1.FightingValue == p2.FightingValue)
        {
            //比较品质
            if (p1.grade > p2.grade)
            {
                return -1;
            }
            else if (p1.grade == p2.grade)
            {
                //比较等级
                if (p1.level > p2.level)
                {
                    return -1;
                }
                else if (p1.level == p2.level)
                {
                    //比较经验
                    if (p1.exp > p2.exp)
                    {
                        return -1;
                    }
                    else if (p1.exp == p2.exp)
                    {
                        return 0;
                    }
                    return 1;
                }
                return 1;
            }
            return 1;
        }
        return 1;
    }
}
