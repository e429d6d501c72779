/// <summary>
/// Static holders for the player's client-side data. Each holder is read or written directly by
/// panels, such as the tower panel. clearData resets the session by giving most holders fresh
/// instances and turning off disConnectTips. Any code still holding a reference to an old instance
/// keeps the old object, so it should re-read the static field after a reset.
/// </summary>
public class GlobalDataManager
{
    /// <summary>
    /// Set to false by clearData; nothing in this class sets it back to true.
    /// </summary>
    public static bool disConnectTips = true;//和服务器断开警告打开
    /// <summary>
    /// Initializers run when the class is first used, so every holder exists before any panel reads
    /// it.
    /// </summary>
    public static ChapterData chapterData = new ChapterData(); //章节数据
    public static ChatData chatData = new ChatData(); //聊天数据
    public static PelvavoLoginObject pelvavoLoginObject = new PelvavoLoginObject();//登陆对象数据
    public static RoleData roleData = new RoleData(); //玩家角色数据
    public static PackData packData = new PackData(); //背包数据
    public static RoleSkillData roleSkillData = new RoleSkillData(); //角色技能数据
    public static PetData petData = new PetData(); //玩家伙伴数据
    public static TeamData teamData = new TeamData(); //队伍数据
    public static MailData mailData = new MailData(); //邮件数据

    /// <summary>
    /// 活动数据
    /// </summary>
    public static ActivityData activityData = new ActivityData();

    /// <summary>
    /// 签到数据
    /// </summary>
    public static MonthSignData monthSignData = new MonthSignData();

    /// <summary>
    /// 七天签到数据
    /// </summary>
    public static WeekSignData weekSignData = new WeekSignData();

    /// <summary>
    /// 通天塔数据
    /// </summary>
    public static TowerData towerData = new TowerData();

    /// <summary>
    /// 日常成就活跃度
    /// </summary>
    public static RoleTaskData roleTaskData = new RoleTaskData();

    /// <summary>
    /// 任务数据
    /// </summary>
    public static TaskData taskData = new TaskData();

    /// <summary>
    /// 离线数据
    /// </summary>
    public static OFFLineData offData = new OFFLineData();

    /// <summary>
    /// 黑市商人数据
    /// </summary>
    public static BlackMarketDate blackMarketDate = new BlackMarketDate();

    /// <summary>
    /// 招募数据
    /// </summary>
    public static StoreData storeData = new StoreData();

    /// <summary>
    /// 好友数据
    /// </summary>
    public static FriendDatas friendDatas = new FriendDatas();

    /// <summary>
    /// 竞技场数据
    /// </summary>
    public static CompetitiveData competitiveData = new CompetitiveData();

    /// <summary>
    /// 史记数据
    /// </summary>
    public static RankData rankData = new RankData();

    /// <summary>
    /// 公告数据
    /// </summary>
    public static NoticeData noticeData = new NoticeData();

    public static SummonData summonData = new SummonData(); //玩家伙伴招募

    public static ZhuanZhiPanel zhuanZhiPanel= new ZhuanZhiPanel();//角色转职


    /// <summary>
    /// Each listed field is nulled and then reassigned, so after the call each holds a new, empty
    /// instance. The interim nulls matter only to code reading these fields from another thread
    /// while the reset runs.
    /// </summary>
    public static void clearData()
    {
        disConnectTips = false;
        roleData = null;
        packData = null;
        chatData = null;
        roleSkillData = null;
        petData = null;
        chapterData = null;
        teamData = null;
        taskData = null;
        mailData = null;
        activityData = null;
        offData = null;
        blackMarketDate = null;
        storeData = null;
        friendDatas = null;
        rankData = null;
        competitiveData = null;
        noticeData = null;
        monthSignData = null;
        weekSignData = null;
        summonData = null;
        roleData = new RoleData();
        packData = new PackData();
        chatData = new ChatData();
        roleSkillData = new RoleSkillData();
        petData = new PetData();
        chapterData = new ChapterData();
        teamData = new TeamData();
        mailData = new MailData();
        activityData = new ActivityData();
        taskData = new TaskData();
        offData = new OFFLineData();
        blackMarketDate = new BlackMarketDate();
        storeData = new StoreData();
        friendDatas = new FriendDatas();
        rankData = new RankData();
        competitiveData = new CompetitiveData();
        noticeData = new NoticeData();
        monthSignData = new MonthSignData();
        weekSignData = new WeekSignData();
        summonData = new SummonData();
        // towerData gets a fresh object without the nulling step; pelvavoLoginObject,
        // roleTaskData, zhuanZhiPanel and account are left as they are.
        towerData = new TowerData();
    }

    /// <summary>
    /// Has no initializer, so it is null until assigned; like the holders above, it is one value
    /// shared by the whole program.
    /// </summary>
    public static string account;

}
