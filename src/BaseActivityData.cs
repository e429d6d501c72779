using com.talneria.game.logic.messages.ActivityMessage;

/// <summary>
/// Per-activity state. ActivityData fills the template fields before calling initData; updateType
/// holds one of the ActivityData.type_ constants.
/// </summary>
public abstract class BaseActivityData
{

    public int activityId { get; set; }

    public int activityType { get; set; }

    public int moduleId { get; set; }


    //判断数据的type,
    public int updateType { get; set; }

    public bool isTips { get; set; }//活動 提示 true: 显示；false：不显示；

    public int sortId { get; set; }//排序Id

    public int showType { get; set; }//功能显示类型 1在活动面板，2 挑战模式

    public string icon { get; set; }

    public void setTips(bool tips) {
        this.isTips = tips; 
    }

    /// <summary>
    /// Posts the notice without changing isTips. Call setTips first so listeners read the new
    /// value.
    /// </summary>
    public void updateTips() {
        MessageCenter.GetInstance().PostEvent("activityTipsEvent", null);
    }

    public abstract void initData(ActivityFunctionData data);

    public abstract void updateData(ActivityFunctionData data);

}
