/*
 * Singleton TCP client that frames outgoing messages and parses incoming ones. Connect opens an
 * asynchronous connection to the address set through CurrIP and CurrPORT. ConnectCallback then
 * starts a background thread that reads the socket, rebuilds packets through DataBuffer, converts
 * each with BuffToMsg and adds it to MessageCenter's MsgList under a lock. Every SendMessage
 * overload encodes its value into a body and ends in the private SendMessage, which adds the
 * 7-byte head and sends asynchronously. waitServerMsgId ties sends to replies: naming an expected
 * reply id raises the lock screen, and the receive thread lowers it when that id or
 * CommonNotifyMsg arrives.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using UnityEngine;
using ProtoBuf;

 public  class SocketManager 
{
    private const string SERVER_IP_CONST = "127.0.0.1";
    private const int SERVER_PORT_CONST = 9527;


    private string _currIP;
    private int _currPORT;

    /// <summary>
    /// Write-only; must be set, together with CurrPORT, before Connect, which parses it as an IP
    /// address.
    /// </summary>
    public string CurrIP 
    {
        set 
        {
            this._currIP = value;
        }
    }

    public int CurrPORT
    {
        set
        {
            this._currPORT = value;
        }
    }

    public delegate void ConnectSuccess();
    public DataBuffer databuffer;

    /// <summary>
    /// Message id whose arrival lowers the lock screen; -1 means none is pending and makes both
    /// ShowLockScreen and HideLockScreen do nothing.
    /// </summary>
    private int waitServerMsgId;

    private SocketCenter socketCenter;

    private Socket clientSocket;
    public  bool IsConnceted;
    public  bool IsReconnected ;

    /// <summary>
    /// Closed sets this to null, which is what ends ReceiveSorket's loop.
    /// </summary>
    private Thread receiveThread;//receive data thread
    private static SocketManager instance;

    private SocketManager()
    {
        this.databuffer = new DataBuffer();
        this.socketCenter =GameObject.FindObjectOfType<SocketCenter>();
        MessageCenter.GetInstance().AddEventListener("Socket_DisConnect", this.DisConnectEvent);
    }

    /// <summary>
    /// Creates the instance on the first call and returns the same one afterwards; the constructor
    /// is private, so this is the only way in.
    /// </summary>
    public static SocketManager GetInstance()
    {
        if (instance == null)
        {
            instance = new SocketManager();
        }
        return instance;
    }

    public void DisConnect()
    {
        Debug.Log("DisConnect");
        this.Closed();       
    }

    private void DisConnectEvent(object data)
    {
    }

    /// <summary>
    /// Listens for the connect result before calling Connect, so that ConnectCallback's success or
    /// failure event reaches ReconnectSuccess or ReconnectFail.
    /// </summary>
    private void disConnectCallBack()
    {
        MessageCenter.GetInstance().AddEventListener("Socket_ConnectSuccess",this.ReconnectSuccess);
        MessageCenter.GetInstance().AddEventListener("Socket_ConnectFail",this.ReconnectFail);
        this.Connect();
    }

    /// <summary>
    /// Removes both listeners so each fires once, then waits for one GameMsg of type 1, whose
    /// leading bool ReceiveMessage reads.
    /// </summary>
    private void ReconnectSuccess(object obj)
    {
        MessageCenter.GetInstance().RemoveEventListener("Socket_ConnectSuccess",this.ReconnectSuccess);
        MessageCenter.GetInstance().RemoveEventListener("Socket_ConnectFail", this.ReconnectFail);

        MessageCenter.GetInstance().addObsever(Constants.GameMsg,1, this.ReceiveMessage);

       
    }

    private void ReconnectFail(object obj)
    {
        MessageCenter.GetInstance().RemoveEventListener("Socket_ConnectSuccess", this.ReconnectSuccess);
        MessageCenter.GetInstance().RemoveEventListener("Socket_ConnectFail", this.ReconnectFail);
        this.DisConnectEvent(null);
    }

    private void ReceiveMessage(SocketMessage msg)
    {
        // Unregisters itself first, so only the first such message after a reconnect is handled
        // here.
        MessageCenter.GetInstance().removeObserver(Constants.GameMsg, 1, this.ReceiveMessage);

        ByteBuffer bb = ByteBuffer.Allocate(msg.data);
        bool returnResult = bb.ReadBool();
        if (!returnResult)
        {
            this.DisConnectEvent(null);
            return;
        }

        Debug.Log("登陆成功");
    }

    /// <summary>
    /// Synchronous variant that connects to the fixed address constants instead of CurrIP and
    /// CurrPORT and starts no receive thread.
    /// </summary>
    public  void Connect2()
    {
        IPAddress iPAddress = IPAddress.Parse(SERVER_IP_CONST);
        this.clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        try
        {        
            this.clientSocket.Connect(new IPEndPoint(iPAddress, SERVER_PORT_CONST));
            IsConnceted = true;
            Debug.Log("server connection succes");
        }
        catch (Exception e)
        {
            this.DisConnect();
            this.clientSocket = null;
            Debug.Log("server connection failed:" + e.StackTrace);
        }
    }


    public  void Connect()
    {
        Debug.Log("connect server");
		try 
		{

			this.clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			IPAddress iPAddress = IPAddress.Parse(this._currIP);
			IPEndPoint ipEndPoint = new IPEndPoint(iPAddress, this._currPORT);
            // Reset from -1 to 0 so ShowLockScreen below is not skipped; ConnectCallback's
            // HideLockScreen then sets it back to -1.
            this.waitServerMsgId = 0;
            ShowLockScreen();
			// Returns at once; ConnectCallback runs when the attempt finishes, with the socket
			// passed as its state.
			IAsyncResult ar = this.clientSocket.BeginConnect(ipEndPoint,new AsyncCallback(ConnectCallback), clientSocket);
		} 
		catch(Exception e)
		{
			Debug.Log("建立连接失败"+e.StackTrace);
            HideLockScreen();
            MessageCenter.GetInstance().PostEvent("Socket_ConnectFail", null);
        }

    }

    private  void ConnectCallback(IAsyncResult iar)
    {
        // Lowered before checking the outcome, so the connect lock screen ends whether the
        // connection worked or not.
        HideLockScreen();
        try
        {
            Socket client = (Socket)iar.AsyncState;
            Debug.Log("connect回调等待EndConnect");
            client.EndConnect(iar);
            Debug.Log("connect server success");

            IsConnceted = true;

            // A background thread does not keep the process alive; it starts only after EndConnect
            // succeeds.
            receiveThread = new Thread(this.ReceiveSorket);
            receiveThread.IsBackground = true;
            receiveThread.Start();

            MessageCenter.GetInstance().PostEvent("Socket_ConnectSuccess", null);
        }
        catch (Exception ex)
        {
            this.Closed();
            IsConnceted = false;
            MessageCenter.GetInstance().PostEvent("Socket_ConnectFail", null);
            Debug.Log("connect exception:" + ex.StackTrace);
        }
       
    }


    private void ShowLockScreen()
    {
        if (this.waitServerMsgId == -1)
            return;
        MessageCenter.GetInstance().PostEvent("ShowLockEvent",null);
    
    }
       
    private void HideLockScreen()
    {
        if (this.waitServerMsgId == -1)
            return;

        // Set to -1 before posting, so a later call from the receive thread or a callback posts no
        // second hide.
        this.waitServerMsgId = -1;
        MessageCenter.GetInstance().PostEvent("HideLockEvent", null); 
    }

    private void ReceiveSorket()
    {
        // Exits when Closed nulls receiveThread; the other exits (a lost connection, a zero-byte
        // Receive meaning the peer closed, or any exception) call DisConnect first.
        while (receiveThread != null)
        {
            if (!this.clientSocket.Connected || !IsConnceted)
            {
                Debug.Log("Failed to clientSocket server.");
                DisConnect();
                break;
            }

            try
            {
                byte[] result = new byte[1024];
                int receiveLength = this.clientSocket.Receive(result);
                if (receiveLength > 0)
                {
                    this.databuffer.addBuffer(result, receiveLength);
                    byte[] temp;
                    // One read can hold several packets or part of one, so getData is drained
                    // until null, and any remainder waits in databuffer for the next read.
                    do
                    {
                        temp = this.databuffer.getData();
                        if (temp != null && temp.Length > 0)
                        {
                            // MsgList is shared with the main thread, so adding goes under its
                            // lock; a reply matching waitServerMsgId, or a CommonNotifyMsg, lowers
                            // the lock screen here on the receive thread.
                            lock (MessageCenter.GetInstance().MsgList)
                            {
                                SocketMessage msg = this.BuffToMsg(temp);

                                MessageCenter.GetInstance().MsgList.Add(msg);

                                if (msg.msgId == this.waitServerMsgId || msg.msgId== Constants.CommonNotifyMsg)
                                    this.HideLockScreen();
                                
                            }
                        }
                    } while (temp != null && temp.Length > 0);
                }
                else
                {
                    DisConnect();
                    break;
                }
            }
            catch (Exception ex)
            {
                Debug.Log("recieve:" + ex.StackTrace);
                DisConnect();
                break;
            }
        }
    }

    public T DeserializeProtoBuf<T>(byte[] buff)
    {
        T obj;

        // A null buffer logs an error and yields default(T), which is null for reference types.
        if (buff != null)
        {
            using (MemoryStream tempStream = new MemoryStream(buff))
            {
                obj = ProtoBuf.Serializer.Deserialize <T>(tempStream);
            }
        }
        else
        {
			Debug.LogError("data is null");
            return default(T);
        }
        return obj;
    }

   /// <summary>
   /// Splits one packet from DataBuffer into head and body: a short head or a body shorter than Len
   /// returns null, and Len 0 gives a message with a null body.
   /// </summary>
   public SocketMessage BuffToMsg(byte[] result)
    {
        MemoryStream tempStream = new MemoryStream(result);

        byte[] head = new byte[Constants.HeadSize];
        //读取包头数据
        if (tempStream.Read(head, 0, Constants.HeadSize) != Constants.HeadSize)
        {
			Debug.Log("head size error");
            return null;
        }

        HeadInfo h = new HeadInfo(head);

        SocketMessage m;

        if (h.Len > 0)
        {
            byte[] body = new byte[h.Len];
            int length = tempStream.Read(body, 0, body.Length);
            if (length == h.Len)
            {
                m = new SocketMessage(h.Type, h.Tag, body);
                return m;
            }
        }
        else
        {
            //直接应急没有数据的消息
            m = new SocketMessage(h.Type, h.Tag, null);
            return m;
        }
        return null;
    }

    /// <summary>
    /// Builds the wire frame: 1 type byte, then a 2-byte tag and a 4-byte body length in
    /// big-endian, then the body. On a little-endian machine, msgId 1, type 1 and no body give 01
    /// 00 01 00 00 00 00.
    /// </summary>
    private byte[] DataToSocketBuf(short msgId, byte[] buffer, int msgType)
    {
        byte[] type = new byte[Constants.TypeSize];
        type = BitConverter.GetBytes(msgType);

        byte[] tag = new byte[Constants.TagSize];
        tag = BitConverter.GetBytes((Int16)msgId);

        byte[] len = new byte[Constants.LenSize];

        int bodyLength = 0;
        if (buffer != null)
        {
            bodyLength = buffer.Length;
        }

        len = BitConverter.GetBytes(bodyLength);

        //字节的排列方式,大端，小端
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(tag);
            Array.Reverse(len);
        }

        byte[] arr = new byte[Constants.HeadSize + bodyLength];
        // Only the first byte of the int's bytes is copied; on a little-endian machine that is the
        // low byte of msgType.
        Array.Copy(type, 0, arr, 0, Constants.TypeSize);
        Array.Copy(tag, 0, arr, Constants.TypeSize, Constants.TagSize);
        Array.Copy(len, 0, arr, Constants.TypeSize + Constants.TagSize, Constants.LenSize);


        //追加包体
        if (buffer != null)
        {
            Array.Copy(buffer, 0, arr, Constants.HeadSize, buffer.Length);
        }
        return arr;
    }

    public  void DebugSocket(short msgId, byte[] buff)
    {

    }
   
   
    /// <summary>
    /// Only the cast of the state object is inside the try; a failure there is logged and lowers
    /// any pending lock screen.
    /// </summary>
    private  void SendCallback(IAsyncResult asyncSend)
    {
        try
        {
            Socket client = (Socket)asyncSend.AsyncState;
               
        }
       catch(Exception ex)
        {

            Debug.Log("send msg exception:" + ex.StackTrace);
            this.HideLockScreen();
        }
    }

    /// <summary>
    /// An unconnected socket triggers DisConnect and the message is dropped. With recieveMsgId
    /// other than -1, the expected id is stored and the lock screen shown before sending; a
    /// BeginSend that throws lowers it and disconnects.
    /// </summary>
    private void SendMessage(short msgId, byte[] buff, int msgType, int recieveMsgId)
    {
        if (this.clientSocket == null || !this.clientSocket.Connected)
        {
            Debug.Log("clienSocket not connetct");
            DisConnect();
            return;
        }

        byte[] arr = this.DataToSocketBuf(msgId, buff, msgType);

		if(arr!=null && arr.Length>0)
		{
			try
			{
                if (recieveMsgId != -1)
                {
                waitServerMsgId = recieveMsgId;
                ShowLockScreen();
                }
                IAsyncResult ar = this.clientSocket.BeginSend(arr, 0, arr.Length, 0,new AsyncCallback(SendCallback), this.clientSocket);

			}
			catch
			{
				Debug.Log("send message error");
                HideLockScreen();
				this.DisConnect();
			}
		}
		else
		{
			Debug.Log("socketBuffer error");
		}
    }

    /// <summary>
    /// 发送不带包体的消息
    /// </summary>
    /// <param name="msgId"></param>
    /// <param name="msgType"></param>
    public void SendMessage(short msgId, int msgType, short recieveMsgId=-1)
    {
        this.SendMessage(msgId, null, msgType,recieveMsgId);
    }

    public  void SendMessage(short msgId, int msgType, IExtensible data, short recieveMsgId = -1)
    {
		// Serializes the protobuf message into the stream, rewinds it and copies its whole length
		// out as the body.
		using (MemoryStream tempStream = new MemoryStream())
		{
			byte[] buff = null;
			ProtoBuf.Serializer.Serialize(tempStream, data);
			tempStream.Position = 0;

			int length = (int)tempStream.Length;
			buff = new byte[length];
			tempStream.Read(buff, 0, length);
            this.SendMessage(msgId, buff, msgType, recieveMsgId);
		}
    }

    /// <summary>
    /// The numeric overloads send the value's bytes in big-endian order; for example, Int16 258
    /// becomes 01 02.
    /// </summary>
    public  void SendMessage(short msgId, int msgType, Int16 sData, short recieveMsgId = -1)
    {
        byte[] buff = BitConverter.GetBytes(sData);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(buff);
        }

        this.SendMessage(msgId, buff, msgType, recieveMsgId);
    }

    public  void SendMessage(short msgId, int msgType, Int32 iData, short recieveMsgId = -1)
    {
        byte[] buff = BitConverter.GetBytes(iData);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(buff);
        }

        this.SendMessage(msgId, buff, msgType, recieveMsgId);
    }

    public  void SendMessage(short msgId, int msgType, Int64 lData, short recieveMsgId = -1)
    {
        byte[] buff = BitConverter.GetBytes(lData);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(buff);
        }

        this.SendMessage(msgId, buff, msgType, recieveMsgId);
    }

    public  void SendMessage(short msgId, int msgType, double dData, short recieveMsgId = -1)
    {
        Debug.Log("send double msg");

        byte[] buff = BitConverter.GetBytes(dData);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(buff);
        }
        this.SendMessage(msgId, buff, msgType, recieveMsgId);
    }

    public  void SendMessage(short msgId, int msgType, bool bData, short recieveMsgId = -1)
    {
        Debug.Log("send boo msg");

        // BitConverter gives one byte for a bool, 1 for true and 0 for false, sent as is.
        byte[] buff = BitConverter.GetBytes(bData);
        this.SendMessage(msgId, buff, msgType, recieveMsgId);
    }

    public  void SendMessage(short msgId, int msgType, string strData, short recieveMsgId = -1)
    {
        // Body is a 2-byte big-endian length, then the UTF-8 bytes, so "hi" becomes 00 02 68 69;
        // the length is cast to Int16, so it holds at most 32767 bytes.
        byte[] strBuff =Encoding.UTF8.GetBytes(strData);

        byte[] buff = new byte[sizeof(Int16)+strBuff.Length];
        byte[] lBuff = BitConverter.GetBytes((Int16)strBuff.Length);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(lBuff);
        }

        Array.Copy(lBuff, 0, buff, 0,lBuff.Length );
        Array.Copy(strBuff, 0 ,buff,lBuff.Length, strBuff.Length);
        this.SendMessage(msgId, buff,msgType, recieveMsgId);
    }

    public  void SendMessage(short msgId, int msgType, byte buff, short recieveMsgId = -1)
    {
        byte[] data = new byte[1];
        data[0] = buff;
        this.SendMessage(msgId, data, msgType, recieveMsgId);
    }

    /// <summary>
    /// 网络发包字节数组
    /// </summary>
    /// <param name="msgId"></param>
    /// <param name="msgType"></param>
    /// <param name="buff"></param>
    public void SendMessage(short msgId, int msgType, byte[] buff , short recieveMsgId = -1)
    {
        this.SendMessage(msgId, buff, msgType, recieveMsgId);
    }

    /// <summary>
    /// Nulling receiveThread ends the receive loop at its next check; the socket is closed and
    /// released only while it reports Connected, otherwise the reference is kept.
    /// </summary>
    public  void Closed()
    {
        Debug.Log("clientSocket.Close()");
        IsConnceted = false;

        if (receiveThread != null)
        {
            receiveThread = null;
        }
        if (this.clientSocket != null && this.clientSocket.Connected)
        {
            this.clientSocket.Close();
            this.clientSocket = null;
        }
    }
}
