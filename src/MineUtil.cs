/*
 * Static UI helpers. Atlas paths are kept as "bundle|asset" strings that SetSprite splits to load
 * an asset bundle and the atlas prefab inside it, falling back from the item icon atlas to the
 * monster atlas. Other helpers read pet experience rows from the config tables by key columns and
 * swap a sprite between a colour and a black-and-white atlas. The rest format millisecond
 * durations as Chinese day, hour, minute and second text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MineUtil
{
    /// <summary>
    /// Each constant joins a bundle name and an atlas asset name with '|'. The three-argument
    /// SetSprite takes the part before the first '|' as the bundle and the next part as the asset.
    /// </summary>
    public const string NewIconAtlas = "atlaes_icon|NewIconAtlas";
    public const string IconAtlas = "atlaes_icon|IconAtlas";//物品

    public const string MonstIcon = "atlaes_monsticon|MonsterIcon";//怪物

    public const string NewPublicAtlas = "atlaes_newpublic|NewPublicAtlas";

    public const string PublicAtlas = "atlaes_public|UIPublicAtlas"; //公共atlas

    public const string PublicAtlas2 = "atlaes_public|UIPublicAtlas2_bw";//公共atlas

    public const string MainPanelAtlas = "atlaes_gao_main|MainPanelAtlas";//血条等

    public const string iconEffect = "atlaes_gao_effect|iconEffect";//特效图片

    public const string MainMenuAtlas = "atlaes_gao_mainmenu|MainMenuAtlas";//按钮

    public const string CrossAtlas = "atlaes_gao_test|CrossAtlas";//关卡地图

    public const string StoreAtlas = "atlaes_storeatlas|StoreAtlas";//商店道具

    public static void SetValue(Transform obj, string value)
    {
        // Expects a child named txt_value that carries a UILabel.
        obj.FindChild("txt_value").GetComponent<UILabel>().text = value;
    }

    /// <summary>
    /// 设置图集和精灵
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="bundleName"></param>
    /// <param name="assetName"></param>
    /// <param name="spriteName"></param>
    public static void SetSprite(UISprite sprite, string bundleName, string assetName, string spriteName)
    {
        AssetBundle ab = ResourceManager.GetAssetBundleFromDic(bundleName);
        GameObject go = ab.LoadAsset(assetName, typeof(GameObject)) as GameObject;
        sprite.atlas = go.GetComponent<UIAtlas>();
        sprite.spriteName = spriteName;
    }

    public static void SetSprite(UISprite sprite, string atlasName, string spriteName)
    {
        // For "atlaes_icon|NewIconAtlas" the bundle is atlaes_icon and the atlas prefab is
        // NewIconAtlas.
        string[] bundleNames = atlasName.Split('|');
        AssetBundle ab = ResourceManager.GetAssetBundleFromDic(bundleNames[0]);
       
        //加载图集
        GameObject go = ab.LoadAsset(bundleNames[1], typeof(GameObject)) as GameObject;
        UIAtlas atlas = go.GetComponent<UIAtlas>();

        // 图标图集中没有时改用怪物图集
        if (atlasName == NewIconAtlas
            && atlas.GetSprite(spriteName)==null)
        {
            string[] monstIconNames = MonstIcon.Split('|');
            ab = ResourceManager.GetAssetBundleFromDic(monstIconNames[0]);
            go = ab.LoadAsset(monstIconNames[1], typeof(GameObject)) as GameObject;
            UIAtlas monsterAtlas = go.GetComponent<UIAtlas>();
            if (monsterAtlas.GetSprite(spriteName)!=null)
            {
                atlas = monsterAtlas;
            }
        }

       
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    public static List<int> GetPetItemIDByType(int type)
    {
        // Collects the 道具ID of every petExpItemConfig row whose 道具类型 equals type, in row order; no
        // match gives an empty list.
        List<int> itemids = new List<int>();    
        List<RowData> datas= ConfigDataHelper.GetInstance().getRowDataByKeyValue("petExpItemConfig","道具类型",type.ToString());
        for (int i = 0; i < datas.Count; i++)
        {
            itemids.Add(int.Parse(ConfigDataHelper.GetInstance().GetValue(datas[i], "道具ID")));
        }
        return itemids;
    }

    public static int GetPetItemTypeById(int itemId)
    {
        int type=-1;
        // Takes the first row matching the item ID, so any later duplicates are ignored.
        RowData data= ConfigDataHelper.GetInstance().getRowDataByKeyValue("petExpItemConfig", "道具ID", itemId.ToString())[0];
        type = int.Parse(ConfigDataHelper.GetInstance().GetValue(data, "道具类型"));
        return type;
    }

    /// <summary>
    /// 获得目标等级的宠物升级所需要经验值
    /// </summary>
    /// <param name="grade"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public static long GetTargetLevelExp(int grade, int level)
    {
        // The key array alternates column name and value, so the row must match both quality and
        // level.
        RowData data = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petLvConfig",
            new string[] { "宠物品质", grade.ToString(), "等级", level.ToString() });
        long exp = long.Parse(ConfigDataHelper.GetInstance().GetValue(data, "经验值"));
        return exp;
    }

    public static long GetTargetStarLevelExp(int grade, int level)
    {
        // Same lookup as GetTargetLevelExp, but against the star-level table, keyed by quality and
        // star level.
        RowData data = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petStarLvConfig",
            new string[] { "宠物品质", grade.ToString(), "星级", level.ToString() });
        long exp = long.Parse(ConfigDataHelper.GetInstance().GetValue(data, "经验值"));
        return exp;
    }

    /// <summary>
    /// 1.黑白2.彩
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="type"></param>
    public static void SetBackOrWhite(UISprite sprite, int type, string atlasName = "UIPublicAtlas",
                                   string bwAtlasName = "UIPublicAtlas_bw",
                                   string assetBundleName = "atlaes_public")
    {
        // type 1 loads atlasName and puts the sprite at z 0. Any other value loads bwAtlasName and
        // moves the sprite to z -1000. Both atlases come from the same bundle.
        AssetBundle ab = ResourceManager.GetAssetBundleFromDic(assetBundleName);

        GameObject go = null;
        if (type == 1)
        {
            go = ab.LoadAsset(atlasName, typeof(GameObject)) as GameObject;
            sprite.atlas = go.GetComponent<UIAtlas>();
            sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x, sprite.transform.localPosition.y, 0);
        }
        else
        {
            go = ab.LoadAsset(bwAtlasName, typeof(GameObject)) as GameObject;
            sprite.atlas = go.GetComponent<UIAtlas>();
            sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x, sprite.transform.localPosition.y, -1000);
        }
    }

    /// <summary>
    /// 计算时间（毫秒）的Date
    /// </summary>
    /// <returns></returns>
    public static string CountDate(long time)
    {
        string allDate = string.Empty;

        // For 90061000 ms: 1 day, then the remainder 3661000 gives 1 hour, and 61000 gives 1
        // minute and 1 second, so the result is "1天1小时1分钟1秒".
        int day = (int)(time / 86400000);
        //天
        if (day != 0)
        {
            allDate += day + "天"; 
        }
        int hour = (int)((time % 86400000) / 3600000);
        if (hour != 0)
        {
            allDate += hour + "小时";
        }


        // Minutes and seconds are always appended, so 5000 ms gives "0分钟5秒" while zero days and
        // hours are left out.
        int minute = (int)((time % 3600000) / 60000);
        allDate += minute + "分钟";

        int second = (int)((time % 60000) / 1000);
        allDate += second + "秒";
        return allDate;
    }

    /// <summary>
    /// 计算时间（毫秒）的Date，只显示天、小时、分钟中不为零的部分
    /// </summary>
    /// <returns></returns>
    public static string CountDateShort(long time)
    {
        string allDate = string.Empty;

        int day = (int)(time / 86400000);
        //天
        if (day != 0)
        {
            allDate += day + "天";
        }
        int hour = (int)((time % 86400000) / 3600000);
        if (hour != 0)
        {
            allDate += hour + "小时";
        }


        // Seconds are dropped and each zero unit is skipped, so 3600000 gives "1小时" and anything
        // under one minute gives an empty string.
        int minute = (int)((time % 3600000) / 60000);
        if (minute != 0)
        {
            allDate += minute + "分钟";
        }
       
        return allDate;
    }
}
