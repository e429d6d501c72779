/*
 * Drives one row of a ranking list. Awake caches the row's sprite and label children, and OnEnable
 * hooks the row's click handler. Three InitSprite overloads fill the row from a common ranking
 * entry, a "my rank" summary, or an arena entry. Each overload records the panel type and whether
 * clicks are enabled, and calls SetStyle so the top three ranks get a medal icon and outlined
 * colors. OnClickRow later uses the stored panel type to search for the player by name or by ID,
 * using whichever data object the matching overload stored.
 */
using com.talneria.game.logic.messages;
using CompetitiveMessage = com.talneria.game.logic.messages.CompetitiveMessage;
using RankingMessage = com.talneria.game.logic.messages.RankingMessage;
using UnityEngine;

public class RankSprite : MonoBehaviour
{

    // 服务器传过来的信息
    private RankingMessage.CommonRankingEntryInfo data;
    /// <summary>
    /// Set only by the arena overload, while data is set only by the common-entry overload.
    /// OnClickRow reads data for CommonRankPanel and entryData for PKRankPanel, so the overload
    /// used must match the panel type passed in.
    /// </summary>
    private CompetitiveMessage.ShowCompetitiveEntryData entryData;
    // 类型
    private RankPanelType panelType;
    //相关控件
    private UISprite bg;
    private UISprite rankIcon;

    // 排行
    private UILabel txt_rank;
    // 角色名
    private UILabel txt_roleName;
    // 职业
    private UILabel txt_professional;
    // 描述
    private UILabel txt_desc;
    
    /// <summary>
    /// Every InitSprite overload overwrites this. The "my rank" overload defaults it to false, the
    /// other two default it to true.
    /// </summary>
    private bool isClick = true;

    private void Awake()
    {
        bg = transform.GetComponent<UISprite>();
        rankIcon = transform.FindChild("rankIcon").GetComponent<UISprite>();
        txt_rank = transform.FindChild("txt_rank").GetComponent<UILabel>();
        txt_roleName = transform.FindChild("txt_roleName").GetComponent<UILabel>();
        txt_professional = transform.FindChild("txt_professional").GetComponent<UILabel>();
        txt_desc = transform.FindChild("txt_desc").GetComponent<UILabel>();
    }

    private void OnEnable()
    {
        // Assigns rather than adds the handler, so each enable replaces whatever onClick was on
        // this object's listener.
        UIEventListener.Get(gameObject).onClick = OnClickRow;
    }

    /*
    * 初始化行信息，用于个人信息的查看
    */
    public void InitSprite(RankingMessage.CommonRankingEntryInfo comm, int type, int rank, RankPanelType panelType, bool isClick = true)
    {
        // A null entry returns before anything is stored, so the row keeps its previous text,
        // style, panel type and click setting.
        if (comm == null)
        {
            return;
        }
        data = comm;
        this.panelType = panelType;
        this.isClick = isClick;
        // 通过公用信息结构来初始化
        // 设置名次
        txt_rank.text = rank.ToString();

        // 设置显示样式
        SetStyle(rank);
        // 设置背景颜色
        if (rank % 2 != 0)
        {
            // 灰色
            bg.spriteName = "phbdi_b";
        }
        else
        {
            // 白色
            bg.spriteName = "phbdi_a";
        }
        // 设置数据
        txt_roleName.text = comm.roleName;
        txt_professional.text = GlobalDataManager.roleData.GetOccupationName(comm.occupation.ToString());
        // Picks which stat fills the last column. Any other type value leaves txt_desc with its
        // previous text.
        switch (type)
        {
            case 1:
                txt_desc.text = comm.roleLv.ToString();
                break;
            case 2:
                txt_desc.text = comm.battleNum.ToString();
                break;
            case 3:
                txt_desc.text = comm.flower.ToString();
                break;
        }
    }

    /*
     * 设置样式
     */
    private void SetStyle(int rank)
    {
        // Ranks 1–3 show the medal icon with an outlined rank number. Every other value, including
        // zero and negatives, hides the icon and turns the outline off. In each top-three case,
        // the name, profession and description take the outline color, while the rank number uses
        // a lighter color.
        switch (rank)
        {
            case 1:
                // 显示小图标
                rankIcon.gameObject.SetActive(true);
                // 设置样式
                rankIcon.spriteName = ("diyiming");
                txt_rank.effectStyle = UILabel.Effect.Outline;
                txt_rank.effectColor = new Color(0.71f, 0.27f, 0.14f);
                txt_rank.color = new Color(1f, 0.65f, 0.34f);
                txt_roleName.color = new Color(0.71f, 0.27f, 0.14f);
                txt_professional.color = new Color(0.71f, 0.27f, 0.14f);
                txt_desc.color = new Color(0.71f, 0.27f, 0.14f);
                break;
            case 2:
                // 显示小图标
                rankIcon.gameObject.SetActive(true);
                // 设置样式
                txt_rank.effectStyle = UILabel.Effect.Outline;
                txt_rank.effectColor = new Color(0.35f, 0.59f, 0.65f);
                txt_rank.color = new Color(0.42f, 0.86f, 0.97f);
                txt_roleName.color = new Color(0.35f, 0.59f, 0.65f);
                txt_professional.color = new Color(0.35f, 0.59f, 0.65f);
                txt_desc.color = new Color(0.35f, 0.59f, 0.65f);
                rankIcon.spriteName = ("dierming");
                break;
            case 3:
                // 显示小图标
                rankIcon.gameObject.SetActive(true);
                // 设置样式
                txt_rank.effectStyle = UILabel.Effect.Outline;
                txt_rank.effectColor = new Color(0.32f, 0.61f, 0.44f);
                txt_rank.color = new Color(0.52f, 0.92f, 0.69f);
                txt_roleName.color = new Color(0.32f, 0.61f, 0.44f);
                txt_professional.color = new Color(0.32f, 0.61f, 0.44f);
                txt_desc.color = new Color(0.32f, 0.61f, 0.44f);
                rankIcon.spriteName = ("disanming");
                break;
            default:
                // 关闭小图标
                rankIcon.gameObject.SetActive(false);
                // 设置样式...
                txt_rank.effectStyle = UILabel.Effect.None;
                txt_rank.color = new Color(0.39f, 0.2f, 0.21f);
                txt_roleName.color = new Color(0.39f, 0.2f, 0.21f);
                txt_professional.color = new Color(0.39f, 0.2f, 0.21f);
                txt_desc.color = new Color(0.39f, 0.2f, 0.21f);
                break;
        }
    }

    /// <summary>
    /// 初始化行信息，用于"我的排名"信息的显示
    /// </summary>
    /// <param name="rank"></param>
    /// <param name="roleName"></param>
    /// <param name="occupationName"></param>
    /// <param name="desc"></param>
    public void InitSprite(int rank, string roleName, string occupationName, string desc, RankPanelType panelType, bool isClick = false)
    {
        // 设置显示名次  -1 小于100
        if (rank >= 0)
        {
            // The incoming rank is zero-based here: 0 is displayed as "1" and styled as first
            // place. A negative rank shows localized text instead, and SetStyle receives the
            // negative value, so it falls into the default style.
            rank++;
            txt_rank.text = rank.ToString();
        }
        else
        {
            txt_rank.text = StringUtil.readClientLanguage(1306);
        }
        this.panelType = panelType;
        this.isClick = isClick;
        // 设置显示样式
        SetStyle(rank);
        // 设置背景
        bg.spriteName = "phbdi_c";
        // 设置显示数据
        txt_roleName.text = roleName;
        txt_professional.text = occupationName;
        txt_desc.text = desc;
    }

    /// <summary>
    /// 初始化竞技场行信息
    /// </summary>
    /// <param name="info"></param>
    public void InitSprite(CompetitiveMessage.ShowCompetitiveEntryData info, RankPanelType panelType, bool isClick = true)
    {
        // 通过公用信息结构来初始化
        entryData = info;
        this.isClick = isClick;
        this.panelType = panelType;
        // 设置背景效果
        if (info.ranking %2 != 0)
        {
            bg.spriteName = "phbd_b";
        }
        else
        {
            bg.spriteName = "phbd_a";
        }
        // 设置名次
        SetStyle(info.ranking);
        txt_rank.text = info.ranking.ToString();
        txt_roleName.text = info.name;
        txt_professional.text = GlobalDataManager.roleData.GetOccupationName(info.occupation.ToString());
        txt_desc.text = info.battleNum.ToString();
    }

    /// <summary>
    /// Does nothing unless isClick was set by the last InitSprite call. Panel types other than the
    /// two listed are ignored.
    /// </summary>
    private void OnClickRow(GameObject go)
    {
        if (isClick)
        {
            Debug.Log("你点击了该行");
            switch (panelType)
            {
                case RankPanelType.CommonRankPanel:
                    SerachRoleUtil.getInstance().SerachRoleByName(data.roleName);
                    break;
                case RankPanelType.PKRankPanel:
                    SerachRoleUtil.getInstance().SerachRoleByID(entryData.id);
                    break;
            }
        }
        else
        {
            return;
        }
    }
}
