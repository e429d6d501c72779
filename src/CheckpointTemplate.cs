/*
 * Static lookups into checkpoint, chapter, monster and system-setting config tables through
 * ConfigDataHelper. Checkpoint rows are keyed by the checkpoint id as a string. The chapter id,
 * name, boss data and sweep drop pool are read from that row, or from the chapter table keyed by
 * the chapter id. Overloads that take an id fetch the row and delegate to the RowData overload,
 * and two helpers parse "x,y" config strings into Vector2 positions.
 */
using UnityEngine;
public class CheckpointTemplate
{
    public static int getChapterID(int crossId)
    {
        RowData rowData = GetRowByCrossId(crossId);
        return getChapterID(rowData);
    }

    public static int getChapterID(RowData rowData)
    {
        // int.Parse raises FormatException if the cell is not a whole number.
        int chapterId = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, columnName.章节ID));
        return chapterId;
    }

    public static RowData GetRowByCrossId(int crossId)
    {
        RowData rowData = ConfigDataHelper.GetInstance().GetRow(ConfigName.checkpointTemplate, crossId.ToString());
        return rowData;
    }

    public static System.Collections.Generic.List<RowData> getCrossByChapterId(int chapterId)
    {
        return ConfigDataHelper.GetInstance().getRowDataByKeyValue(ConfigName.checkpointTemplate, columnName.章节ID, chapterId.ToString());
    }

    public static Vector2 getFirstPosition()
    {
        // Reads the 参数 column of the system-setting row keyed "7"; a value of "120,-40" becomes
        // (120, -40).
        string valueStr = ConfigDataHelper.GetInstance().GetValue(ConfigName.checkpointSysSetingTemplate, "7", columnName.参数);
        // Only the first two parts are used, and fewer than two parts raises
        // IndexOutOfRangeException.
        string[] offsetPos = valueStr.Split(',');
        Vector2 v2 = new Vector2(float.Parse(offsetPos[0]), float.Parse(offsetPos[1]));
        return v2;
    }

    public static Vector2 getChapterPosition(int chapterId)
    {
        string valueStr = ConfigDataHelper.GetInstance().GetValue(ConfigName.chapterTemplate, chapterId.ToString(), columnName.章节坐标);
        string[] offsetPos = valueStr.Split(',');
        Vector2 v2 = new Vector2(float.Parse(offsetPos[0]), float.Parse(offsetPos[1]));
        return v2;
    }

    public static string getCrossName(int crossId)
    {
        RowData rowData = ConfigDataHelper.GetInstance().GetRow(ConfigName.checkpointTemplate, crossId.ToString());
        return getCrossName(rowData);
    }

    public static string getCrossName(RowData rowData)
    {
        string str = ConfigDataHelper.GetInstance().GetValue(rowData, columnName.名称);
        return str;
    }

    /// <summary>
    /// True only when the 章节起始关卡 column parses to exactly 1; CrossPoint uses this to decide whether
    /// to set a point's name.
    /// </summary>
    public static bool isSweeping(RowData rowData)
    {
        int numEqual1 = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowData, columnName.章节起始关卡));
        bool b = (numEqual1 == 1) ? true : false;
        return b;
    }

    public static string[] GetBossInfo(int checkPointId)
    {
        // Returns three strings in fixed order: index 0 is 头像, 1 is 名字 and 2 is 描述, all from the
        // MonsterTemplate row.
        string[] str = new string[3];
        string bossInfo = ConfigDataHelper.GetInstance().GetValue(ConfigName.checkpointTemplate, checkPointId.ToString(), columnName.bossID);
        // The bossID text from the checkpoint row is used unchanged as the MonsterTemplate key.
        RowData bossRow = ConfigDataHelper.GetInstance().GetRow(ConfigName.MonsterTemplate, bossInfo);
        str[0] = ConfigDataHelper.GetInstance().GetValue(bossRow, columnName.头像);
        str[1] = ConfigDataHelper.GetInstance().GetValue(bossRow, columnName.名字);
        str[2] = ConfigDataHelper.GetInstance().GetValue(bossRow, columnName.描述);
        return str;
    }

    public static string GetSweepingDropID(int checkPointId)
    {
        // Two-step lookup from checkpoint to chapter id, then from chapter to drop pool id,
        // returned as the raw string.
        int chapterId = getChapterID(checkPointId);
        string dropID = ConfigDataHelper.GetInstance().GetValue(ConfigName.chapterTemplate, chapterId.ToString(), columnName.扫荡掉落池ID);
        return dropID;
    }


}
