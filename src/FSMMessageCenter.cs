/*
 * Queues Hashtable messages and delivers them once per frame to callbacks registered by integer
 * receiver id. Dispatch stamps each message with receiver, sender and an absolute due time under
 * "delay". Update drains the queue, calls the receiver's callback for each message whose time has
 * passed, and puts the rest back for a later frame. A message whose id has no callback is dropped
 * once it is due.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FSMMessageCenter : MonoBehaviour {

    public static FSMMessageCenter instance;

    private Dictionary<int, HandleCallback> handleDic = new Dictionary<int, HandleCallback>();

    /// <summary>
    /// The Synchronized wrapper makes each single Enqueue or Dequeue thread-safe.
    /// </summary>
    private Queue messageQueue = Queue.Synchronized(new Queue());

    /// <summary>
    /// Holds messages not yet due during one drain, so the while loop can empty messageQueue
    /// without looping on them.
    /// </summary>
    private Queue tempQueue = new Queue();
    void Awake()
    {
        instance = this;
    }
    void Update()
    {
        handleMessage();
    }

    void handleMessage()
    {
        if (messageQueue.Count > 0)
        {
            try
            {
                // Captured once, so all messages in a pass are compared against the same time.
                float now = UnityEngine.Time.time;
                while (messageQueue.Count > 0)
                {
                    Hashtable param = (Hashtable)messageQueue.Dequeue();
                    float sendTime = float.Parse(param["delay"].ToString());
                    // A zero delay is stored as 0, so such a message is due on any frame where
                    // Time.time is above 0.
                    if (now > sendTime)
                    {
                        int receiveId = int.Parse(param["receiveId"].ToString());
                        if (handleDic.ContainsKey(receiveId))
                        {
                            // A callback that dispatches new messages enqueues them on
                            // messageQueue, so this loop can deliver them in the same pass.
                            handleDic[receiveId](param);
                        }
                    }
                    else
                    {
                        tempQueue.Enqueue(param);
                    }
                }
            }
            finally
            {
                foreach (object e in tempQueue)
                {
                    messageQueue.Enqueue(e);
                }
                tempQueue.Clear();
            }
        }
    }
    /// <summary>
    /// 分发消息
    /// </summary>
    /// <param name="senderId">发送者ID</param>
    /// <param name="receiveId">接收者ID</param>
    /// <param name="msgId">消息ID</param>
    /// <param name="param">参数</param>
    /// <param name="delay">延迟发送时间</param>
    public void DispatchMessage1(int senderId, int receiveId, string msgId, Hashtable param,float delay=0)
    {
        Hashtable msg = new Hashtable();
        msg["receiveId"] = receiveId;
        msg["senderId"] = senderId;
        if(delay == 0)
        {
            msg["delay"] = 0;
        }
        else
        {
            // Stored as an absolute time: a delay of 1.5 at Time.time 10 makes the message due
            // once time passes 11.5.
            msg["delay"] = delay + UnityEngine.Time.time;
        }
        msg["msgId"] = msgId;
        if (param != null)
        {
            foreach (DictionaryEntry d in param)
            {
                msg.Add(d.Key, d.Value);
            }
        }
        messageQueue.Enqueue(msg);
    }

    /// <summary>
    /// Writes the routing keys into the caller's own table and queues it, so later changes to that
    /// Hashtable alter the queued message.
    /// </summary>
    public void DispatchMessage(int senderId, int receiveId, Hashtable param, float delay = 0)
    {
        param["receiveId"] = receiveId;
        param["senderId"] = senderId;
        if (delay == 0)
        {
            param["delay"] = 0;
        }
        else
        {
            param["delay"] = delay + UnityEngine.Time.time;
        }      
        
        messageQueue.Enqueue(param);
    }

    public void RegisterMessage(int id, HandleCallback callBack)
    {
        // Add throws on a duplicate id, so a receiver must be removed before it registers again.
        handleDic.Add(id, callBack);
    }

    public void RemoveMessage(int id)
    {
        handleDic.Remove(id);
    }

    public void ClearDic()
    {
        // Removes only ids 0 to 3. Other ids stay registered.
        for(int i=0;i<4;i++)
        {
            if (handleDic.ContainsKey(i))
            {
                handleDic.Remove(i);
            }
        }
    }
}
