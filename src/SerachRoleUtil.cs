/*
 * Searches for another player by id or by name and, once the server answers, stores the result and
 * opens the profile panel. The singleton is created lazily and keeps the last successful result in
 * data, which the profile panel reads when enabled and clears when disabled.
 */
using com.talneria.game.logic.messages.PlayerRoleMessage;
using ProtoBuf;
using UnityEngine;

public class SerachRoleUtil {
	private static SerachRoleUtil instance;

	public SmSeeIndividualInfo data;

	public static SerachRoleUtil getInstance()
	{
		if (instance == null)
		{
			instance = new SerachRoleUtil();
		}
		return instance;
	}

	public void SerachRoleByID(string id)
	{
		CmSeeIndividualInfo cmSeeIndividualInfo = new CmSeeIndividualInfo();
		// Type 2 searches by id and type 1 by name; both use the same field for the query.
		cmSeeIndividualInfo.selectType = 2;
		cmSeeIndividualInfo.coun = id;
		// The reply observer is registered before sending, so an early reply is not lost.
		MessageCenter.GetInstance().addObsever(8, 2, UpdateSerachRole);
		SocketManager.GetInstance().SendMessage(7, 2, cmSeeIndividualInfo, 8);
	}

	public void SerachRoleByName(string name)
	{
		CmSeeIndividualInfo cmSeeIndividualInfo = new CmSeeIndividualInfo();
		cmSeeIndividualInfo.selectType = 1;
		cmSeeIndividualInfo.coun = name.ToString();
		MessageCenter.GetInstance().addObsever(8, 2, UpdateSerachRole);
		SocketManager.GetInstance().SendMessage(7, 2, cmSeeIndividualInfo, 8);
	}

	public void UpdateSerachRole(SocketMessage sm)
	{
		// The observer is removed on the first reply, so each search handles exactly one answer.
		MessageCenter.GetInstance().removeObserver(8, 2, UpdateSerachRole);
		SmSeeIndividualInfo smSeeIndividualInfo = SocketManager.GetInstance().DeserializeProtoBuf<SmSeeIndividualInfo>(sm.data);
		// Data is stored before the panel is shown because the panel reads it when enabled.
		if (smSeeIndividualInfo.bor)
		{
			data = smSeeIndividualInfo;
			UIManager.instance.showPanel(PanelName.SerachRolePanel, PanelType.SkinPanel, PanelLayer.TopHeight, typeof(SerachRolePanel));
		}
		else
		{
			FeedBackPanel.instance.ShowPanel(smSeeIndividualInfo.info, 1.0f);
		}
	}
}
