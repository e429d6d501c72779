/*
 * Runs the full chat window with world, system and union tabs. InitComponent caches widgets and
 * builds the tab list. OnPanelEnable wires the buttons, the system list drag callbacks and two
 * MessageCenter update events, rebuilds both lists from GlobalDataManager.chatData and selects the
 * world tab. OnPanelDisable removes the same handlers and re-shows ChatHidePanel. OnPanelStart
 * fills the face picker and the shared facePool one frame later; ChatItem and ChatHidePanel parse
 * messages against that pool. Sending is throttled by canSend, which an Invoke restores after
 * sendInterval seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChatPanel : BasePanel
{
	/// <summary>
	/// Channel of the selected tab, sent as channelType. SetTags assigns 2 to world, 1 to system
	/// and 3 to union.
	/// </summary>
	int curChannel;
	/// <summary>
	/// Visible height of the list being laid out. Each update method overwrites it.
	/// </summary>
	float contentSize;

	List<BaseChatInfo> chatInfos;
	Transform openPanel;
	Transform bottom;
	UIInputSelf input;
	GameObject btn_send;
	GameObject btn_face;
	GameObject btn_hide;
	GameObject facePanel;
	Transform world;
	Transform union;
	Transform system;

    GameObject close;

    GameObject bg2;

    UIScrollView sv;

	/// <summary>
	/// Each update method sets its own row height here before laying out: 106 for world, 130 for
	/// system.
	/// </summary>
	float itemSizeY = 100;//聊天框上下行间距
	/// <summary>
	/// Vertical gap between rows.
	/// </summary>
	float interval = 6;
    /// <summary>
    /// Centre of the first row placed by the current layout.
    /// </summary>
    Vector3 starPos = Vector3.zero;//第一行位置

    /// <summary>
    /// Order matters: TouchTags treats index 1 as system and index 2 as union, and OnPanelEnable
    /// selects index 0.
    /// </summary>
    List<TagSelf> tags = new List<TagSelf>();

    /// <summary>
    /// Cleared on each accepted send and set back by CanSend after sendInterval seconds.
    /// </summary>
    bool canSend = true;
    float sendInterval = 2;

    protected override void InitComponent()
    {
        base.InitComponent();
        openPanel = transform.FindChild("OpenPanel");
        bottom = transform.FindChild("OpenPanel/bottom");
        input = (UIInputSelf)DLLManager.instance.AddComponent(openPanel.FindChild("bottom/Input").gameObject, typeof(UIInputSelf));
        input.InitLimit(80, Color.black);
        btn_send = openPanel.FindChild("bottom/btn_send").gameObject;
        btn_face = openPanel.FindChild("bottom/btn_face").gameObject;
        facePanel = openPanel.FindChild("bottom/btn_face/Panel").gameObject;
        world = openPanel.FindChild("World");
        union = openPanel.FindChild("Union");
        system = openPanel.FindChild("System");
        close = openPanel.FindChild("window1/Top/btn_close").gameObject;
        bg2 = openPanel.FindChild("bg2").gameObject;
        // Scroll view of the system list only. The drag callbacks and spring-back act on that
        // list.
        sv = system.GetComponent<UIScrollView>();
        SetTags();
    }

	protected override void OnPanelEnable()
	{
		base.OnPanelEnable();
        for (int i = 0; i < tags.Count; i++)
        {
            UIEventListener.Get(tags[i].go).onClick = TouchTags;
        }
        sv.onDragStarted = DragStart;
        sv.onDragFinished = DragFinish;
        UIEventListener.Get(btn_send).onClick = BtnSend;
        UIEventListener.Get(btn_face).onClick = OpenFace;
        UIEventListener.Get(close).onClick = ClosePanel;
        // Listeners exist only while the panel is enabled. The two direct calls after them catch
        // up on updates posted while it was hidden.
        MessageCenter.GetInstance().AddEventListener("UpdateWorldChatInfo", UpdateWorldCannel);
        MessageCenter.GetInstance().AddEventListener("UpdateSystemChatInfo", UpdateSystemCannel);
        UpdateWorldCannel(null);
        UpdateSystemCannel(null);
        // Selecting the world tab sets curChannel to 2 and shows its container and bottom bar.
        TouchTags(tags[0].go);
        facePanel.SetActive(false);
        curChannel = 2;
        input.value = string.Empty;
	}

	protected override void OnPanelDisable()
	{
		base.OnPanelDisable();
        for (int i = 0; i < tags.Count; i++)
        {
            UIEventListener.Get(tags[i].go).onClick -= TouchTags;
        }
        sv.onDragStarted -= DragStart;
        sv.onDragFinished -= DragFinish;
        UIEventListener.Get(btn_send).onClick -= BtnSend;
        UIEventListener.Get(btn_face).onClick -= OpenFace;
        UIEventListener.Get(close).onClick -= ClosePanel;
        MessageCenter.GetInstance().RemoveEventListener("UpdateWorldChatInfo", UpdateWorldCannel);
        MessageCenter.GetInstance().RemoveEventListener("UpdateSystemChatInfo", UpdateSystemCannel);
        // Needs ChatHidePanel.instance to exist, which its Awake provides.
        ChatHidePanel.instance.gameObject.SetActive(true);
	}

	protected override void OnPanelStart()
	{
		base.OnPanelStart();
        // InitFace adds every face to the shared facePool, so parsing in chat rows depends on it
        // having run.
        StartCoroutine(InitFace());
	}

	/// <summary>
	/// Lays out world rows, reusing existing children by index and adding ChatItem widgets as
	/// needed. If every row fits, they stack downward from the top in list order with the pivot
	/// Top. Otherwise they stack upward from the bottom, with the last list entry lowest and the
	/// pivot Bottom. Example: view 600 and 106 + 6 = 112 per row; 5 rows need 560 ≤ 600, so the
	/// first y is 300 - 3 - 53 = 244. With 6 rows (672) the first y is -244.
	/// </summary>
	public void UpdateWorldCannel(object o)
	{
		itemSizeY = 106;
		contentSize = world.GetComponent<UIPanel>().GetViewSize().y;
		List<BaseChatInfo> chatInfos = GlobalDataManager.chatData.worldChatInfo;
		if (chatInfos.Count > 0)
		{
			if (chatInfos.Count * (itemSizeY + interval) <= contentSize)
			{
				starPos = new Vector3(0,contentSize/2 - interval/2 - itemSizeY/2,0);
				for (int i = 0; i < chatInfos.Count; i++)
				{
					Vector3 pos = starPos + new Vector3(0,-i*(itemSizeY+interval),0);
					Transform tsf = null;
					if (i < world.childCount)
					{
						tsf = world.GetChild(i);
					}
					else
					{
						tsf = ResouceHelper.AddUIWidget(world.gameObject, "ChatItem", typeof(ChatItem)).transform;
					}
					tsf.localPosition = pos;
					tsf.GetComponent<ChatItem>().InitData(chatInfos[i], ChatPanelType.World);
				}
				world.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Top;
			}
			else
			{
				starPos = new Vector3(0,-contentSize/2 + interval/2 + itemSizeY/2,0);
				for (int i = 0; i < chatInfos.Count; i++)
				{
					Vector3 pos = starPos + new Vector3(0,i*(itemSizeY+interval),0);
					Transform tsf = null;
					if (i < world.transform.childCount)
					{
						tsf = world.GetChild(i);
					}
					else
					{
						tsf = ResouceHelper.AddUIWidget(world.gameObject, "ChatItem", typeof(ChatItem)).transform;
					}
					tsf.localPosition = pos;
					tsf.GetComponent<ChatItem>().InitData(chatInfos[chatInfos.Count - i - 1],ChatPanelType.World);
				}
				world.GetComponent<UIScrollView>().contentPivot = UIWidget.Pivot.Bottom;
			}
			// Snaps the scroll content to the newly set pivot after repositioning rows.
			world.GetComponent<UIScrollView>().ResetPosition();
		}
		else
		{
			// An empty list destroys every row; the destruction takes effect at the end of the
			// frame.
			for (int i = 0; i < world.childCount; i++)
			{
				Destroy(world.GetChild(i).gameObject);
			}
		}
	}
	/// <summary>
	/// System rows always stack downward from the top, and row 0 shows the last list entry, so the
	/// list appears in reverse order. Example: view 600 and row 130 put row 0 at 300 - 3 - 65 = 232
	/// and row 1 at 96.
	/// </summary>
	public void UpdateSystemCannel(object o)
	{
		itemSizeY = 130;
		contentSize = system.GetComponent<UIPanel>().GetViewSize().y;
		List<BaseChatInfo> chatInfos = GlobalDataManager.chatData.systemChatInfo;
		if (chatInfos.Count > 0)
		{
			starPos = new Vector3(0,contentSize/2 - interval/2 - itemSizeY/2,0);
			for (int i = 0; i < chatInfos.Count; i++)
			{
				Vector3 pos = starPos + new Vector3(0,-i*(itemSizeY+interval),0);
				Transform tsf = null;
				if (i < system.childCount)
				{
					tsf = system.GetChild(i);
				}
				else
				{
					// Uses the "ChatSystemItem" widget but the same ChatItem component,
					// initialised as System.
					tsf = ResouceHelper.AddUIWidget(system.gameObject, "ChatSystemItem", typeof(ChatItem)).transform;
				}
				tsf.localPosition = pos;
				tsf.GetComponent<ChatItem>().InitData(chatInfos[chatInfos.Count - 1 - i],ChatPanelType.System);
			}
		}
		else
		{
			for (int i = 0; i < system.childCount; i++)
			{
				Destroy(system.GetChild(i).gameObject);
			}
		}
	}
	public void UpdateUnionCannel(object o)
	{
		
	}

    #region 按钮事件
	/// <summary>
	/// The empty-input check comes before the cooldown, so an empty attempt does not start it. Any
	/// non-empty attempt starts the cooldown and clears the input, but a message is sent only on
	/// channel 2. Union shows a notice, and the system tab hides the input bar.
	/// </summary>
	void BtnSend(GameObject go)
	{
        if (canSend)
        {
            if (input.value == string.Empty)
            {
                FeedBackPanel.instance.ShowPanel("发送内容为空！", 1);
                return;
            }
            canSend = false;
            Invoke("CanSend", sendInterval);
            com.talneria.game.logic.messages.ChatMessage.CmSendChat _msg = new com.talneria.game.logic.messages.ChatMessage.CmSendChat();
            _msg.channelType = curChannel;
            if (curChannel == 2)
            {
                _msg.content = input.value;
                // Both branches send id 1501 with 2; the branch without "@" also passes 1502.
                if (_msg.content.Contains("@"))
                {
                    SocketManager.GetInstance().SendMessage(1501, 2, _msg);
                }
                else
                {
                    SocketManager.GetInstance().SendMessage(1501, 2, _msg, 1502);
                }
            }
            if (curChannel == 3)
            {
                FeedBackPanel.instance.ShowPanel("公会系统未开放！", 1);
            }
            input.value = string.Empty;
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(string.Format("发言间隔时间不足{0}秒，无法发送",sendInterval), 1);
        }
	}
    void CanSend()
    {
        canSend = true;
    }
    /// <summary>
    /// A null argument, as passed by TouchFace, always closes the picker; a button click toggles
    /// it.
    /// </summary>
    void OpenFace(GameObject go)
    {
		if(go == null)
		{
			facePanel.SetActive(false);
			return;
		}
        if (facePanel.activeSelf)
        {
            facePanel.SetActive(false);
        }
        else
        {
            facePanel.SetActive(true);
        }
    }
	/// <summary>
	/// yield return 1 resumes on the next frame. Each config row becomes a 35x35 picker sprite
	/// named by its row index. That name is stored as _pos, which is how TouchFace finds the Face.
	/// </summary>
	IEnumerator InitFace()
	{
		yield return 1;
        GameObject label = facePanel.transform.FindChild("Label").gameObject;
		List<RowData> datas = ConfigDataHelper.GetInstance().GetTable("faceTemplate").rowList;
		for(int i = 0;i<datas.Count;i++)
		{
            GameObject go = ResouceHelper.AddUIWidget(label, "Face");
            go.GetComponent<UISprite>().spriteName = ConfigDataHelper.GetInstance().GetValue(datas[i],"资源名称");
            go.name = i.ToString();
            go.GetComponent<UISprite>().width = 35;
            go.GetComponent<UISprite>().height = 35;
            UIEventListener.Get(go).onClick = TouchFace;
            Face face = new Face();
            face._pos = go.name;
            face._code = ConfigDataHelper.GetInstance().GetValue(datas[i],"表情符号");
            face._resName = ConfigDataHelper.GetInstance().GetValue(datas[i], "资源名称");
            face._describe = ConfigDataHelper.GetInstance().GetValue(datas[i], "表情描述");
            GlobalDataManager.chatData.facePool.Add(face);
		}
	}
    /// <summary>
    /// Appends the code of the first Face whose _pos equals the clicked sprite's name, then closes
    /// the picker.
    /// </summary>
    void TouchFace(GameObject go)
    {
        foreach (Face face in GlobalDataManager.chatData.facePool)
        {
            if (go.name == face._pos)
            {
                input.value += face._code;
                OpenFace(null);
                break;
            }
        }
    }
    #endregion

    #region 拖动
    /// <summary>
    /// Local position of the system scroll view when the drag began; DragFinish springs back to it.
    /// </summary>
    Vector3 svStartPos = Vector3.zero;
    void DragStart()
    {
        svStartPos = sv.transform.localPosition;
    }
    void DragFinish()
    {
        // Returns when the system list's content needs vertical scrolling, so only a list that
        // fits its view springs back.
        if (sv == null || sv.shouldMoveVertically)
        {
            return;
        }
        if (sv.dragEffect != UIScrollView.DragEffect.MomentumAndSpring)
        {
            return;
        }
        // Begin uses strength 13, then the returned SpringPanel is set to 8 for the rest of the
        // spring.
        SpringPanel sp = SpringPanel.Begin(system.gameObject, svStartPos, 13);
        sp.strength = 8f;
    }
    #endregion

    void ClosePanel(GameObject go)
    {
        hide();
    }

    /// <summary>
    /// The union tag only shows a notice and leaves the current tab and channel unchanged. The
    /// system tag hides the input bar and shows bg2. The matching tag gets its highlight, container
    /// and channel, and the others are hidden.
    /// </summary>
    void TouchTags(GameObject go)
    {
        if (go == tags[2].go)
        {
            FeedBackPanel.instance.ShowPanel("公会系统未开放,敬请期待！", 1);
            return;
        }
        if (go == tags[1].go)
        {
            bottom.gameObject.SetActive(false);
            bg2.SetActive(true);
        }
        else
        {
            bottom.gameObject.SetActive(true);
            bg2.SetActive(false);
        }
        for (int i = 0; i < tags.Count; i++)
        {
            if (tags[i].go == go)
            {
                curChannel = tags[i].channel;
                tags[i].hightLight.SetActive(true);
                tags[i].container.SetActive(true);
            }
            else
            {
                tags[i].hightLight.SetActive(false);
                tags[i].container.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Builds world, system and union tags in the order TouchTags and OnPanelEnable index into.
    /// </summary>
    void SetTags()
    {               
        TagSelf temp = new TagSelf();
        temp.go = openPanel.FindChild("Tag/TagWorld").gameObject;
        temp.hightLight = openPanel.FindChild("Tag/TagWorld/hightlight").gameObject;
        temp.container = world.gameObject;
        temp.channel = 2;
        tags.Add(temp);
        
        temp = new TagSelf();
        temp.go = openPanel.FindChild("Tag/TagSystem").gameObject;
        temp.hightLight = openPanel.FindChild("Tag/TagSystem/hightlight").gameObject;
        temp.container = openPanel.FindChild("System").gameObject;
        temp.channel = 1;
        tags.Add(temp);

        temp = new TagSelf();
        temp.go = openPanel.FindChild("Tag/TagUnion").gameObject;
        temp.hightLight = openPanel.FindChild("Tag/TagUnion/hightlight").gameObject;
        temp.container = union.gameObject;
        temp.channel = 3;
        tags.Add(temp);
    }
    /// <summary>
    /// Adds or removes a click handler on each child of GM/grid. The handler copies that child's
    /// name into the input field.
    /// </summary>
    void GM(bool set)
    {
        Transform grid = openPanel.FindChild("GM/grid");
        if (set)
        {
            for (int i = 0; i < grid.childCount; i++)
            {
                UIEventListener.Get(grid.GetChild(i).gameObject).onClick = GMInput;
            }
        }
        else
        {
            for (int i = 0; i < grid.childCount; i++)
            {
                UIEventListener.Get(grid.GetChild(i).gameObject).onClick -= GMInput;
            }
        }
    }
    void GMInput(GameObject go)
    {
        input.value = go.name;
    }
}
//表情
public class Face
{
	//位置
	public string _pos;
	//资源名
	public string _resName;
	//表情符
	public string _code;
	//表情描述
	public string _describe;
	//长度
	public float _length;
}
