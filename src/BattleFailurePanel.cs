/*
 * Routes the defeat screen's buttons through skin, which takes a target code. The OK and sleep
 * buttons both use code 1, which only hides this panel. Codes 2 to 4 first show MainPanel on the
 * Bottom layer, then hide this panel. After that, each opens one module panel on the Middle layer
 * if GotoUitl.checkUICondition passes for that module's id.
 */
using UnityEngine;
using ProtoBuf;
using com.game.module;

public class BattleFailurePanel : BasePanel
{

    GameObject btn_ok;
    GameObject btn_shenshi;
    GameObject btn_pet;
    GameObject btn_ronglian;
    GameObject btn_sleep;

    protected override void InitComponent()
    {
        base.InitComponent();

        btn_ok = transform.FindChild("ResultBg/btn_ok").gameObject;

        btn_shenshi = transform.FindChild("ResultBg/content/btn_shenshi").gameObject;
        btn_pet = transform.FindChild("ResultBg/content/btn_pet").gameObject;
        btn_ronglian = transform.FindChild("ResultBg/content/btn_ronglian").gameObject;
        btn_sleep = transform.FindChild("ResultBg/content/btn_sleep").gameObject;

    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();

        // Handlers are assigned rather than added, so re-enabling the panel does not register any
        // of them twice.
        UIEventListener.Get(btn_ok).onClick = OnClickOK;
        UIEventListener.Get(btn_shenshi).onClick = OnClickShenShi;
        UIEventListener.Get(btn_pet).onClick = OnClickPet;
        UIEventListener.Get(btn_ronglian).onClick = OnClickRonglian;
        UIEventListener.Get(btn_sleep).onClick = OnClickSleep;
    }

    private void OnClickOK(GameObject go) {
        skin(1);
    }

    private void OnClickShenShi(GameObject go) {
        skin(2);
    }

    private void OnClickPet(GameObject go) {
        skin(3);
    }

    private void OnClickRonglian(GameObject go)
    {
        skin(4);
    }

    private void OnClickSleep(GameObject go)
    {
        skin(1);
    }

    private void skin(int target) {


        // For codes 2 to 4, MainPanel is shown before this panel hides and before any target panel
        // opens.
        if (target != 1)
        {
            UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
        }
        hide();
        switch (target)
        {

            case 1://主界面

                break;
            case 2://神识
                
                // If a condition check fails, MainPanel has already been shown and this panel
                // hidden. The player is therefore left on the main panel without the target
                // opening.
                if (GotoUitl.checkUICondition(900, true)) {
                    UIManager.instance.showPanel(PanelName.QiangHuaPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(QiangHuaPanel));
                }

                break;
            case 3://宠物
                if (GotoUitl.checkUICondition(700, true))
                {
                    UIManager.instance.showPanel(PanelName.PetManagerPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(PetManagerPanel));
                }

                break;

            case 4://熔炼
                if (GotoUitl.checkUICondition(1000, true))
                {
                    UIManager.instance.showPanel(PanelName.SmeltPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(SmeltPanel));
                }
                break;


        }

    }

}
