/*
 * One row in the item source list: it shows where an item can be obtained and has a button that
 * jumps to the matching screen. InitSpirte only stores the entry; the row is drawn in OnEnable, so
 * the data must be set before the object is activated. ShowSprite uses the entry type and the
 * player's progress to decide whether the button works, and stores that in isClick. OnClickGo
 * reads the same flag and either shows a feedback message or closes skin panels and opens the
 * target screen.
 */
using UnityEngine;

public class ItemOutputSprite : MonoBehaviour {

	private ItemOutputInfo data;

	private UISprite icon;

	private UILabel txt_desc;

	private UILabel txt_madePoint;

	private GameObject btn_go;

	void Awake()
	{
		icon = transform.FindChild( "icon" ).GetComponent<UISprite>();
		txt_desc = transform.FindChild( "txt_desc" ).GetComponent<UILabel>();
		txt_madePoint = transform.FindChild( "txt_madePoint" ).GetComponent<UILabel>();
		btn_go = transform.FindChild( "btn_go" ).gameObject;
	}

	void OnEnable()
	{
		// Assigning rather than adding keeps a single handler even when the row is enabled many
		// times.
		UIEventListener.Get( btn_go ).onClick = OnClickGo;

		ShowSprite();
	}

	void OnDisable()
	{
		UIEventListener.Get( btn_go ).onClick -= OnClickGo;
	}
        

    /// <summary>
    /// Kept across reuses of the row. Every entry type except None overwrites it in ShowSprite.
    /// </summary>
    private bool isClick = true;
	void OnClickGo( GameObject go )
	{
		if (!this.isClick)
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1115), 1f);
            return;
        }
		// Closing all skin panels first also closes the item info panel, which is shown as a skin
		// panel.
		UIManager.instance.hideAllSkinPanel();
		switch( data.type )
		{
		case ItemOutputType.None:
			break;
		case ItemOutputType.Cross:
			UIManager.instance.showPanel(PanelName.WorldMapPanel, PanelType.ModulesPanel, PanelLayer.Middle, typeof( WorldMapPanel ) );
			// The checkpoint id is written to SweepingPanel's static field after the world map is
			// shown and before the sweeping panel is shown.
			SweepingPanel.checkPointId= data.GetNowMaxCrossId();
			UIManager.instance.showPanel(PanelName.SweepingPanel, PanelType.SkinPanel, PanelLayer.Top, typeof( SweepingPanel ) );
			break;
		case ItemOutputType.PKStore:
			// The store tab is chosen through a static field before the store panel is shown.
			StorePanel.skipType = StoreType.Arena;
			UIManager.instance.showPanel( PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof( StorePanel ) );
			break;
		case ItemOutputType.BlackMarket:
			UIManager.instance.showPanel( PanelName.BlackMarketPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof( BlackMarketPanel ) );
			break;
		case ItemOutputType.Summon:
			UIManager.instance.showPanel(PanelName.SummonPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof( SummonPanel ) );
			break;
		}
	}

	public void InitSpirte( ItemOutputInfo info )
	{
		this.data = info;
	}

    void ShowSprite()
    {
        this.gameObject.SetActive(true);
        string txt_spritePath = string.Empty;
        string txt_desSpritePath = string.Empty;
        string btnName = string.Empty;
        switch (data.type)
        {
            case ItemOutputType.None:
                // A None entry hides its own row. The labels and button text below are then filled
                // with empty strings.
                this.gameObject.SetActive(false);
                break;

            case ItemOutputType.Cross:
                txt_spritePath = StringUtil.readClientLanguage(1120);
                txt_desSpritePath = StringUtil.replaceString(StringUtil.readClientLanguage(1126), CheckpointTemplate.getCrossName(data.GetNowMaxCrossId()));

                // The button works only when this item's highest checkpoint id is below the
                // player's passed checkpoint id. Otherwise the button label shows the checkpoint
                // name followed by a language string.
                if (data.GetNowMaxCrossId() < GlobalDataManager.chapterData.passCrossId)
                {
                    this.isClick = true;
                }
                else
                {
                    this.isClick = false;
                    btnName = CheckpointTemplate.getCrossName(data.GetNowMaxCrossId()) + StringUtil.readClientLanguage(2005);
                }
                break;

            case ItemOutputType.PKStore:
                txt_spritePath = StringUtil.readClientLanguage(1121);
                txt_desSpritePath = StringUtil.readClientLanguage(1127);
                this.isClick = true;
                break;

            case ItemOutputType.BlackMarket:
                txt_spritePath = StringUtil.readClientLanguage(1122);
                txt_desSpritePath = StringUtil.readClientLanguage(1128);
                // If the UI condition for id 1400 fails, the required level is read from the
                // lvOpenTemplate row with that id and placed into the button text. int.Parse
                // throws if that cell is not an integer.
                if (GotoUitl.checkUICondition(1400, false))
                {
                    this.isClick = true;
                }
                else
                {
                    this.isClick = false;
                    RowData result = ConfigDataHelper.GetInstance().GetRow("lvOpenTemplate", 1400.ToString());
                    int valua = int.Parse(ConfigDataHelper.GetInstance().GetValue(result, "等级"));
                    btnName =  StringUtil.replaceString(StringUtil.readClientLanguage(2004), valua);
                }
                break;

            case ItemOutputType.Summon:
                txt_spritePath = StringUtil.readClientLanguage(1123);
                txt_desSpritePath = StringUtil.readClientLanguage(1129);
                // Uses the same lock handling as the black market case, with id 600.
                if (GotoUitl.checkUICondition(600, false))
                {
                    this.isClick = true;
                }
                else
                {
                    this.isClick = false;
                    RowData result = ConfigDataHelper.GetInstance().GetRow("lvOpenTemplate", 600.ToString());
                    int valua = int.Parse(ConfigDataHelper.GetInstance().GetValue(result, "等级"));
                    btnName = StringUtil.replaceString(StringUtil.readClientLanguage(2004), valua);
                }
                break;
        }

        this.txt_madePoint.text = txt_spritePath;
        this.txt_desc.text = txt_desSpritePath;
        this.SetBtnGo(btnName);
	}

    /// <summary>
    /// Unlocked buttons get the shared label and normal colour; locked ones show the reason text
    /// built in ShowSprite and are greyed. PKStore passes an empty string but is always unlocked,
    /// so it never reaches the locked branch.
    /// </summary>
    void SetBtnGo(string str)
    {
        if (this.isClick)
        {
            this.btn_go.GetComponentInChildren<UILabel>().text = StringUtil.readClientLanguage(1124);
            this.btn_go.GetComponent<UISpriteSelf>().SetGray(false);
        }
        else
        {
            this.btn_go.GetComponentInChildren<UILabel>().text = str;
            this.btn_go.GetComponent<UISpriteSelf>().SetGray(true);
        }
    }
}
