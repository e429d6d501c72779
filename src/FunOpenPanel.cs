/*
 * Shows a feature-unlock notice with one icon: the caller sets the icon through InitPanel, the OK
 * button closes the panel, and the second button either closes it or opens the main panel,
 * depending on whether the main panel is already displayed.
 */
using UnityEngine;

/// <summary>
/// 功能开启
/// </summary>
public class FunOpenPanel : BasePanel
{
    UISprite icon;
    GameObject btn_ok;
    GameObject btn_skin;
    protected override void InitComponent()
    {
        base.InitComponent();
        icon = transform.FindChild("content/icon").GetComponent<UISprite>();
        btn_ok = transform.FindChild("btn_ok").gameObject;
        btn_skin = transform.FindChild("btn_skin").gameObject;
    }
    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(btn_ok).onClick = OnClickOk;
        UIEventListener.Get(btn_skin).onClick = OnClickSkin;
    }


    public void InitPanel(string iconName)
    {
        // The sprite is looked up in the main-panel atlas, so iconName must name a sprite in that
        // atlas.
        MineUtil.SetSprite(icon, "atlaes_gao_main|MainPanelAtlas", iconName);
    }

    private void OnClickOk(GameObject go)
    {
        hide();
    }

    private void OnClickSkin(GameObject go)
    {
        if (UIManager.instance.isDisplayUI(PanelName.MainPanel))
        {
            hide();
        }
        else
        {
            // Skin panels are hidden before the main panel is shown at the bottom layer; this
            // panel itself is not hidden on this path.
            UIManager.instance.hideAllSkinPanel();
            UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
        }
    }
}
