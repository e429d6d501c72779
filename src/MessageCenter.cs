/*
 * A lazily created singleton that routes two kinds of traffic to subscribers. Socket messages are
 * queued in MsgList and keyed by message id and type; named events are queued by PostEvent.
 * Subscribers are combined into one multicast delegate per key, and a key is dropped when its last
 * delegate is removed. UpdateMessage drains both queues and invokes handlers on the caller's
 * thread, so delivery happens only when something calls it. Both queues use MsgList as their lock.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class SocketMessage
{
    public int type;//区分消息传入进来和消息传出去的
    public int msgId;//消息ID
    public byte[] data;//消息数据

    public SocketMessage(int type, int id, byte[] buf)
    {
        this.type = type;
        this.msgId = id;
        this.data = buf;
    }
}

//消息数据类
public class UserData
{
    public DeelMessage messageDelegate;
    public int msgId;
}


public class EventListenerData {
    public EventCallbeck callback;
}

public class EventData{
    public string Name;//事件名
    public System.Object Data;//事件参数
}

public class MessageCenter
{
    public List<SocketMessage> MsgList;//消息队列
    private List<EventData> PostEvetnList = new List<EventData>(); 

    private Hashtable ObserverList;
    private Hashtable EventList = new Hashtable();
    private static MessageCenter instance = null;


    private MessageCenter()
    {
        MsgList = new List<SocketMessage>();
        ObserverList = new Hashtable();
        PostEvetnList = new List<EventData>();
        EventList = new Hashtable();
    }

    public static MessageCenter GetInstance()
    {
        if (instance == null)
        {
            instance = new MessageCenter();
        }
        return instance;
    }

    //添加消息监听
    public void addObsever(int msgId, int msgType,DeelMessage messageDelegate)
    {
        // For example, msgId 3541 with type 1 gives "3541_1"; UpdateMessage builds the same form
        // from each SocketMessage.
        string key = msgId + "_" + msgType;

        if (ObserverList.ContainsKey(key))
        {
           UserData userData=(UserData)ObserverList[key];
            userData.messageDelegate += messageDelegate;
        }
        else
        {
            UserData userData = new UserData();
            userData.msgId = msgId;
            userData.messageDelegate = messageDelegate;
            ObserverList.Add(key,userData);
        }
        

    }

    //移除消息监听
    public void removeObserver(int msgId, int msgType, DeelMessage messageDelegate)
    {
        string key = msgId + "_" + msgType;

        if (ObserverList.ContainsKey(key))
        {
            UserData userData=(UserData)ObserverList[key];
            userData.messageDelegate -= messageDelegate;

            // Removing the last delegate leaves null, so the entry is dropped and UpdateMessage's
            // ContainsKey check skips the key. Removing a delegate that was never added leaves the
            // chain unchanged.
            if (userData.messageDelegate == null)
            {
                ObserverList.Remove(key);
            }
        }
    }
    //添加事件监听
    public void AddEventListener(string eventName, EventCallbeck callback) {
        if (EventList.ContainsKey(eventName))
        {
            EventListenerData data=(EventListenerData)EventList[eventName];
            data.callback +=callback;
        }
        else {
            EventListenerData data = new EventListenerData();
            data.callback = callback;
            EventList.Add(eventName, data);
        }
       

    }
    //移除事件监听
    public void RemoveEventListener(string eventName, EventCallbeck callback)
    {
        if (EventList.ContainsKey(eventName))
        {
            EventListenerData data = (EventListenerData)EventList[eventName];
            data.callback -= callback;

            if (data.callback == null)
            {
                EventList.Remove(eventName);
            }
        }
    }

    //发布一个事件
    public void PostEvent(string eventName,System.Object data=null) {
        
       EventData Edata = new EventData();
       Edata.Data = data;
       Edata.Name = eventName;

       // Locks the same object UpdateMessage holds while dispatching, so a post from another
       // thread cannot interleave with the event loop.
       lock (MsgList) PostEvetnList.Add(Edata);
    }

    public void UpdateMessage()
    {
        lock (MsgList)//加同步锁，为了解决消息队列执行过程中消息数据不一致问题
        {
            try
            {
                //执行消息
                foreach (SocketMessage msg in MsgList)
                {
                    string key = msg.msgId + "_" + msg.type;

                    if (ObserverList.ContainsKey(key))
                    {

                        UserData userData = (UserData)ObserverList[key];
                        userData.messageDelegate(msg);
                    }
                }
            }
            finally
            {
                // Cleared in finally, so if a handler throws, the rest of this batch is dropped
                // rather than retried. The exception also skips the event pass, which leaves
                // events queued for the next call.
                MsgList.Clear();
            }
        }

        //执行事件
        lock (MsgList)
        try {
            // Count is re-read on every pass and the lock is reentrant, so an event posted by a
            // callback on this thread is delivered in this same loop before the list is cleared.
            for (int i = 0; i < PostEvetnList.Count; i++)
            {
                EventData postData = PostEvetnList[i];
                if (EventList.ContainsKey(postData.Name))
                {
                    EventListenerData data = (EventListenerData)EventList[postData.Name];
                    data.callback(postData.Data);
                }
            }
        }
        finally
        {
            PostEvetnList.Clear();
        }
    }
}
