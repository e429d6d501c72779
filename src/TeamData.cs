/*
 * Keeps four team slots rebuilt from the server's formation list and answers queries about them.
 * It can resolve a slot to a pack pet, find a slot by id, and decide whether a red marker is due
 * when open slots exceed filled ones. UpdateData must run first, because the array starts with
 * null entries that the other methods read.
 */
using UnityEngine;
using System.Collections.Generic;
using com.talneria.game.logic.messages.PetMessage;

public class TeamData {
    
    /// <summary>
    /// One slot per position 0 to 3. As set by UpdateData, type is -1 for an empty slot, 1 for a
    /// positive numeric id, and 0 for a non-numeric id.
    /// </summary>
    public TeamInfo[] teamData = new TeamInfo[4]; 


    /// <summary>
    /// Only type 1 slots are resolved: the id is parsed as an int and looked up in the pet data.
    /// Any other type returns null.
    /// </summary>
    public PetInfo GetPetInfo(TeamInfo info) {
        PetInfo pet = null;
        if (info.type == 1) {
            int id = int.Parse(info.id);
            pet = GlobalDataManager.petData.FindPetByID(id);//如果是背包内的宠物 用宠物uid找宠物
        }
        return pet;
    }

    /// <summary>
    /// Returns the first slot whose non-null id matches, or -1.
    /// </summary>
    public int GetTeamIndexById(string id) {
        int index = -1;
        for (int i = 0; i < teamData.Length; i++) {
            if (teamData[i].id != null && teamData[i].id == id) {
                return i;
            }
        }
        return index;
    }

    /// <summary>
    /// The open-slot count comes from the last teamGridConfig row whose level is at or below the
    /// role level. This relies on the rows being in ascending level order. For example, with rows
    /// lv1→2, lv10→3, lv20→4 and role lv 12: row 0 sets 2, row 1 sets 3, and row 2 breaks after
    /// re-reading row 1, giving 3. If the first row is already above the role level, the count
    /// stays 1.
    /// </summary>
    public bool isShowRed() {

        List<RowData> rows = ConfigDataHelper.GetInstance().GetTable("teamGridConfig").rowList;
        int canOpenNum = 1;
        int needLv;
        for (int i = 0; i < rows.Count; i++) {
            needLv = int.Parse(ConfigDataHelper.GetInstance().GetValue(rows[i], "人物等级"));
            if (needLv <= GlobalDataManager.roleData.lv) {
                canOpenNum = int.Parse(ConfigDataHelper.GetInstance().GetValue(rows[i], "开放的格子数量"));
            } else if (needLv > GlobalDataManager.roleData.lv) {
                if (i > 0) {
                    canOpenNum = int.Parse(ConfigDataHelper.GetInstance().GetValue(rows[i - 1], "开放的格子数量"));
                }
                break;
            }
        }

        int fightNum = 0;
        for (int i = 0; i < teamData.Length; i++) {
            if (teamData[i].type != -1 && teamData[i].type != 0) {
                fightNum++;
            }
        }

        // For example, with canOpenNum 3, one fighter and two pets: 1 < 2 and 2 > 1, so the marker
        // shows.
        if(fightNum < (canOpenNum - 1) && GlobalDataManager.petData.pets.Count > fightNum)
        {
            return true;
        }

        return false;

    }

    /// <summary>
    /// Each slot is reset to empty, then takes the first entry with the same position. A positive
    /// int id gives type 1, zero or a negative id keeps the id but type -1, and a non-numeric id
    /// gives type 0. Positions outside 0 to 3 are ignored.
    /// </summary>
    public void UpdateData (List<PetFormAtion> data) {
        for (int i = 0; i < teamData.Length; i++) {
            TeamInfo info = new TeamInfo();
            info.id = null;
            info.type = -1;
            teamData[i] = info;
            for (int j = 0; j < data.Count; j++) {
                if (data[j].position == i) {
                    info.id = data[j].id;
                    int id = 0;
                    if(int.TryParse(data[j].id, out id)) {
                        if(id > 0) {
                            info.type = 1;
                        } else {
                            info.type = -1;
                        }
                    } else {
                        info.type = 0;
                    }
                        
                    teamData[i] = info;
                    break;
                }
            }
        }
    }
}
