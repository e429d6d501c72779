/*
 * Drives one row of the friend UI, showing a friend, a recommended player or an applicant
 * depending on the type given to InitData. Awake caches the child widgets by path, OnEnable wires
 * the buttons, and InitData fills the shared labels and then runs the matching per-type updater.
 * The buttons open the gift panel, send an apply-to-add request over the socket, or post accept
 * and reject events for another listener.
 */
using com.talneria.game.logic.messages;
using FriendMessage = com.talneria.game.logic.messages.FriendMessage;
using UnityEngine;

public class FriendItemGrid : MonoBehaviour
{

    private FriendItem item;
    private UISprite icon;
    private UILabel txt_name;
    private UILabel txt_lv;
    private UILabel txt_timer;
    private UILabel txt_atk;
    private UILabel txt_count;
    private GameObject isout;
    private GameObject btn_send;
    private GameObject btn_recommend;
    private Transform btnAskfor;
    private GameObject ask_left;
    private GameObject ask_right;
    private UILabel recommend_label;
    void Awake()
    {
      // Each lookup is dereferenced at once, so these child names must exist under the row.
      icon = transform.FindChild("icon").GetComponent<UISprite>();
      txt_name = transform.FindChild("txt_name").GetComponent<UILabel>();
      txt_lv = transform.FindChild("txt_lv").GetComponent<UILabel>();
      txt_timer = transform.FindChild("txt_timer").GetComponent<UILabel>();
      txt_atk = transform.FindChild("txt_atk").GetComponent<UILabel>();
      txt_count = transform.FindChild("txt_count").GetComponent<UILabel>();
      isout = transform.FindChild("isout").gameObject;
      btn_send = transform.FindChild("btn_send").gameObject;
      btn_recommend = transform.FindChild("btn_recommend").gameObject;
      btnAskfor = transform.FindChild("askfor") ;
      ask_left = btnAskfor.FindChild("btn_left").gameObject;
      ask_right = btnAskfor.FindChild("btn_right").gameObject;
      recommend_label = btn_recommend.transform.FindChild("Label").GetComponent<UILabel>();
    }

    void OnEnable()
    {
       // Plain assignment replaces any earlier handler, so enabling again does not stack calls.
       UIEventListener.Get(btn_send).onClick = BtnSend;
       UIEventListener.Get(btn_recommend).onClick = BtnRecommend;
       UIEventListener.Get(ask_left).onClick = BtnAskForNo;
       UIEventListener.Get(ask_right).onClick = BtnAskForYes;
    }

    void OnDisable()
    {
        UIEventListener.Get(btn_send).onClick -= BtnSend;
        UIEventListener.Get(btn_recommend).onClick -= BtnRecommend;
        UIEventListener.Get(ask_left).onClick -= BtnAskForNo;
        UIEventListener.Get(ask_right).onClick -= BtnAskForYes;
        // The icon handler is attached only in UpdateFriend, so rows of other types have nothing
        // here to remove.
        UIEventListener.Get(icon.gameObject).onClick -= ClickIcon;
    }

    public void InitData(FriendItem _item, int _type = 1)
    {
        // The field is set before the null check, so a hidden row holds a null item.
        item = _item;
        if (_item == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        //@1 在线好友 ，@2 拉葬的好友  @3 申请好友 
        if (_type == 1)
        {
           // Each type shows one action group: send for friends, apply for recommendations, accept
           // and reject for applicants; other type values leave the buttons unchanged and skip the
           // per-type update.
           btn_send.SetActive(true);            
           btn_recommend.SetActive(false);
           btnAskfor.gameObject.SetActive(false);
        }
        else if (_type == 2)
        {
           btn_send.SetActive(false);
           btn_recommend.SetActive(true);
           btnAskfor.gameObject.SetActive(false);
        }
        else if (_type == 3)
        {
            btn_send.SetActive(false);
            btn_recommend.SetActive(false);
            btnAskfor.gameObject.SetActive(true);
        }

        icon.spriteName = GlobalDataManager.roleData.GetIconByConditions(_item.occupation, _item.gender);
        txt_name.text = _item.roleName;
        txt_lv.text = _item.roleLv.ToString(); 
        txt_atk.text ="战斗力：" +  _item.roleBattleNum.ToString();
        // Reset here so a marker from an earlier call does not linger; only UpdateFriend turns it
        // back on, for offline friends.
        isout.gameObject.SetActive(false);

        txt_count.text = _item.roseGive.ToString();
        //@1 在线好友 ，@2 拉葬的好友  @3 申请好友 

        switch (_type)
        {
            case 1:
                UpdateFriend(_item);
                break;
            case 2:
                UpdateRecommend(_item);
                break;
            case 3:
                UpdateAskFor(_item);
                break;

        }

    }


    private void UpdateFriend(FriendItem item)
    {
        if (item.isOnline)
        {
            txt_timer.text = "玩家在线";
        }
        else
        {
            txt_timer.text = "上次登录："+ ChangeTime(item.offlineTime);
            isout.SetActive(true);
        }
        btn_send.transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;

        if (!item.isGiveOk)
        {
            // When isGiveOk is false the send button is grayed, but its click handler stays
            // attached.
            btn_send.GetComponent<UISpriteSelf>().SetGray(true);
        }
        else
        {
            btn_send.GetComponent<UISpriteSelf>().SetGray(false);
        }

        UIEventListener.Get(icon.gameObject).onClick = ClickIcon;
    }

    private void UpdateRecommend(FriendItem item)
    {
        txt_timer.text = string.Empty;
        if (item.iscommend)
        {
            recommend_label.text = "已申请";
        }
        else
        {
            recommend_label.text = "申请";
        }
    }

    private void UpdateAskFor(FriendItem item)
    {
        txt_timer.text = string.Empty;
    }

    private string ChangeTime(long timer)
    {
        string str1 = string.Empty;
        // offlineTime in ms is turned into seconds and the seconds since the offline notice (since
        // the start for the other entries) are added; for example, 7,200,000 ms plus 0 gives 7200 s,
        // which shows "2小时之前".
        int s = (int)(timer / 1000) + ((int)(Time.realtimeSinceStartup - item.outTimer));
        // For example s = 90,000 gives hour 25 and day 1, shown as "1天之前"; s = 3,700 gives hour 1,
        // shown as "1小时之前".
        int hour = s / 3600;
        int day = hour / 24;
        // Minutes left over after the whole hours are removed.
        int min = (s - hour * 3600) / 60;
        if (day > 0)
        {
            str1 = day + "天之前"; 
        }
        else if (hour > 0)
        {
            str1 = hour + "小时之前"; 
        }
        else if (min > 0)
        {
            str1 = min + "分钟之前";
        }
        else
        {
            str1 = "刚刚";
        }
        
        return str1;
    }

    private void ClickIcon(GameObject go)
    {
        SerachRoleUtil.getInstance().SerachRoleByName(item.roleName); 
    }

    private void BtnSend(GameObject go)
    {
        // Stored on the shared friendDatas before the panel is shown.
        GlobalDataManager.friendDatas.selectItem = item;
        UIManager.instance.showPanel(PanelName.FriendSendGiftPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(FriendSendGiftPanel));
    }

    private void BtnRecommend(GameObject go)
    {
            FriendMessage.CmApplyAddFriend sm = new FriendMessage.CmApplyAddFriend();
            string roleid = item.roleId;
            sm.toRoleId.Add(roleid);
            // Sends a one-id apply request; this handler changes neither iscommend nor
            // recommend_label itself.
            SocketManager.GetInstance().SendMessage((short)FriendMessage.MsgType.CM_SYNC_APPLY_ADD_FRIEND, 2, sm, (short)FriendMessage.MsgType.SM_SYNC_APPLY_ADD_FRIEND);
    }

    private void BtnAskForYes(GameObject go)
    {
        // Only posts the item; accepting is left to whatever listens for "FriendAgreeOne".
        MessageCenter.GetInstance().PostEvent("FriendAgreeOne", item);
    }

    private void BtnAskForNo(GameObject go)
    {
        MessageCenter.GetInstance().PostEvent("FriendNoAgreeOne", item);
    }
}
