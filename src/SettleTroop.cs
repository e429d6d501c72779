/*
 * Applies lineup and character changes to the player's side of the fight. Listeners added in Awake
 * and removed in OnDestroy only raise dirty flags and queue pet ids. execute then applies the
 * changes in order: rebuild the team, swap the player model for a new occupation, swap changed pet
 * models, optionally restart movement, refresh role and pet stats, clear the flags, and reload
 * effects. Replaced or new units inherit seat, local position and moveTargetX so they fit into the
 * moving formation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SettleTroop : MonoBehaviour
{
	bool roleChange = false;
	bool petChange = false;
	bool teamChange = false;
	bool occupationChange = false;
	bool PetModelChange = false;
	List<int> changePetIds = new List<int>();
	void Awake()
	{
		MessageCenter.GetInstance().AddEventListener("UpdateRole",onUpdateRole);
		MessageCenter.GetInstance().AddEventListener("UpdatePet",onUpdatePet);
		MessageCenter.GetInstance().AddEventListener("UpdateTeam",onUpdateTeam);
		MessageCenter.GetInstance().AddEventListener("UpdateOccupation",onUpdateOccupation);
		MessageCenter.GetInstance().AddEventListener("ChangePetModel",onUpdateChangePetModel);
	}

	void OnDestroy()
	{
		MessageCenter.GetInstance().RemoveEventListener("UpdateRole",onUpdateRole);
		MessageCenter.GetInstance().RemoveEventListener("UpdatePet",onUpdatePet);
		MessageCenter.GetInstance().RemoveEventListener("UpdateTeam",onUpdateTeam);
		MessageCenter.GetInstance().RemoveEventListener("UpdateOccupation",onUpdateOccupation);
		MessageCenter.GetInstance().RemoveEventListener("ChangePetModel",onUpdateChangePetModel);
	}

	void onUpdateRole(object o)
	{
		roleChange = true;
	}

	void onUpdatePet(object o)
	{
		petChange = true;
	}

	void onUpdateTeam(object o)
	{
		teamChange = true;
		Debug.Log("编队变化");
		// If the fight manager is moving, the change is applied at once, and passing true makes
		// execute restart movement for all AI.
		if(FightManager.instance.moving == true)//战场中实时编队更改
		{
			StartCoroutine(execute(true));
		}
	}

	void onUpdateOccupation(object o)
	{
		occupationChange = true;
		Debug.Log("职业变化");
	}

	void onUpdateChangePetModel(object o)
	{
		PetInfo param = o as PetInfo;
		PetModelChange = true;
		// Ids pile up until changePetModel uses and clears them. A payload that is not a PetInfo
		// leaves param null here.
		changePetIds.Add(param.id);
		Debug.Log("宠物变化");
	}

	public IEnumerator execute(bool flag = false)
	{
		// The team rebuild runs before the model swaps, which look units up in the player list it
		// refills.
		if(teamChange == true)
		{
			refreshTeam();
		}
		if(occupationChange == true)
		{
			changeOccupationModel();
		}
		if(PetModelChange == true)
		{
			changePetModel();
		}
		if(flag == true)
		{
			if(teamChange == true || occupationChange == true || PetModelChange == true)
			{
				FightManager.instance.startMoving(AIType.All);
			}
		}
		// Stats are refreshed after the swaps, so they act on whatever units are current at that
		// point.
		if(roleChange == true)
		{
			refreshRoleData();
		}
		if(petChange == true)
		{
			refreshPetData();
		}
		// Flags reset only after all steps, so each pending change is handled once per call.
		roleChange = false;
		petChange = false;
		teamChange = false;
		occupationChange = false;
		PetModelChange = false;

		yield return reloadEffect();
	}

	/// <summary>
	/// Linear search of the current team slots; slots with an empty id never match.
	/// </summary>
	private bool checkExistTeamInfo(string id)
	{
		TeamInfo[] teamInfos = GlobalDataManager.teamData.teamData;
		for(int i = 0;i < teamInfos.Length;i++)
		{
			if(string.IsNullOrEmpty(teamInfos[i].id) == false && id == teamInfos[i].id)
			{
				return true;
			}
		}
		return false;
	}

	private void refreshTeam()
	{
		List<IAIBase> oldPlayers = FightManager.instance.players;//之前我方已存在的
		//编队变化的情况-重新算布局
		TeamInfo[] teaminfo = GlobalDataManager.teamData.teamData;
		// The message queue is emptied first, and every unit that is kept registers again through
		// addMyListener below.
		FSMMessageCenter.instance.ClearDic();
		Dictionary<int,Vector3> playerlocalPosition = new Dictionary<int, Vector3>();
		Dictionary<int,float> playerMoveTargetX = new Dictionary<int, float>();
		//	全部清除
		Dictionary<string,IAIBase> localDic= new Dictionary<string, IAIBase>();
		// Records old position and moveTargetX per seatId, deactivates every unit, keeps those
		// whose AIid is still in the team data and destroys the rest. Two units with the same
		// seatId make Add throw.
		for(int i = 0;i < oldPlayers.Count;i++)
		{
			playerlocalPosition.Add(oldPlayers[i].seatId,oldPlayers[i].transform.localPosition);
			playerMoveTargetX.Add(oldPlayers[i].seatId,oldPlayers[i].moveTargetX);
			//先禁用
			oldPlayers[i].gameObject.SetActive(false);
			//保证角色和宠物不用重新销毁
			bool isExist = checkExistTeamInfo(oldPlayers[i].AIid);
			if(isExist == true)
			{
				localDic.Add(oldPlayers[i].AIid,oldPlayers[i]);
			}
			else
			{
				GameObject.Destroy(oldPlayers[i].gameObject);
			}
		}
		oldPlayers.Clear();
		//	创建新的
		for(int i = 0;i < teaminfo.Length;i++)
		{
			// Only slot types 0 and 1 are placed, and a slot's index becomes its seatId.
			if(teaminfo[i].type != 0 && teaminfo[i].type != 1)
			{
				continue;
			}
			int key = i;
			IAIBase oldAI = null;
			// The player's own unit must be among those kept, or this lookup throws. Its seat
			// anchors the position of any seat nobody held before.
			IAIBase playerSeatAI = localDic[GlobalDataManager.roleData.id];
			int playerSeatId = playerSeatAI.seatId;

			if(localDic.ContainsKey(teaminfo[i].id))
			{
				oldAI = localDic[teaminfo[i].id];
				if(oldAI.seatId != key)
				{
					oldAI.seatId = key;
				}
				oldAI.GetComponent<FSMMachine>().addMyListener();
			}
			//创建
			else if(teaminfo[i].type == 1)
			{
				PetInfo petInfo = GlobalDataManager.teamData.GetPetInfo(teaminfo[i]);
				oldAI = PetAI.CreateInstance(petInfo);
				oldAI.seatId = key;
				//后面会执行回城，直接传入ID表明回城执行
				oldAI.Init(teaminfo[i].id);
			}
			if(oldAI != null)
			{
				oldAI.transform.parent = transform;
				//需要移动过去的
				if(playerlocalPosition.ContainsKey(key))
				{
					oldAI.transform.localPosition = playerlocalPosition[key];
					oldAI.moveTargetX = playerMoveTargetX[key];
				}
				else
				{
					setNewPositionBySeatId(key,playerSeatId,playerSeatAI,oldAI);
				}
				oldAI.gameObject.SetActive(true);
				oldPlayers.Add(oldAI);
			}
		}
		playerlocalPosition.Clear();
		playerMoveTargetX.Clear();
		localDic.Clear();
	}

	public void refreshRoleData()
	{
		PlayerAI player = FightManager.instance.getPlayerAI();
		// refreshing stays true only while the two refresh calls run.
		player.refreshing = true;
		player.RefreshData();
		player.RefreshSkill();
		player.refreshing = false;
	}

	public void refreshPetData()
	{
		List<IAIBase> players = FightManager.instance.players;
		for(int i = 0;i < players.Count;i++)
		{
			if(players[i].aiType == AIType.Pet)
			{
				PetAI player = players[i] as PetAI;
				player.refreshing = true;
				player.RefreshData();
				player.RefreshSkill();
				player.refreshing = false;
			}
		}
	}

	public void changeOccupationModel()
	{
		PlayerAI playerAI = FightManager.instance.getPlayerAI();
		int seatId = playerAI.seatId;
		// Drops pending messages for this seat and saves seat, position and moveTargetX to hand
		// over before the old unit is destroyed.
		FSMMessageCenter.instance.RemoveMessage(playerAI.seatId);
		Vector3 localPos =  playerAI.transform.localPosition;
		float moveTargetX = playerAI.moveTargetX;
		FightManager.instance.removePlayerAI(playerAI.AIid);
		GameObject.Destroy(playerAI.gameObject);//销毁

		string modelId = string.Empty;
		// The config value is a comma list: gender 1 takes the first item and gender 2 the second.
		// Any other gender leaves modelId empty.
		switch(GlobalDataManager.roleData.gender)
		{
		case 1:
			modelId = ConfigDataHelper.GetInstance().GetValue("occupationTemplate",GlobalDataManager.roleData.occupation.ToString(),"模型id").Split(',')[0];
			break;
		case 2:
			modelId = ConfigDataHelper.GetInstance().GetValue("occupationTemplate",GlobalDataManager.roleData.occupation.ToString(),"模型id").Split(',')[1];
			break;
		}
		GameObject go = GameObject.Instantiate(ModelManager.instance.getModelObject(modelId)) as GameObject;
		IAIBase playerBase = go.AddComponent<PlayerAI>();
		playerBase.seatId = seatId;
		playerBase.moveTargetX = moveTargetX;
		go.transform.parent = transform;
		go.transform.localPosition = localPos;
		playerBase.Init(GlobalDataManager.roleData.id);
		FightManager.instance.players.Add(playerBase);
	}

	public void changePetModel()
	{
		for(int i = 0;i < changePetIds.Count;i++)
		{
			int index = changePetIds[i];
			IAIBase oldAI = FightManager.instance.getPlayerAIById(index.ToString());
			// Pets not found in the player list are skipped. The queue is cleared after the loop,
			// so each queued id is handled once.
			if(oldAI == null)
			{
				continue;
			}
			int seatId = oldAI.seatId;
			FSMMessageCenter.instance.RemoveMessage(oldAI.seatId);
			Vector3 localPos = oldAI.transform.localPosition;
			float moveTargetX = oldAI.moveTargetX;
			FightManager.instance.removePlayerAI(oldAI.AIid);
			GameObject.Destroy(oldAI.gameObject);//销毁

			PetInfo petInfo = GlobalDataManager.petData.FindPetByID(changePetIds[i]);
			IAIBase ai = PetAI.CreateInstance(petInfo);
			ai.seatId = seatId;
			ai.moveTargetX = moveTargetX;
			ai.transform.parent = transform;
			ai.transform.localPosition = localPos;
			ai.Init(index.ToString());
			FightManager.instance.players.Add(ai);//记得加进去
		}
		changePetIds.Clear();
	}

	IEnumerator reloadEffect()
	{
		List<string> effectIds = ModelManager.instance.getEffectIds();
		// Loads the effects that compareEffect returns for the current effect id list, and execute
		// waits until that finishes.
		yield return ModelManager.instance.loadEffect(ModelManager.instance.compareEffect(effectIds));
	}

	/// <summary>
	/// Keeps the seat layout's offset from the player. For example, a player seat at x 2.0 and a
	/// new seat at x 0.5 give an offset of 1.5. The unit is placed 1.5 left of the player's current
	/// local x, takes the seat's y and z, and gets the player's moveTargetX minus 1.5.
	/// </summary>
	void setNewPositionBySeatId(int newSeatId,int playerSeatId,IAIBase player,IAIBase targetSeat)
	{
		Vector3 targetpos = targetSeat.transform.localPosition;
		Vector3 targetSeatPos = FightManager.instance.getSeatPositionBySeatId(newSeatId);
		Vector3 playerSeatPos = FightManager.instance.getSeatPositionBySeatId(playerSeatId);
		float offEset = playerSeatPos.x - targetSeatPos.x;//需减去的偏移量
		Vector3 truepos = new Vector3(player.transform.localPosition.x - offEset,targetSeatPos.y,targetSeatPos.z);
		targetSeat.transform.localPosition = truepos;
		targetSeat.moveTargetX = player.moveTargetX - offEset;
	}
}
