/*
 * Holds the client's friend list, pending friend applications, gift counters and flower log,
 * filled from server notices and read by the friend panels and rows. IninData must run first
 * because it creates both lists, which the other list handlers index into directly. Almost every
 * list-changing handler ends by posting "UpdateFriend" through MessageCenter so listeners can
 * redraw. The flower and gift-count setters post nothing. GetFriendItems orders the friend list
 * with SortForFriend before handing it out.
 */
using System.Collections.Generic;
using com.talneria.game.logic.messages;
using FriendMessage = com.talneria.game.logic.messages.FriendMessage;

public class FriendDatas 
{
    /// <summary>
    /// Current friends; handlers swap in fresh FriendItem objects, so replaced entries lose
    /// client-only fields such as outTimer and iscommend.
    /// </summary>
    public List<FriendItem> friendItems;
    public List<FriendItem> friendApplyItems;
    /// <summary>
    /// Written by IninData and by the int overload of UpdateFlowerCount, not by the notice
    /// overload, which writes flower instead.
    /// </summary>
    public int giveNumber;
    public int flower;

    /// <summary>
    /// Set by FriendItemGrid.BtnSend just before it opens FriendSendGiftPanel.
    /// </summary>
    public   FriendItem selectItem;
    /// <summary>
    /// Must be non-null before FriendFlowerLogPanel is enabled, since that panel iterates it
    /// directly.
    /// </summary>
    public   List<FriendMessage.FlowerLog> logs;

    /// <summary>
    /// Rebuilds both lists from the login notice; a null notice leaves them empty and giveNumber
    /// untouched, and no event is posted.
    /// </summary>
    public void IninData(FriendMessage.FriendIntoGameDataNotfiy notify)
    {
        friendItems = new List<FriendItem>();
        friendApplyItems = new List<FriendItem>();
        if (notify != null)
        {
            for (int i = 0; i < notify.friendData.Count; i++)
            {
                FriendItem item = new FriendItem(notify.friendData[i]); 
                friendItems.Add(item);
            }
            for (int i = 0; i < notify.friendApplyData.Count; i++)
            {
                FriendItem item = new FriendItem(notify.friendApplyData[i]); 
                friendApplyItems.Add(item);
            }
            giveNumber = notify.giveNumber;
        }
    }

    public void UpdateFriendData(FriendMessage.SmFrientInfoChangeNotify sm)
    {
        // The incoming data is wrapped first so its roleId is read through the same accessor as
        // the stored items.
        FriendItem item = new FriendItem(sm.friendData);
        for (int i = 0; i < friendItems.Count; i++)
        {
            if (friendItems[i].roleId == item.roleId)
            {
                // The whole entry is replaced, so the old outTimer is discarded; for an online
                // friend it stays at its default 0.
                friendItems[i] = item; 
                if (!friendItems[i].isOnline)
                {
                    // Records when the client learned the friend went offline, in seconds since
                    // startup; FriendItemGrid adds the seconds since then to offlineTime for "last login".
                    friendItems[i].outTimer = UnityEngine.Time.realtimeSinceStartup;
                }
                break;
            }
        }

        // Posted even when no stored friend matched.
        MessageCenter.GetInstance().PostEvent("UpdateFriend");
    }

    public void UpdateFriendGiftData(FriendMessage.SmGiveGiftNotify _data)
    {
        for (int i = 0; i < friendItems.Count; i++)
        {
            if (friendItems[i].roleId == _data.toRoleId)
            {
                // Only the first friend with that id is updated; an unknown id changes nothing but
                // still triggers the event.
                friendItems[i].good = _data.good;
                break;
            }
        }

        MessageCenter.GetInstance().PostEvent("UpdateFriend");
    }


    /// <summary>
    /// This handles the remove-friend notice: each listed id drops at most its
    /// first match, and ids not found are ignored.
    /// </summary>
    public void UpdateFriendDeleteData(FriendMessage.SmRemoveFriendNotify _data)
    {
        for (int i = 0; i < _data.roleId.Count; i++)
        {
            for (int j = 0; j < friendItems.Count; j++)
            {
                if (friendItems[j].roleId == _data.roleId[i])
                {
                    // Breaking right after the removal stops j from stepping past the element that
                    // shifts into its place.
                    friendItems.Remove(friendItems[j]);
                    break;
                }
            }

        }

        MessageCenter.GetInstance().PostEvent("UpdateFriend");
    }

    /// <summary>
    /// This handles the add-friend notice and appends with no duplicate check, so
    /// a repeated notice lists a friend twice.
    /// </summary>
    public void UpdateFriendAddData(FriendMessage.SmAddFriendNotify sm)
    {
          // Each entry becomes a new FriendItem with default outTimer and iscommend.
          for (int i = 0; i < sm.friendData.Count; i++)
          {
              FriendItem item = new FriendItem(sm.friendData[i]);
              friendItems.Add(item);
          }

          MessageCenter.GetInstance().PostEvent("UpdateFriend");
    }

    public void UpdateFriendApplyData(FriendMessage.SmAddFriendApplyNotify sm)
    {
        for (int i = 0; i < sm.friendData.Count; i++)
        {
            FriendItem item = new FriendItem(sm.friendData[i]);
            // Appended without checking for an existing application from the same role.
            friendApplyItems.Add(item);
        }

        MessageCenter.GetInstance().PostEvent("UpdateFriend");
    }

    public void DeleteFriendApplyData(FriendMessage.SmRemoveFriendApplyNotify sm)
    {
        for (int i = 0; i < sm.friendData.Count; i++)
        {
            FriendItem item = new FriendItem(sm.friendData[i]);
            for (int j = 0; j < friendApplyItems.Count; j++)
            {
                // At most the first application with that roleId is removed for each notice entry.
                if (friendApplyItems[j].roleId == item.roleId)
                {
                    friendApplyItems.RemoveAt(j);
                    break;
                }
            }
        }

        MessageCenter.GetInstance().PostEvent("UpdateFriend");
    }

  public void UpdateFlowerCount(FriendMessage.SmFlowerNotief sm)
  {
      // Sets flower, unlike the int overload below, which sets giveNumber.
      flower = sm.flower;
  }

    /// <summary>
    /// 获取好友数据
    /// </summary>
    /// <returns></returns>
    public List<FriendItem> GetFriendItems()
    {
        // Sorts the stored list in place, so the order persists and the caller receives the same
        // list instance.
        friendItems.Sort(new SortForFriend());
        return friendItems;
    }

    /// <summary>
    /// 申请好友
    /// </summary>
    /// <returns></returns>
    public void GetFriendApplyItems()
    {
       
    }

    /// <summary>
    /// 删除好友
    /// </summary>
    /// <param name="roleId"></param>
    public void DeleteFriend(string roleId)
    {
        for (int i = 0; i < friendItems.Count; i++)
        {
            if (friendItems[i].roleId == roleId)
            {
                // Removes the entry locally only; no message is sent from here.
                friendItems.Remove(friendItems[i]);
                break;
            }
        }
        MessageCenter.GetInstance().PostEvent("UpdateFriend");
    }

    /// <summary>
    /// 更新好友列表
    /// </summary>
    /// <param name="item"></param>
    public void UpdateFriendItems(FriendItem item)
    {
        for (int i = 0; i < friendItems.Count; i++)
        {
            if (friendItems[i].roleId == item.roleId)
            {
                // The caller's object takes the slot as is; nothing is added when no id matches.
                friendItems[i] = item;
                break;
            }
        }
          
       MessageCenter.GetInstance().PostEvent("UpdateFriend");
    }

    public void UpdateFriendApplyItems(List<string> ids)
    {
        // An empty list returns at once without posting UpdateFriend.
        if (ids.Count > 0)
        {
            // A lone "-1" entry clears every application instead of being matched as an id.
            if (ids.Count == 1 && ids[0] == "-1")
            {
                friendApplyItems.Clear();
            }
            else
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    for (int j = 0; j < friendApplyItems.Count; j++)
                    {
                        if (friendApplyItems[j].roleId == ids[i])
                        {
                            friendApplyItems.Remove(friendApplyItems[j]);
                            break;
                        }
                    }
                }
            }

            MessageCenter.GetInstance().PostEvent("UpdateFriend");
        }
    }

    public void UpdateFlowerCount(int count)
    {
        giveNumber = count; 
    }


    public string FriendCount()
    {
        // With no friends the label reads zero over the cap, for example "好友数量：0/50" when the
        // config row holds 50.
        if (friendItems.Count <= 0)
        {
            return "好友数量：0/" + MaxFriend();
        }
        return  "好友数量：" +  friendItems.Count + "/" +  MaxFriend();
    }

    public string FriendApplyCount()
    {
        // The applications label also uses the friend cap from MaxFriend as its denominator.
        if (friendApplyItems.Count <= 0)
        {
            return "申请数量：0/" + MaxFriend();
        }
        return "申请数量：" + friendApplyItems.Count + "/" + MaxFriend();
    }

 

    public string MaxFriend()
    {
        // Returns row "1", column "参数" of friendSysSetingTemplate as a raw string; rows "2" and
        // "3" feed SendLimit and PerFlowerIntimacy.
        return  ConfigDataHelper.GetInstance().GetValue("friendSysSetingTemplate", "1", "参数");
    }


    public string SendLimit()
    {
        return  ConfigDataHelper.GetInstance().GetValue("friendSysSetingTemplate", "2", "参数");
    }

    public string PerFlowerIntimacy()
    {
        return ConfigDataHelper.GetInstance().GetValue("friendSysSetingTemplate", "3", "参数");
    }



    public bool IsFriend(int id)
    {
        for (int i = 0; i < friendItems.Count; i++)
        {
            // The int is turned into its decimal string before comparing, so 42 matches only the
            // roleId "42".
            if (id.ToString() == friendItems[i].roleId)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsFriend(string name)
    {
        for (int i = 0; i < friendItems.Count; i++)
        {
            // Matches by exact roleName and returns on the first hit; an empty list gives false.
            if (name == friendItems[i].roleName)
            {
                return true;
            }
        }
        return false;
    }


}

/// <summary>
/// Orders by roseGive descending, then roleLv ascending, then roleBattleNum ascending; a full tie
/// returns 0.
/// </summary>
class SortForFriend : IComparer<FriendItem>
{
    public int Compare(FriendItem x, FriendItem y)
    {
        // For x.roseGive 5 and y.roseGive 3 this returns -1, so x sorts first.
        if (x.roseGive > y.roseGive)
        {
            return -1;
        }
        else if (x.roseGive == y.roseGive)
        {
            // With equal roses, x at level 20 and y at level 10 gives 1, so the lower-level friend
            // comes first.
            if (x.roleLv > y.roleLv)
            {
                return 1;
            }
            else if (x.roleLv == y.roleLv)
            {
                if (x.roleBattleNum > y.roleBattleNum)
                {
                    return 1;
                }
                else if (x.roleBattleNum == y.roleBattleNum)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }
        else
        {
            return 1;
        }
    }

}
