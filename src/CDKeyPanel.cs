/*
 * Lets the player type an activation code and submit it to the server. InitComponent caches the
 * input and both buttons; OnPanelEnable wires the clicks and subscribes to the reply, and
 * OnPanelDisable unsubscribes, so a reply is handled only while the panel is shown. OK sends the
 * input text, and the reply opens either a reward view or a feedback message.
 */
using com.talneria.game.logic.messages;
using ActivationcodeMessage = com.talneria.game.logic.messages.ActivationcodeMessage;
using UnityEngine;

public class CDKeyPanel : BasePanel
{
    private UIInput inp_Code;
    private GameObject btn_Ok;
    private GameObject btn_Cannel;

    protected override void InitComponent()
    {
        base.InitComponent();
        inp_Code = transform.FindChild("content/inp_code").GetComponent<UIInput>();
        btn_Ok = transform.FindChild("btn_ok").gameObject;
        btn_Cannel = transform.FindChild("btn_cannel").gameObject;
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(btn_Ok).onClick = OnClickOK;
        UIEventListener.Get(btn_Cannel).onClick = OnClickCannel;
        MessageCenter.GetInstance().addObsever(10502, 2, OnCodeSendCallBack);
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        MessageCenter.GetInstance().removeObserver(10502, 2, OnCodeSendCallBack);
    }

    private void OnClickOK(GameObject go)
    {
        ActivationcodeMessage.CmSyncReceiveActivationcode cs = new ActivationcodeMessage.CmSyncReceiveActivationcode();
        cs.activationcode = inp_Code.value;
        // The input text is sent as typed, even when empty; the last argument is the reply key
        // 10502, the same key OnCodeSendCallBack is registered under in OnPanelEnable.
        SocketManager.GetInstance().SendMessage(10501, 2, cs, 10502);
    }

    private void OnCodeSendCallBack(SocketMessage ms)
    {
        ActivationcodeMessage.SmSyncReceiveActivationcode res = SocketManager.GetInstance().DeserializeProtoBuf<ActivationcodeMessage.SmSyncReceiveActivationcode>(ms.data);
        // The panel stays open in both branches, so the player can try another code.
        if (res.bor)
        {
            RewardPanel.instance.showReward(res.smDropInfo, null, null, null);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(res.info, 1.0f);
        }
    }

    private void OnClickCannel(GameObject go)
    {
        hide();
    }
}
