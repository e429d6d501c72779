/*
 * Turns server chat replies into short in-memory histories. UpdateData copies a successful
 * SmSendChat into a BaseChatInfo and files it by channel type. Type 1 goes to the system list, and
 * its text also goes to the notice data. Type 2 goes to the world list. Each then posts an update
 * event named for its list, while a failed reply is shown through the feedback panel instead.
 */
using System;
using System.Collections.Generic;
using com.talneria.game.logic.messages;
using ChatMessage = com.talneria.game.logic.messages.ChatMessage;

public class ChatData {

	public List<BaseChatInfo> worldChatInfo=new List<BaseChatInfo>();
	public List<BaseChatInfo> systemChatInfo=new List<BaseChatInfo>();
	public List<Face> facePool = new List<Face>();
    /// <summary>
    /// Counter behind world-chat ids; it starts at 0, so the first world message gets id 1.
    /// </summary>
    private int countId = 0;
	public ChatData()
	{

	}

	public void UpdateData(ChatMessage.SmSendChat sm)
	{
		if(sm.isOk)
		{
		BaseChatInfo bc=new BaseChatInfo ();
		bc.channelType=sm.channelType;
		bc.content=sm.content;
		bc.fromRoleId=sm.fromRoleId;
		bc.fromRoleName=sm.fromRoleName;
		bc.fromTime=sm.fromTime;
		bc.fromGender=sm.fromGender;
		bc.bor=sm.bor;
		bc.toRoleId=sm.toRoleId;
		bc.toRoleName=sm.toRoleName;
		bc.fromOccupation=sm.fromOccupation;

        // Channels other than 1 and 2 build the record but store nothing and post no event.
        if (sm.channelType == 1)
            {
                  string noticeContent = sm.content;

                   //使用的服务器下发的语言
                  if(sm.contentLanguage!=null)
                    {
                      // When the server sends a language entry, the notice text is looked up by
                      // its id and filled from its script instead of the raw content; the stored
                      // record still keeps the raw content.
                      noticeContent = StringUtil.readSeverLanguage(sm.contentLanguage.id);
                      noticeContent = StringUtil.replaceString(noticeContent,sm.contentLanguage.script);
                    }
                GlobalDataManager.noticeData.data.Add(noticeContent);
                systemChatInfo.Add(bc);
                // Keeps only the newest 20: adding the 21st makes Count 21, so index 0, the
                // oldest, is dropped.
                if (systemChatInfo.Count > 20)
                    systemChatInfo.RemoveAt(0);
                MessageCenter.GetInstance().PostEvent("UpdateSystemChatInfo", null);

            }else if(sm.channelType== 2)
            {
                countId++;
                bc.id = countId;
                worldChatInfo.Add(bc);
                if (worldChatInfo.Count > 20)
                    worldChatInfo.RemoveAt(0);
                MessageCenter.GetInstance().PostEvent("UpdateWorldChatInfo", null);
            }
        
		}
		else
		{
			FeedBackPanel.instance.ShowPanel(sm.info,1.0f);
		}
	}
}

public class BaseChatInfo
{
    public int id;
    public int channelType;
    public string content;
    public string contentLanguage;
    public string fromRoleId;
    public string fromRoleName;
    public long fromTime;
    public int fromGender;
    public int fromOccupation;
    public Boolean bor;
    public string toRoleId;
    public string toRoleName;
}
