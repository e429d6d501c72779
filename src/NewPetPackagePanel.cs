/*
 * Shows a new-player pet egg gift: a shaking egg with a countdown that, when clicked, opens a
 * reward panel listing the drop items and two claim conditions, with a button that requests the
 * gift from the server. Awake caches the child widgets and starts the once-per-second countdown.
 * OnEnable attaches the click handlers, the server reply observer and the occupation-change
 * listener, then fills in rewards and conditions; OnDisable detaches them. The shared timer field
 * holds the remaining seconds: RefreshTime, CalculateTime and OnApplicationFocus write it, and
 * UpdateData reads it for the second condition. A successful server reply shows the rewards and
 * destroys the whole object.
 */
using UnityEngine;
using DG.Tweening;
using com.talneria.game.logic.messages;
using PlayerRoleMessage = com.talneria.game.logic.messages.PlayerRoleMessage;

/// <summary>
///新手宠物蛋礼包 
/// </summary>
public class NewPetPackagePanel : MonoBehaviour
{
    /// <summary>
    /// Egg view, shown while the reward panel is closed; clicking its img child opens the panel.
    /// </summary>
    Transform _rewardEgg;
    GameObject _img;
    UILabel _timer_hide;

    /// <summary>
    /// Reward panel: mask closes it, btn claims, grid holds the reward slots and condition holds
    /// the condition labels.
    /// </summary>
    Transform _rewardPanel;
    GameObject _mask;
    GameObject _btn;
    Transform _grid;
    Transform _condition;
    UILabel _timer_open;

    float openTime;
    /// <summary>
    /// Remaining countdown in seconds; at or below zero the countdown counts as finished.
    /// </summary>
    float timer;

    /// <summary>
    /// Set once the countdown reaches zero; it stops CalculateTime and keeps RefreshTime from
    /// restarting it.
    /// </summary>
    bool enough;

    void Awake()
    {
        _rewardEgg = transform.FindChild("RewardEgg");
        _img = _rewardEgg.FindChild("img").gameObject;
        _timer_hide = _rewardEgg.FindChild("txt_timer").GetComponent<UILabel>();

        _rewardPanel = transform.FindChild("RewardPanel");
        _mask = _rewardPanel.FindChild("mask").gameObject;
        _btn = _rewardPanel.FindChild("btn").gameObject;
        _grid = _rewardPanel.FindChild("grid");
        _condition = _rewardPanel.FindChild("condition");
        _timer_open = _rewardPanel.FindChild("txt_timer").GetComponent<UILabel>();

        // Awake runs before the first OnEnable, so timer is already set when UpdateData checks the
        // second condition.
        RefreshTime();
    }

    void OnEnable()
    {
        // Plain assignment replaces any handler already on these widgets, so repeated enables do
        // not stack handlers.
        UIEventListener.Get(_img).onClick = SetPanelState;
        UIEventListener.Get(_mask).onClick = SetPanelState;
        UIEventListener.Get(_btn).onClick = GetReward;

        MessageCenter.GetInstance().addObsever(10, 2, GetCallBack);
        MessageCenter.GetInstance().AddEventListener("UpdateOccupation", CMUpdateData);

        // A null sender always closes the reward panel, so each enable starts on the egg view.
        SetPanelState(null);
        UpdateData();

        if (!IsInvoking("EggMove"))
        {
            // The first shake starts at once and then repeats every 10 seconds; each shake lasts 2
            // seconds.
            InvokeRepeating("EggMove", 0, 10);
        }
    }
    void OnDisable()
    {
        UIEventListener.Get(_img).onClick -= SetPanelState;
        UIEventListener.Get(_mask).onClick -= SetPanelState;
        UIEventListener.Get(_btn).onClick -= GetReward;

        MessageCenter.GetInstance().removeObserver(10, 2, GetCallBack);
        MessageCenter.GetInstance().RemoveEventListener("UpdateOccupation", CMUpdateData);

        if (IsInvoking("EggMove"))
        {
            CancelInvoke("EggMove");
        }
    }

    void CMUpdateData(object o)
    {
        UpdateData();
    }
    void UpdateData()
    {
        //奖励
        string dropId = ConfigDataHelper.GetInstance().GetValue("roleSysSetingTemplate", "5", "参数");
        // The drop id comes from row "5" of the role settings table, and its drop list fills the
        // reward slots.
        var drop = DropOutData.getByDropId(dropId, 2); ;

        // Slot i shows drop entry i; with 3 drops and 5 slots, slots 3 and 4 are hidden.
        for (int i = 0; i < _grid.childCount; i++)
        {
            if (i < drop.Count)
            {
                RewardGrid rewardGrid = (RewardGrid)DLLManager.instance.AddComponent(_grid.GetChild(i).gameObject, typeof(RewardGrid));
                rewardGrid.InitGrid(drop[i], true, false, false);
            }
            else
            {
                _grid.GetChild(i).gameObject.SetActive(false);
            }
        }

        //条件
        for (int i = 0; i < _condition.childCount; i++)
        {
            // Only the first two condition children are written; any further children keep their
            // prefab content.
            switch (i)
            {
                case 0:
                    _condition.GetChild(i).GetComponent<UILabel>().text = "1、完成第一次转职";
                    // The tick shows once occupation is no longer -1; the UpdateOccupation event
                    // reruns this check when the occupation changes.
                    if (GlobalDataManager.roleData.occupation != -1)
                    {
                        _condition.GetChild(i).FindChild("Sprite").gameObject.SetActive(true);
                    }
                    else
                    {
                        _condition.GetChild(i).FindChild("Sprite").gameObject.SetActive(false);
                    }
                    break;
                case 1:
                    _condition.GetChild(i).GetComponent<UILabel>().text = "2、完成30分钟倒计时";
                    // The tick reflects timer as of this call; CalculateTime reaching zero does
                    // not rerun UpdateData.
                    if (timer <= 0)
                    {
                        _condition.GetChild(i).FindChild("Sprite").gameObject.SetActive(true);
                    }
                    else
                    {
                        _condition.GetChild(i).FindChild("Sprite").gameObject.SetActive(false);
                    }
                    break;
            }
        }
    }

    void EggMove()
    {
        // Shakes the egg around the z axis by up to 20 degrees for 2 seconds, with vibrato 10,
        // randomness 90 and fade-out; the rewind on completion returns it to its starting
        // rotation.
        Tween tw = _img.transform.DOShakeRotation(2.0f, new Vector3(0, 0, 20.0f), 10, 90, true);
        tw.OnComplete(() =>
        {
            tw.Rewind();
        });
    }
    //加载完成倒计时
    void RefreshTime()
    {
        // Remaining seconds are the stored countdown divided by 1000, minus the real seconds since
        // inTime; e.g. 1800000 with 600 seconds elapsed gives 1200, shown after the first tick as
        // 00:19:59.
        timer = (GlobalDataManager.roleData.newPetPackageCountdown / 1000) - (Time.realtimeSinceStartup - GlobalDataManager.roleData.inTime);
        // The guards stop a second repeating CalculateTime from starting and stop a finished
        // countdown from restarting.
        if (!IsInvoking("CalculateTime") && !enough)
        {
            InvokeRepeating("CalculateTime", 0, 1);
        }
    }
    void CalculateTime()
    {
        if (enough)
        {
            return;
        }

        // The call repeats once per second, so each call takes one second off before formatting.
        timer--;
        if (timer <= 0)
        {
            _timer_hide.text = "00:00:00";
            _timer_open.text = "00:00:00";

            TimeOver();
            return;
        }
        // The cast applies to timer before the division; e.g. 3724.4 gives Hour 1, Minute
        // (int)124.4 / 60 = 2 and Second 4, shown as 01:02:04.
        var Hour = (int)timer / 3600;
        var Minute = (int)(timer - (Hour * 3600)) / 60;
        var Second = (int)(timer - (Hour * 3600) - (Minute * 60));

        var HourStr = Hour.ToString();
        var MinuteStr = Minute.ToString();
        var SecondStr = Second.ToString();
        // Each part is padded to two digits; 100 hours or more print with three digits.
        if (Hour < 10)
        {
            HourStr = "0" + HourStr;
        }
        if (Minute < 10)
        {
            MinuteStr = "0" + MinuteStr;
        }
        if (Second < 10)
        {
            SecondStr = "0" + SecondStr;
        }
        _timer_hide.text = HourStr + ":" + MinuteStr + ":" + SecondStr;
        _timer_open.text = HourStr + ":" + MinuteStr + ":" + SecondStr;
    }

    void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            // Recomputes from the stored start time, so the display catches up with real time that
            // passed while the application was out of focus.
            timer = (GlobalDataManager.roleData.newPetPackageCountdown / 1000) - (Time.realtimeSinceStartup - GlobalDataManager.roleData.inTime);
        }
    }
    void TimeOver()
    {
        enough = true;
        CancelInvoke("CalculateTime");
    }

    public void Init()
    {
        // Sets depth 0 and sorting order 10; SetPanelState sets the same sorting order again when
        // the egg is clicked.
        transform.GetComponent<UIPanel>().depth = 0;
        GetComponent<UIPanel>().sortingOrder = 10;
    }

    void SetPanelState(GameObject go)
    {
        // A null sender comes from OnEnable; the mask sender also falls through to closing.
        if (go == null)
        {
            _rewardPanel.gameObject.SetActive(false);
        }   
        else
        {
            if (go.name == "img")
            {
                GetComponent<UIPanel>().sortingOrder = 10;
                _rewardPanel.gameObject.SetActive(true);

                // The guide system checks group 9 each time the panel opens.
                GuideManager.instance.checkOpenGroup(9);
            }
            else
            {
                _rewardPanel.gameObject.SetActive(false);
            }
        }
    }
    void GetReward(GameObject go)
    {
        // The request carries only the short value 10; the answer arrives in GetCallBack through
        // observer 10, 2.
        SocketManager.GetInstance().SendMessage(9, 2, (short)10);
    }
    void GetCallBack(SocketMessage sm)
    {
        var data = SocketManager.GetInstance().DeserializeProtoBuf<PlayerRoleMessage.SmReceivePetPackage>(sm.data);
        // On success the rewards are shown and this object is destroyed; on failure the server's
        // info text shows for 1 second and the panel stays open.
        if(data.isOk)
        {
            RewardPanel.instance.showReward(data.smDropInfo, null, null, null);
            DestoryThis();
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(data.info, 1.0f);
        }
    }
    void DestoryThis()
    {
        // Handlers and listeners are detached and the countdown is cancelled before the object is
        // destroyed.
        UIEventListener.Get(_img).onClick -= SetPanelState;
        UIEventListener.Get(_mask).onClick -= SetPanelState;
        UIEventListener.Get(_btn).onClick -= GetReward;
        MessageCenter.GetInstance().removeObserver(10, 2, GetCallBack);
        MessageCenter.GetInstance().RemoveEventListener("UpdateOccupation", CMUpdateData);

        CancelInvoke("CalculateTime");

        Destroy(this.gameObject);
    }
}
