/*
 * Static lookups that parse one integer column of the landTemplate config row keyed by the land
 * id.
 */
using UnityEngine;

public class PlantLandInfo {

    public static int GetRoleLv(int id) {
        return int.Parse(ConfigDataHelper.GetInstance().GetValue("landTemplate", id.ToString(),"角色等级"));
    }

    public static int GetBossId(int id) {
        return int.Parse(ConfigDataHelper.GetInstance().GetValue("landTemplate", id.ToString(), "boss"));
    }

    public static int GetJewel(int id)
    {
        // An id of -1 means no suitable land, so 0 is returned without reading config.
        if (id == -1)
        {//没有合适的地就显示0
            return 0;
        }
        return int.Parse(ConfigDataHelper.GetInstance().GetValue("landTemplate", id.ToString(), "钻石"));
    }
}
