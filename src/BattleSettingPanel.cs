/*
 * Lets the player choose which equipment quality values, 1 to 4, the automatic battle setting
 * holds, using four toggles. Awake caches the save button and the four option rows, and enable
 * rebinds the save click and copies GlobalDataManager.chapterData.battleSetting.equipQuality into
 * the toggles. Save does the reverse: it gathers the checked values into a new setting message,
 * overwrites the shared list with them, sends the message and hides the panel.
 */
using com.talneria.game.logic.messages.CheckpointMessage;
using System.Collections.Generic;
using UnityEngine;

public class BattleSettingPanel : BasePanel
{
    GameObject btn_save;
	UILabel txt_title;
    UILabel txt_desc;
    Transform option_white;
    Transform option_green;
    Transform option_blue;
    Transform option_purple;

    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();
        var content = transform.FindChild("content");
        btn_save = content.FindChild("btn_save").gameObject;
		// The title is looked up from the panel root, not under "content" like the other widgets.
		txt_title = transform.FindChild ("SkinPanel2/bg/title").GetComponent<UILabel>();
        txt_desc = content.FindChild("txt_desc").GetComponent<UILabel>();
        option_white = content.FindChild("option_white").transform;
        option_green = content.FindChild("option_green").transform;
        option_blue = content.FindChild("option_blue").transform;
        option_purple = content.FindChild("option_purple").transform;
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        // Assigning onClick rather than adding to it replaces any earlier handler, so enabling the
        // panel again does not stack save calls.
        UIEventListener.Get(btn_save).onClick = OnSaveClick;
        RefreshPanel();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
    }

    private void InitLanguage()
    {
    }

    private void RefreshPanel()
    {
        // Toggles map to quality values as white 1, green 2, blue 3 and purple 4, and each is
        // checked only when its value is in the list; a list of [2, 4] checks green and purple.
        option_white.FindChild("btn_check").GetComponent<UIToggle>().value = GlobalDataManager.chapterData.battleSetting.equipQuality.Contains(1) ? true : false;
        option_green.FindChild("btn_check").GetComponent<UIToggle>().value = GlobalDataManager.chapterData.battleSetting.equipQuality.Contains(2) ? true : false;
        option_blue.FindChild("btn_check").GetComponent<UIToggle>().value = GlobalDataManager.chapterData.battleSetting.equipQuality.Contains(3) ? true : false;
        option_purple.FindChild("btn_check").GetComponent<UIToggle>().value = GlobalDataManager.chapterData.battleSetting.equipQuality.Contains(4) ? true : false;
    }

    private void OnCloseClick(GameObject go)
    {
        hide();
    }

    private void OnSaveClick(GameObject go)
    {
        // Values are added in ascending order from 1 to 4, whatever order the toggles were clicked
        // in.
        CmAutomaticBattleSeting cmSeting = new CmAutomaticBattleSeting();
        if (option_white.FindChild("btn_check").GetComponent<UIToggle>().value)
        {
            cmSeting.quality.Add(1);
        }
        if (option_green.FindChild("btn_check").GetComponent<UIToggle>().value)
        {
            cmSeting.quality.Add(2);
        }
        if (option_blue.FindChild("btn_check").GetComponent<UIToggle>().value)
        {
            cmSeting.quality.Add(3);
        }
        if (option_purple.FindChild("btn_check").GetComponent<UIToggle>().value)
        {
            cmSeting.quality.Add(4);
        }
        // Clear followed by AddRange replaces the shared list in place before the send, so other
        // readers of chapterData see the new choice at once; the send passes -1 where other sends
        // here pass a reply message type.
        GlobalDataManager.chapterData.battleSetting.equipQuality.Clear();
        GlobalDataManager.chapterData.battleSetting.equipQuality.AddRange(cmSeting.quality);
        SocketManager.GetInstance().SendMessage((short)MsgType.CM_AUTOMATIC_BATTLE_SETING, 2, cmSeting, (short)-1);
        hide();
    }


    private void SaveCallBack(SocketMessage sm)
    {
        Debug.Log("保存成功！");
    }
}
