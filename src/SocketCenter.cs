/*
 * Unity component that drives the socket layer from the main thread. Start registers
 * ReceiveMessage for message ids 4, 400 and 401 with type 1, and listens for the lock-screen
 * events that SocketManager posts. Update sends a bodiless message 1 of type 1 every 30 seconds
 * while connected and calls MessageCenter.UpdateMessage each frame. It also counts down the lock
 * screen's 60-second timeout. OnApplicationQuit removes the registrations and closes the socket.
 */
using UnityEngine;
using System;
using System.Text;
using com.talneria.game.logic.messages;
using ProtoBuf;


	public class SocketCenter : MonoBehaviour
	{
        private GameObject lockScreenLayer;
        private float lockSceenLayerTime;
        private float heartTime;

		void Awake()
		{
		}
		// Use this for initialization
        void Start()
        {
            MessageCenter.GetInstance().addObsever(4, 1, new DeelMessage(ReceiveMessage));
            MessageCenter.GetInstance().addObsever(401, 1, new DeelMessage(ReceiveMessage));
            MessageCenter.GetInstance().addObsever(400, 1, new DeelMessage(ReceiveMessage));

            MessageCenter.GetInstance().AddEventListener("ShowLockEvent",new EventCallbeck(ShowLockScreen));
            MessageCenter.GetInstance().AddEventListener("HideLockEvent",new EventCallbeck(HideLockScreen));
        }

        public void ShowLockScreen(object data)
        {
            GameManager.ShowLockScreen();
            // Arms the timeout that Update counts down; if no hide event arrives within 60 seconds
            // of frame time, Update hides the lock screen itself.
            lockSceenLayerTime = 60.0f;
        }

        public void HideLockScreen(object data)
        {
            lockSceenLayerTime = 0;
            GameManager.HideLockScreen();
        }
        private void ReceiveMessage(SocketMessage msg)
        {
            if (msg.msgId == 4)
            {
                Debug.Log("ReceiveMessage 4");
                //断线
                if (msg.type == 1)
                {
                    // Body layout: a 2-byte length read in the machine's byte order, then that
                    // many UTF-8 bytes; a body too short or a length past its end is ignored.
                    if (msg.data == null || msg.data.Length < 2)
                        return;
                    byte[] temp = new byte[2];
                    Array.Copy(msg.data,0,temp,0,2);
                    Int16 size = BitConverter.ToInt16(temp,0);
                    if (size < 0 || size > msg.data.Length - 2)
                        return;
                    byte[] byteTip = new byte[size];
                    Array.Copy(msg.data, 2,byteTip,0, size);
                    string recStr = Encoding.UTF8.GetString(byteTip);
                    Debug.Log("断线：" + recStr);
                }
               
            }
            else if(msg.msgId== 400)
            {
                Debug.Log("receive msgid 400");
            }
        }

		// Update is called once per frame
		void Update ()
        {
            // heartTime starts at 0, so the first send happens on the first connected frame once
            // realtimeSinceStartup reaches 30 seconds, then at least 30 seconds apart.
            if(SocketManager.GetInstance().IsConnceted && Time.realtimeSinceStartup- heartTime >= 30.0f)
            {
                heartTime = Time.realtimeSinceStartup;
                SocketManager.GetInstance().SendMessage(1,1);
            }

            MessageCenter.GetInstance().UpdateMessage();

            if(lockSceenLayerTime>0)
            {
                lockSceenLayerTime -= Time.deltaTime;
                if (lockSceenLayerTime <= 0)
                    HideLockScreen(null);
            }

           
        }

        private void OnApplicationQuit()
        {
            Debug.Log("app quit");
            MessageCenter.GetInstance().removeObserver(4, 1, new DeelMessage(ReceiveMessage));
            MessageCenter.GetInstance().removeObserver(401, 1, new DeelMessage(ReceiveMessage));
            MessageCenter.GetInstance().removeObserver(400, 1, new DeelMessage(ReceiveMessage));
            MessageCenter.GetInstance().RemoveEventListener("ShowLockEvent", new EventCallbeck(ShowLockScreen));
            MessageCenter.GetInstance().RemoveEventListener("HideLockEvent",new EventCallbeck(HideLockScreen));
            SocketManager.GetInstance().Closed();
        }
	}
