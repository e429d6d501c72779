/*
 * Wraps a FriendData message so list and UI code read its fields through properties, and setters
 * write through to the wrapped object, so anything else holding it sees the change. Two
 * client-only fields, iscommend and outTimer, live outside the message.
 */
using com.talneria.game.logic.messages;
using FriendMessage = com.talneria.game.logic.messages.FriendMessage;
using PlayerRoleMessage = com.talneria.game.logic.messages.PlayerRoleMessage;

public class FriendItem
{
    public FriendMessage.FriendData friendData;
    /// <summary>
    /// Chooses between the "已申请" and "申请" labels in FriendItemGrid; false unless set.
    /// </summary>
    public bool iscommend;
    /// <summary>
    /// Time.realtimeSinceStartup at the moment an offline notice arrived; left at 0 otherwise, so
    /// the grid then counts from startup.
    /// </summary>
    public float outTimer;

    public FriendItem(FriendMessage.FriendData data)
    {
        friendData = data;
    }

    /// <summary>
    /// Builds a FriendData from a profile lookup, copying id, name, level, gender, occupation and
    /// battle number; every other field keeps what a new FriendData holds.
    /// </summary>
    public FriendItem(PlayerRoleMessage.SmSeeIndividualInfo info)
    {
        friendData = new FriendMessage.FriendData();
        friendData.roleId = info.id;
        friendData.roleName = info.name;
        friendData.roleLv = info.lv;
        friendData.gender = info.gender;
        friendData.occupation = info.occupation;
        friendData.roleBattleNum = info.battleNum;
    }

    public string roleId
    {
        get
        {
            return friendData.roleId;
        }
    }

    public string roleName
    {
        get
        {
            return friendData.roleName;
        }
    }

    public int roleLv
    {
        get
        {
            return friendData.roleLv;
        }
    }

    public long roleBattleNum
    {
        get
        {
            return friendData.roleBattleNum;
        }
    }

    public int gender
    {
        get
        {
            return friendData.gender;
        }
    }


    public int occupation
    {
        get
        {
            return friendData.occupation;
        }
    }


    public int roseGive
    {
        get
        {
            return friendData.roseGive;
        }
        set
        {
            friendData.roseGive = value;
        }
    }

   public bool isGiveOk
    {
        get
        {
            return friendData.isGiveOk;
        }
        set
        {
            friendData.isGiveOk = value;
        }
    }

    public bool isOnline
    {
        get
        {
            return friendData.isOnline;
        }
        set
        {
            friendData.isOnline = value;
        }
    }

    public long offlineTime
    {
        get
        {
            return friendData.offlineTime;
        }
        set
        {
            friendData.offlineTime = value;
        }
    }

    public int good
    {
        get
        {
            return friendData.good;
        }
        set
        {
            friendData.good = value;
        }
    }

}
