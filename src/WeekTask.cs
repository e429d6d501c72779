/*
 * Represents one configured weekly task, identified by id. Its description, reward id and jump id
 * are read from the task template on each access. RefreshTaskState reads the task's type and
 * parameter, compares the matching player statistic against the target, and sets a progress text
 * and a completed flag. A task is then marked receivable only if it is completed and its id is not
 * yet in the received list, so isRevice implies state. SignPageData sorts by these two flags and
 * uses them for red dots.
 */
using System;

public class WeekTask
{
    public WeekTask()
    {
    }

    public int id { get; set; }
    public string desc
    {
        get
        {
            return ConfigDataHelper.GetInstance().GetValue("occupationTaskTemplate", id.ToString(), "描述");
        }
    }
    public string rewardId
    {
        get
        {
            return ConfigDataHelper.GetInstance().GetValue("occupationTaskTemplate", id.ToString(), "奖励id");
        }
    }
    /// <summary>
    /// True when the task's goal is met; set by RefreshTaskState.
    /// </summary>
    public bool state { get; set; }
    /// <summary>
    /// True when the task is completed and its reward has not been received yet.
    /// </summary>
    public bool isRevice { get; set; }
    /// <summary>
    /// Progress text in the form "(current/target)", left empty for types without a counter.
    /// </summary>
    public string progess { get; set; }
    public string displayScript { get; set; }
    public string skipId
    {
        get
        {
            return ConfigDataHelper.GetInstance().GetValue("occupationTaskTemplate", id.ToString(), "跳转Id");
        }
    }
    /// <summary>
    /// Both fields are reset first, so unknown types, type 4 and any type that fails its check
    /// leave the task incomplete with empty progress. A parameter that does not parse as expected
    /// makes int.Parse throw.
    /// </summary>
    public void RefreshTaskState()
    {
        state = false;
        progess = string.Empty;
        string point = ConfigDataHelper.GetInstance().GetValue("occupationTaskTemplate", id.ToString(), "功能类型");
        string script = ConfigDataHelper.GetInstance().GetValue("occupationTaskTemplate", id.ToString(), "功能脚本");
        switch (point)
        {

            case "1":
                {
                    // Single-number parameter: the value is the target. Example: level 12 with
                    // parameter "10" gives "(12/10)" and state true.
                    progess = "(" + GlobalDataManager.roleData.lv + "/" + script + ")";
                    state = GlobalDataManager.roleData.lv >= int.Parse(script);
                    break;
                }
            case "2":
                {
                    // Two-part parameter "a,b": a is passed to the count lookup and b is the
                    // target count. The lookup's second argument (1 to 4 for pets, 1 to 3 for pack
                    // items) is fixed per type.
                    string[] nums = script.Split(',');
                    int count = GlobalDataManager.petData.GetNumByPetGrade(int.Parse(nums[0]), 1);
                    progess = "(" + count + "/" + nums[1] + ")";
                    state = count >= int.Parse(nums[1]);
                    break;
                }
            case "3":
                {
                    progess = "(" + GlobalDataManager.chapterData.passCrossId + "/" + script + ")";
                    state = GlobalDataManager.chapterData.passCrossId >= int.Parse(script);
                    break;
                }
            case "4":
                {
                    // Type 4 sets nothing, so it is never completed here.
                    break;
                }
            case "5":
                {
                    progess = "(" + GlobalDataManager.roleData.msgPlayerStatData.quickBattleCount + "/" + script + ")";
                    state = GlobalDataManager.roleData.msgPlayerStatData.quickBattleCount >= int.Parse(script);
                    break;
                }
            case "6":
                {
                    string[] nums = script.Split(',');
                    int count = GlobalDataManager.packData.GetSSCount(int.Parse(nums[0]), 1);
                    progess = "(" + count + "/" + nums[1] + ")";
                    state = count >= int.Parse(nums[1]);
                    break;
                }
            case "7":
                {
                    string[] nums = script.Split(',');
                    int count = GlobalDataManager.packData.GetSSCount(int.Parse(nums[0]), 2);
                    progess = "(" + count + "/" + nums[1] + ")";
                    state = count >= int.Parse(nums[1]);
                    break;
                }
            case "8":
                {
                    string[] nums = script.Split(',');
                    int count = GlobalDataManager.packData.GetSSCount(int.Parse(nums[0]), 3);
                    progess = "(" + count + "/" + nums[1] + ")";
                    state = count >= int.Parse(nums[1]);
                    break;
                }
            case "9":
                {
                    progess = "(" + GlobalDataManager.roleData.msgPlayerStatData.makeEquipCount + "/" + script + ")";
                    state = GlobalDataManager.roleData.msgPlayerStatData.makeEquipCount >= int.Parse(script);
                    break;
                }
            case "10":
                {
                    progess = "(" + GlobalDataManager.roleData.msgPlayerStatData.smeltEquipCount + "/" + script + ")";
                    state = GlobalDataManager.roleData.msgPlayerStatData.smeltEquipCount >= int.Parse(script);
                    break;
                }
            case "11":
                {
                    progess = "(" + GlobalDataManager.roleData.msgPlayerStatData.competitiveCount + "/" + script + ")";
                    state = GlobalDataManager.roleData.msgPlayerStatData.competitiveCount >= int.Parse(script);
                    break;
                }
            case "12":
                {
                    progess = "(" + GlobalDataManager.roleData.msgPlayerStatData.maxBattleNum + "/" + script + ")";
                    state = GlobalDataManager.roleData.msgPlayerStatData.maxBattleNum >= int.Parse(script);
                    break;
                }
            case "13":
                {
                    progess = "(" + GlobalDataManager.roleData.msgPlayerStatData.summonCount + "/" + script + ")";
                    state = GlobalDataManager.roleData.msgPlayerStatData.summonCount >= int.Parse(script);
                    break;
                }
            case "14":
                {
                    string[] nums = script.Split(',');
                    int count = GlobalDataManager.petData.GetNumByPetGrade(int.Parse(nums[0]), 2);
                    progess = "(" + count + "/" + nums[1] + ")";
                    state = count >= int.Parse(nums[1]);
                    break;
                }
            case "15":
                {
                    string[] nums = script.Split(',');
                    int count = GlobalDataManager.petData.GetNumByPetGrade(int.Parse(nums[0]), 3);
                    progess = "(" + count + "/" + nums[1] + ")";
                    state = count >= int.Parse(nums[1]);
                    break;
                }
            case "16":
                {
                    progess = "(" + GlobalDataManager.roleData.msgPlayerStatData.refurbishBlackMarketCount + "/" + script + ")";
                    state = GlobalDataManager.roleData.msgPlayerStatData.refurbishBlackMarketCount >= int.Parse(script);
                    break;
                }
            case "17":
                {
                    progess = "(" + GlobalDataManager.roleData.msgPlayerStatData.buyBlackMarketCount + "/" + script + ")";
                    state = GlobalDataManager.roleData.msgPlayerStatData.buyBlackMarketCount >= int.Parse(script);
                    break;
                }
            case "18":
                {
                    string[] nums = script.Split(',');
                    int count = GlobalDataManager.petData.GetNumByPetGrade(int.Parse(nums[0]), 4);
                    progess = "(" + count + "/" + nums[1] + ")";
                    state = count >= int.Parse(nums[1]);
                    break;
                }
            case "19":
                {
                    // Type 19 is always complete and shows no progress.
                    state = true;
                    break;
                }
            case "20":
                {
                    progess = "(" + GlobalDataManager.roleData.msgPlayerStatData.rmbCount + "/" + script + ")";
                    state = GlobalDataManager.roleData.msgPlayerStatData.rmbCount >= int.Parse(script);
                    break;
                }
            default:
                break;
        }
        // Completion alone is not enough. The id must also be missing from the received list, so a
        // claimed task ends with state true and isRevice false.
        if (state && GlobalDataManager.weekSignData.CanReceive(id))
        {
            isRevice = true;
        }
        else
        {
            isRevice = false;
        }
    }
}
