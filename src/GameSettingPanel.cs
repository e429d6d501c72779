/*
 * Shows the current role's icon, name and experience progress, and links to logout, settings and
 * the activation-code panel. InitComponent caches the child widgets once. OnPanelEnable wires the
 * buttons, subscribes to the "UpdateRole" event and fills the view, and OnPanelDisable
 * unsubscribes, so role changes redraw the panel only while it is shown. Every displayed value is
 * read from GlobalDataManager.roleData.
 */
using UnityEngine;

/// <summary>
/// 人物详情页面
/// </summary>
public class GameSettingPanel : BasePanel
{
    public static short CM_COERCE_PLAYER_LOGOUT = 3;

    private Transform txt_code;
    private GameObject btn_ChangeIcon;
    private GameObject btn_EditorName;
    private GameObject btn_LogOut;
    private GameObject btn_Setting;
    private GameObject btn_Code;

    private UISprite headIcon;
    private UIInput inp_roleName;
    private UISlider expBar;

    protected override void InitComponent()
    {
        base.InitComponent();
        txt_code = transform.FindChild("txt_roleID");
        btn_ChangeIcon = transform.FindChild("btn_changeIcon").gameObject;
        inp_roleName = transform.FindChild("inp_roleName").GetComponent<UIInput>();
        btn_EditorName = transform.FindChild("inp_roleName/btn_editor").gameObject;
        btn_LogOut = transform.FindChild("btn_logout").gameObject;
        btn_Setting = transform.FindChild("btn_setting").gameObject;
        btn_Code = transform.FindChild("btn_code").gameObject;
        headIcon = transform.FindChild("headIcon/icon").GetComponent<UISprite>();
        expBar = transform.FindChild("txt_exp/sliderBar").GetComponent<UISlider>();
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(btn_LogOut).onClick = OnClickLogOut;
        UIEventListener.Get(btn_Setting).onClick = OnClickSetting;
        UIEventListener.Get(btn_Code).onClick = OnClickCode;
        UIEventListener.Get(btn_ChangeIcon).onClick = OnClickChangeIcon;
        UIEventListener.Get(btn_EditorName).onClick = OnClickEditor;
        // RefreshPanel ignores the event payload and rebuilds the whole view from roleData.
        MessageCenter.GetInstance().AddEventListener("UpdateRole", RefreshPanel);
        InitPanel();
    }



    protected override void OnPanelDisable()
    {
        MessageCenter.GetInstance().RemoveEventListener("UpdateRole", RefreshPanel);
        base.OnPanelDisable();
    }

    private void RefreshPanel(object obj)
    {
        InitPanel();
    }

    private void InitPanel()
    {
        headIcon.spriteName = GlobalDataManager.roleData.Icon;
        inp_roleName.value = GlobalDataManager.roleData.roleName;
        // The experience threshold for the role's level is read as text from the "roleLvTemplate"
        // config, keyed by the level. The label shows exp over this threshold and the bar shows
        // the fraction; for example, exp 150 with "600" gives "150/600" and 0.25. float.Parse
        // throws if the config text is not a number.
        string templateValue = ConfigDataHelper.GetInstance().GetValue("roleLvTemplate", GlobalDataManager.roleData.lv.ToString(), "经验值");
        MineUtil.SetValue(expBar.transform, GlobalDataManager.roleData.exp + "/" + templateValue);
        expBar.value = GlobalDataManager.roleData.exp * 1.0f / float.Parse(templateValue);
        txt_code.gameObject.SetActive(false);
    }

    private void OnClickLogOut(GameObject go)
    {
        Debug.logger.Log("登出");

        AndroidManager.doLogout();
    }

    private void OnClickSetting(GameObject go)
    {
        // The settings panel and the activation-code panel replace this one: this panel is hidden
        // before the other panel is shown.
        hide();
        UIManager.instance.showPanel(PanelName.SettingPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(SettingPanel));
    }

    /// <summary>
    /// 显示激活码输入面板
    /// </summary>
    /// <param name="go"></param>
    private void OnClickCode(GameObject go)
    {
        hide();
        UIManager.instance.showPanel(PanelName.CDKeyPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(CDKeyPanel));
    }

    private void OnClickChangeIcon(GameObject go)
    {
        // Neither the icon nor the name is changed here; both buttons only show client-language
        // notice 1115.
        FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1115), 1.0f );
    }

    private void OnClickEditor(GameObject go)
    {
        FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1115), 1.0f);
    }
}
