/*
 * Runs an endless wave-based auto battle and keeps it in step with the server. Awake registers for
 * the start and end battle replies and reads seat positions from config. initFight loads assets,
 * builds the player team and starts it walking. enemyReady then takes the next battle kind from
 * battleQueue and spawns enemies one screen further right. Server start replies and local tower
 * starts push Pre_ kinds onto that queue; arrive turns Pre_ into the matching -Ing kind once the
 * troop has stopped. When deadEnemy or playerPetDead sees a whole side down, the result is sent
 * for the current kind and FuhuoEvent revives the fallen and starts the next wave.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.talneria.game.logic.messages.CompetitiveMessage;
using com.talneria.game.logic.messages.BattleFieldMessage;
using com.talneria.game.logic.messages;
using BattleFieldMessage = com.talneria.game.logic.messages.BattleFieldMessage;

public class FightManager : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so it refers to whichever FightManager woke last.
    /// </summary>
    public static FightManager instance;

    /// <summary>
    /// Becomes true at the end of initFightSync. Until then, ReceiveStartBattle and SendStartBattle
    /// skip preloading and leave it to the isPvp/isFmt/isZS checks in initFightSync.
    /// </summary>
    [HideInInspector]public bool fighting = false;
    /// <summary>
    /// True while the troop walks toward the next wave. FightBegin and nextBattle set it and arrive
    /// clears it; checkTroopNeedSettle acts only while it is true.
    /// </summary>
    [HideInInspector]public bool moving = false;

    /// <summary>
    /// Lets only one FuhuoEvent sequence run at a time, because both deadEnemy and playerPetDead
    /// start one. It is cleared only after nextBattle has finished.
    /// </summary>
    private bool ending = false;

    /// <summary>
    /// 副本层数
    /// </summary>
    [HideInInspector]public int checkPointId;
    /// <summary>
    /// 封魔塔层数
    /// </summary>
    public int fmtId;
    /// <summary>
    /// 装妖之地层数
    /// </summary>
    public int landId;

    public Transform playerContainer;
    public Transform enemyContainer;
    /// <summary>
    /// Player members use the index of their team entry as seat id, while enemies use their group
    /// index plus 4. The SeatPosition table needs enough rows for both ranges, or the array lookups
    /// throw.
    /// </summary>
    public Vector3[] seatPosition;//站位点

    [HideInInspector] public ScenceControl scenceControl;
    [HideInInspector]public MonsterPool pool;
    [HideInInspector] public List<IAIBase> players = new List<IAIBase>();
    [HideInInspector] public List<IAIBase> enemys = new List<IAIBase>();

    [HideInInspector]public bool cameraMove = false;

    /// <summary>
    /// Set to 3.2 in Awake, then grows by FightConst.screenDistance on each calculateEnemyX call.
    /// getTroopCenter("enemy") returns it as the camera target.
    /// </summary>
    [HideInInspector]public float enemyCenterX;//场中开地图时，敌人的位置    

    #region 玩家阵型结算
    [HideInInspector]
    public SettleTroop settleTroop;
    #endregion

    #region 战斗胜利掉落
    public FightDrop fightDrop;
    #endregion

    /// <summary>
    /// These two counters are compared with enemys.Count and players.Count, and nextBattle resets
    /// them to 0 once the following wave is under way.
    /// </summary>
    private int enemyDeadNum = 0;
    private int playerDeadNum = 0;

    /// <summary>
    /// Running x shift added to every enemy seat; it only grows. With a screenDistance of 10, the
    /// first wave spawns at seat + 10 and the third at seat + 30.
    /// </summary>
    private float offsetX = 0;

    /// <summary>
    /// Battle kinds waiting to be played. setBType() takes from the front, so PVP, tower and land
    /// entries inserted at index 0 come before a Pre_Boss that ReceiveStartBattle appended.
    /// </summary>
    private List<BattleFiledType> battleQueue = new List<BattleFiledType>();
    /// <summary>
    /// Pre_ values mean the troop is still approaching, -Ing values mean the fight has started, and
    /// Normal is an ordinary wave. deadEnemy and playerPetDead reset it to Normal once a wave ends.
    /// </summary>
    public BattleFiledType BType { get; set; }

    void Awake() {
        instance = this;

        // OnDestroy removes these same two observers, so replies stop reaching a destroyed
        // instance.
        MessageCenter.GetInstance().addObsever((int)BattleFieldMessage.MsgType.SM_START_BATTLE_FIELD, MessageType.proto, ReceiveStartBattle);
        MessageCenter.GetInstance().addObsever((int)BattleFieldMessage.MsgType.SM_END_BATTLE_FIELD, MessageType.proto, ReceiveEndBattle);

        checkPointId = GlobalDataManager.chapterData.nowCrossId;

        FightConst.Init();

        //站位
        List<RowData> rowDatas = ConfigDataHelper.GetInstance().GetTable("SeatPosition").rowList;
        seatPosition = new Vector3[rowDatas.Count];
        for ( int i = 0; i < rowDatas.Count; i++ )
        {
            // Each row's 坐标 cell must hold three comma-separated numbers. For example, "1.5,-2,0"
            // becomes (1.5, -2, 0); float.Parse throws on anything it cannot read.
            string[] pos = ConfigDataHelper.GetInstance().GetValue(rowDatas[i], "坐标").Split(',');
            seatPosition[i] = new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), float.Parse(pos[2]));
        }

        playerContainer = this.transform.FindChild("Players");

        settleTroop = playerContainer.gameObject.AddComponent<SettleTroop>();

        fightDrop = this.gameObject.AddComponent<FightDrop>();

        enemyContainer = this.transform.FindChild("Enemys");
        scenceControl = GameObject.FindObjectOfType<ScenceControl>();
        pool = GameObject.FindObjectOfType<MonsterPool>();
        // Mirrors the -3.2 local x given to the PlayersCenter object in initFightSync.
        enemyCenterX = 3.2f;
    }

    /// <summary>
    /// Needs Awake to have run first, because the coroutine uses pool, scenceControl and
    /// seatPosition.
    /// </summary>
    public void initFight() {    
        StartCoroutine(initFightSync());
    }

    void OnDestroy() {
        MessageCenter.GetInstance().removeObserver((int)BattleFieldMessage.MsgType.SM_START_BATTLE_FIELD, MessageType.proto, ReceiveStartBattle);
        MessageCenter.GetInstance().removeObserver((int)BattleFieldMessage.MsgType.SM_END_BATTLE_FIELD, MessageType.proto, ReceiveEndBattle);
    }

    /// <summary>
    /// Order matters here. Monsters and effects for checkPointId load first, then one frame passes.
    /// Next, the enemy camera point moves a screen ahead and the team is built. The PlayersCenter
    /// marker is then handed to scenceControl and the troop starts walking. Only after that are
    /// resources for any pending special battle preloaded and the first wave scheduled.
    /// </summary>
    private IEnumerator initFightSync() {
        yield return pool.GenMonsters();
        yield return InitAsset();
    
        // In a Unity coroutine, yielding a plain value such as 1 just waits one frame; the same
        // holds for the 0 and 2 yields elsewhere here.
        yield return 1;
       

        calculateEnemyX();
        yield return InitTeamData();

        GameObject center = new GameObject("PlayersCenter");
        center.transform.parent = playerContainer;
        center.transform.localPosition = new Vector2(-3.2f, 0);

        scenceControl.troopCenter = center;

        // On this first call enemys is still empty, because enemyReady has not run, so only the
        // players are moved.
        FightBegin();

        if ( isPvp )
        {
            ModelManager.instance.preloadPvpRes(GlobalDataManager.competitiveData.battleCompetitiveEntryData);
        }

        if ( isFmt )
        {
            yield return pool.RefreshActivityMonster(pool.fmtGroup);
            ModelManager.instance.preloadActivityRes(pool.fmtGroup);
        }

        if ( isZS )
        {
            yield return pool.RefreshActivityMonster(pool.zsGroup);
            ModelManager.instance.preloadActivityRes(pool.zsGroup);
        }

        StartCoroutine(enemyReady());

        fighting = true;
    }

    /// <summary>
    /// Builds players in team order and waits a frame after each one. An entry of type -1 leaves
    /// its seat empty and is not added to players. The seat id equals the entry index, so a member
    /// in entry 2 stands at seatPosition[2].
    /// </summary>
    private IEnumerator InitTeamData() {
        TeamInfo[] info = GlobalDataManager.teamData.teamData;
        for ( int i = 0; i < info.Length; i++ ) {
            IAIBase ai = null;
            switch ( info[i].type ) {
                case (int)BattleTeamType.player:
                    ai = PlayerAI.CreateInstance();
                    ai.seatId = i;
                    ai.transform.parent = playerContainer;
                    ai.transform.localPosition = seatPosition[i];
                    ai.Init(info[i].id);
                    yield return 2;
                    break;

                case (int)BattleTeamType.pet:
                    PetInfo petInfo = GlobalDataManager.teamData.GetPetInfo(info[i]);

                    ai = PetAI.CreateInstance(petInfo);
                    ai.seatId = i;
                    ai.transform.parent = playerContainer;
                    ai.transform.localPosition = seatPosition[i];
                    ai.Init(info[i].id);
                    yield return 2;
                    break;

                case -1:
                    continue;
            }
            // players.Count is what playerPetDead compares against, so it counts only the members
            // added here.
            players.Add(ai);
        }
        yield return 0;
    }

    /// <summary>
    /// Loads whatever compareEffect returns for the effect ids of the current checkPointId, and
    /// waits for that load to finish.
    /// </summary>
    private IEnumerator InitAsset() {
        List<string> effectIds = ModelManager.instance.getEffectIds(checkPointId);
        List<string> compareEffectIds = ModelManager.instance.compareEffect(effectIds);
        yield return ModelManager.instance.loadEffect(compareEffectIds);
    }

    void calculateEnemyX() {
        enemyCenterX += FightConst.screenDistance;
    }

    /// <summary>
    /// Replaces the previous wave. The enemy group string depends on BType: both tower kinds read
    /// pool.fmtGroup and Pre_LandBoss reads pool.zsGroup. Pre_Boss reads the boss组怪 column of the
    /// current chapter row. Anything else picks one of the columns 组怪1 to 组怪3.
    /// </summary>
    private IEnumerator InitEnemy() {
        clearEnemy();

        // Each wave is placed one screen further right than the last, matching the screenDistance
        // added to each player's moveTargetX.
        offsetX += FightConst.screenDistance;
        Vector3 offsetV = new Vector3(offsetX, 0, 0);

        //打怪
        string[] monsterIds = null;
        switch ( BType ) {
            case BattleFiledType.Pre_FengMoTa://开启封魔塔
            case BattleFiledType.Pre_FengMoTaBoss://封魔塔BOSS出现
                monsterIds = pool.fmtGroup.Split(',');
                break;

            case BattleFiledType.Pre_LandBoss:
                monsterIds = pool.zsGroup.Split(',');
                break;

            case BattleFiledType.Pre_Boss: {//开启BOSS
                    monsterIds = ConfigDataHelper.GetInstance().GetValue("checkpointTemplate",
                    GlobalDataManager.chapterData.nowCrossId.ToString(), "boss组怪").Split(',');
                }
                break;

            default: {//正常打怪
                    monsterIds = ConfigDataHelper.GetInstance().GetValue("checkpointTemplate",
                    GlobalDataManager.chapterData.nowCrossId.ToString(), "组怪" + Random.Range(1, 4)).Split(',');
                }
                break;
        }

        for ( int i = 0; i < monsterIds.Length; i++ ) {
            PoolObject po = pool.Get(monsterIds[i], enemyContainer);
            GameObject go = po.monster;
            // The first monster in the group takes seat 4 and the second takes seat 5, each
            // shifted by offsetV.
            int seatId = i + 4;
            go.transform.localPosition = seatPosition[seatId] + offsetV;
            go.transform.localScale = Vector3.one;

            IAIBase EnemyAI = go.AddComponent<BaseEnemyAI>();
            // Keeping the pool id lets clearEnemy return this monster to the pool later.
            EnemyAI.poolId = po.uuiId;
            EnemyAI.seatId = seatId;
            EnemyAI.Init(monsterIds[i]);
            enemys.Add(EnemyAI);
        }
        yield return null;
    }

    /// <summary>
    /// Spawns the PVP opponent and its pets as fresh objects rather than from the pool. Each seat
    /// comes from competitiveData.getPositionById plus 4, and a frame passes after each spawn.
    /// </summary>
    private IEnumerator InitPvPenemy() {
        clearEnemy();

        offsetX += FightConst.screenDistance;
        Vector3 offsetV = new Vector3(offsetX, 0, 0);

        BattleCompetitiveEntryData entryData = GlobalDataManager.competitiveData.battleCompetitiveEntryData;
        IAIBase pvpPlayerAI = PvpEnemyPlayerAI.CreateInstance(entryData.gender, entryData.occupation);
        int seatId = GlobalDataManager.competitiveData.getPositionById(entryData.id) + 4;
        pvpPlayerAI.seatId = seatId;
        pvpPlayerAI.transform.parent = enemyContainer;
        pvpPlayerAI.transform.localPosition = seatPosition[seatId] + offsetV;
        pvpPlayerAI.Init(entryData.id);
        enemys.Add(pvpPlayerAI);

        yield return 2;

        List<com.talneria.game.logic.messages.CompetitiveMessage.PetInfo> petinfos = entryData.petInfo;

        for ( int i = 0; i < petinfos.Count; i++ ) {
            IAIBase pvpPetAI = PvpEnemyPetAI.CreateInstance(petinfos[i].petId, petinfos[i].evolutionLv);
            seatId = GlobalDataManager.competitiveData.getPositionById(petinfos[i].petId.ToString()) + 4;
            pvpPetAI.seatId = seatId;
            pvpPetAI.transform.parent = enemyContainer;
            pvpPetAI.transform.localPosition = seatPosition[seatId] + offsetV;
            pvpPetAI.Init(petinfos[i].petId.ToString());
            enemys.Add(pvpPetAI);
            yield return 2;
        }
        yield return null;
    }
   
   
    /// <summary>
    /// Destroys entries whose aiType is pvpEnemy and returns every other entry to the pool by
    /// poolId. It then empties the list, so deadEnemy counts against the new wave only.
    /// </summary>
    private void clearEnemy() {
        for ( int i = 0; i < enemys.Count; i++ ) {
            if ( enemys[i].aiType == AIType.pvpEnemy ) {
                Destroy(enemys[i].gameObject);
            } else {
                pool.Push(enemys[i].poolId);
            }
        }
        enemys.Clear();
    }


    public void FightBegin() {
        foreach (IAIBase ai in enemys) {
            ai.changeState(FSMTYPE.IDLE);
        }

        for (int i = 0; i < players.Count; i++) {
            players[i].reset();
            // Moves each walk target one screen further, which matches the offsetX step that enemy
            // spawning adds.
            players[i].moveTargetX = players[i].moveTargetX + FightConst.screenDistance;            
            players[i].changeState(FSMTYPE.MOVE);
        }
        cameraMove = true;
        moving = true;
    }


    /// <summary>
    /// Ends the walk phase. It clears moving, waits a frame and turns a Pre_ kind into its -Ing
    /// kind, then puts both sides into ATTACK. Normal has no case and stays Normal, so SendResult
    /// later sends nothing for ordinary waves.
    /// </summary>
    public IEnumerator arrive() {
        moving = false;
        yield return 0;
        switch ( BType ) {
            case BattleFiledType.Pre_Boss: setBType(BattleFiledType.BossIng); break;
            case BattleFiledType.Pre_PVP:
                setBType(BattleFiledType.PVPIng);
                MessageCenter.GetInstance().PostEvent("pvpTipsEvent");
                break;
            case BattleFiledType.Pre_FengMoTa: setBType(BattleFiledType.FengMoTaIng); break;
            case BattleFiledType.Pre_FengMoTaBoss: setBType(BattleFiledType.FengMoTaBossIng); break;

            case BattleFiledType.Pre_LandBoss: setBType(BattleFiledType.LandBossIng); break;
        }

        foreach (IAIBase ai in enemys) {
            ai.changeState(FSMTYPE.ATTACK);
        }

        foreach (IAIBase ai in players) {
            ai.changeState(FSMTYPE.ATTACK);
        }
    }

    /// <summary>
    /// Each enemy death adds one. Only the call that makes the counter equal enemys.Count triggers
    /// the win; with 3 enemies, the third death does it. SendResult must run before
    /// setBType(Normal), because it reads the -Ing kind to choose the result message.
    /// </summary>
    public void deadEnemy() {
        enemyDeadNum = enemyDeadNum + 1;
        if (enemyDeadNum == enemys.Count) {
            Debug.Log("win");

            SendResult(true);

            for (int i = 0; i < players.Count; i++) {
                if (players[i].getCurrentState().GetType() != FSMTYPE.DIE) {
                    players[i].changeState(FSMTYPE.IDLE);
                }
            }
            setBType(BattleFiledType.Normal);
            StartCoroutine(FuhuoEvent());
        }
    }

    /// <summary>
    /// Mirrors deadEnemy for the player side. Only BossIng and FengMoTaBossIng show the failure
    /// panel. Every enemy not in DIE gets dispearEvent, and the wave then ends the same way as a
    /// win.
    /// </summary>
    public void playerPetDead() {
        playerDeadNum = playerDeadNum + 1;
        if (playerDeadNum == players.Count) {
            Debug.Log("lose");

            switch ( BType ) {
                case BattleFiledType.BossIng:
                case BattleFiledType.FengMoTaBossIng:
                    UIManager.instance.showPanel(PanelName.BattleFailurePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(BattleFailurePanel));
                    break;
            }

            SendResult(false);

            for ( int i = 0; i < enemys.Count; i++ ) {
                if ( enemys[i].getCurrentState().GetType() != FSMTYPE.DIE ) {
                    enemys[i].dispearEvent();
                }
            }

            setBType(BattleFiledType.Normal);
            StartCoroutine(FuhuoEvent());
        }
    }

    /// <summary>
    /// After 0.5 s it checks for dead players and, if it finds any, waits 2 s more. It then starts
    /// one Fuhuo per dead player without waiting for them and runs nextBattle to completion. With
    /// one death, the next wave starts moving about 3.5 s after the last kill.
    /// </summary>
    private IEnumerator FuhuoEvent() {
        if (ending)
            yield break;
        ending = true;

        yield return new WaitForSeconds(0.5f);

        bool flag = false;

        for ( int i = 0; i < players.Count; i++ ) {
            if ( players[i].getCurrentState().GetType() == FSMTYPE.DIE ) {
                flag = true;
                break;
            }
        }

        if ( flag ) {
            yield return new WaitForSeconds(2f);
        }


        for ( int i = 0; i < players.Count; i++ ) {
            if ( players[i].getCurrentState().GetType() == FSMTYPE.DIE ) {
                StartCoroutine(Fuhuo(players[i]));
            }
        }        

        yield return nextBattle(); 

        ending = false;
    }

    /// <summary>
    /// Plays the revive effect, sets IDLE and re-enables every direct child. After 0.5 s it
    /// activates the root object too.
    /// </summary>
    public IEnumerator Fuhuo(IAIBase ai) {
        EffectPlayer.instance.addFuhuoEffect(ai.gameObject);

        ai.changeState(FSMTYPE.IDLE);
        for ( int i = 0; i < ai.transform.childCount; i++ ) {
            ai.transform.GetChild(i).gameObject.SetActive(true);
        }
        yield return new WaitForSeconds(0.5f);
        ai.gameObject.SetActive(true);
    }

    /// <summary>
    /// Starts the drop animation without waiting for it. After 1 s it moves the enemy camera point
    /// a screen further and waits for settleTroop.execute(false). Then it sends every player one
    /// screen onward and resets both death counters before scheduling the next wave.
    /// </summary>
    private IEnumerator nextBattle() {
        StartCoroutine(fightDrop.fly());

        yield return new WaitForSeconds(1f);
        
        calculateEnemyX();
        yield return settleTroop.execute(false);
        cameraMove = true;

        for ( int i = 0; i < players.Count; i++ ) {
            players[i].reset();
            players[i].blood.ChantSliderVisible(false);
            players[i].moveTargetX = players[i].moveTargetX + FightConst.screenDistance;            
            players[i].changeState(FSMTYPE.MOVE);
        }

        enemyDeadNum = 0;
        playerDeadNum = 0;

        moving = true;
        StartCoroutine(enemyReady());
    }

    /// <summary>
    /// Returns the first player whose AIid matches, or null.
    /// </summary>
    public IAIBase getPlayerAIById(string aiId) {
        IAIBase ai = null;
        for ( int i = 0; i < players.Count; i++ ) {
            if ( players[i].AIid == aiId ) {
                ai = players[i];
                break;
            }
        }
        return ai;
    }

	/// <summary>
	/// Searches the given list, not players. It returns the first entry on that seat or null.
	/// </summary>
	public IAIBase getPlayerAIBySeatId(int seatId, List<IAIBase> targets) {
        for ( int i = 0; i < targets.Count; i++ ) {
            if ( targets[i].seatId == seatId ) {
                return targets[i];
            }
        }
        return null;
    }

    /// <summary>
    /// There is no break in the loop, so this returns the last member whose aiType is Player, or
    /// null if there is none.
    /// </summary>
    public PlayerAI getPlayerAI() {
        PlayerAI ai = null;
        for (int i = 0; i < players.Count; i++) {
            if (players[i].aiType == AIType.Player) {
                ai = (PlayerAI)players[i];
            }
        }
        return ai;
    }

    /// <summary>
    /// Removes only the first match. A smaller players list also lowers the number of deaths
    /// playerPetDead needs before it reports a loss.
    /// </summary>
    public void removePlayerAI(string id) {
        for (int i = 0; i < players.Count; i++) {
            if (players[i].AIid == id) {
                players.Remove(players[i]);
                return;
            }
        }
    }

    /// <summary>
    /// After FightConst.searchTime it takes the next battle kind and spawns for it, posting a tips
    /// event first for boss and PVP. Other BType values spawn nothing. Whatever is in enemys
    /// afterwards is put into IDLE.
    /// </summary>
    private IEnumerator enemyReady() {
        yield return new WaitForSeconds(FightConst.searchTime);

        setBType();
        switch ( BType ) {
            case BattleFiledType.Pre_Boss: {//BOSS提示
                    MessageCenter.GetInstance().PostEvent("bossTipsEvent");
                    yield return InitEnemy();
                    break;
                }

            case BattleFiledType.Pre_PVP: {//PVP提示
                    MessageCenter.GetInstance().PostEvent("pvpTipsEvent");
                    yield return InitPvPenemy();
                    break;
                }

            case BattleFiledType.Normal://普通怪物
            case BattleFiledType.Pre_FengMoTa://开启封魔塔
            case BattleFiledType.Pre_FengMoTaBoss://开启BOSS
            case BattleFiledType.Pre_LandBoss://开启装妖之地BOSS
                yield return InitEnemy();
                break;
        }

        foreach (IAIBase ai in enemys) {
            ai.changeState(FSMTYPE.IDLE);
        }
    }

    /// <summary>
    /// Builds the start request for the given field type. roleId is read only for PVP, and the
    /// landId parameter only for PVEZS; the landId field is set later by ReceiveStartBattle. FMT
    /// never reaches the socket. It picks a random 组怪 column for the current tower step, queues
    /// Pre_FengMoTa at the front and returns after fmtGoto.
    /// </summary>
    public void SendStartBattle(int battleFieldType, string roleId = "", int landId = 0) {
        CmStartBattleField cm = new CmStartBattleField();
        cm.battleFieldType = battleFieldType;

        switch ( battleFieldType ) {
            case BattleFieldConst.PVE: cm.pveStartBattleFieldRequest = new PveStartBattleFieldRequest(); break;
            case BattleFieldConst.PVP:
                PvpStartBattleFieldRequest cmm = new PvpStartBattleFieldRequest();
                cmm.toRoleId = roleId;
                cm.pvpStartBattleFieldRequest = cmm;
                break;
            case BattleFieldConst.PVEFMT: cm.pveFmtStartBattleFieldRequest = new PveFmtStartBattleFieldRequest(); break;
            case BattleFieldConst.FMT: {
                    // Preloading waits until fighting is true; before that, initFightSync sees the
                    // queued Pre_FengMoTa through isFmt.
                    fmtId = GlobalDataManager.towerData.nowStep;

                    pool.fmtGroup = ConfigDataHelper.GetInstance().GetValue("fengMoTaTemplate",
                        fmtId.ToString(), "组怪" + UnityEngine.Random.Range(1, 4));

                    battleQueue.Insert(0, BattleFiledType.Pre_FengMoTa);

                    if ( fighting ) {
                        StartCoroutine(pool.RefreshActivityMonster(pool.fmtGroup));
                        ModelManager.instance.preloadActivityRes(pool.fmtGroup);
                    }
                }
                GotoUitl.fmtGoto();
                return;
            case BattleFieldConst.PVEZS: {
                    PveZsStartBattleFieldRequest request = new PveZsStartBattleFieldRequest();
                    request.landId = landId;
                    cm.pveZsStartBattleFieldRequest = request;
                }
                break;
        }
        SocketManager.GetInstance().SendMessage(
            (short)BattleFieldMessage.MsgType.CM_START_BATTLE_FIELD, MessageType.proto, cm, (short)BattleFieldMessage.MsgType.SM_START_BATTLE_FIELD);
    }

    /// <summary>
    /// The reply is registered as SM_START_BATTLE_FIELD, so ReceiveStartBattle handles it like a
    /// PVP start.
    /// </summary>
    public void SendRandomBattle() {
        CmRandomCompetitiveBattle cm = new CmRandomCompetitiveBattle();
        SocketManager.GetInstance().SendMessage(
            (short)BattleFieldMessage.MsgType.CM_RANDOM_COMPETITIVE_BATTLE, MessageType.proto, cm, (short)BattleFieldMessage.MsgType.SM_START_BATTLE_FIELD);
    }

    /// <summary>
    /// On failure it only shows the reply's info text. On success it queues the matching Pre_ kind.
    /// PVE appends Pre_Boss to the end and adopts the server's checkpoint id. The other kinds
    /// insert at the front and, if fighting, preload their monsters at once. For example, a queue
    /// of [Pre_Boss] becomes [Pre_PVP, Pre_Boss] after a PVP reply.
    /// </summary>
    private void ReceiveStartBattle(SocketMessage sm) {
        SmStartBattleField smStartBattleField = SocketManager.GetInstance().DeserializeProtoBuf<SmStartBattleField>(sm.data);

        if (smStartBattleField.bor) {
            switch ( smStartBattleField.battleFieldType ) {
                case BattleFieldConst.PVE: {
                    //PVE
                    PveStartBattleFieldResponse response = smStartBattleField.pveStartBattleFieldResponse;
                    int n = response.nowCheckpointId;
                    checkPointId = n;
                    battleQueue.Add(BattleFiledType.Pre_Boss);
                    MessageCenter.GetInstance().PostEvent("refreshFightInfoEvent");
                }
                break;

                case BattleFieldConst.PVP: {
                    //PVP
                    PvpStartBattleFieldResponse response = smStartBattleField.pvpStartBattleFieldResponse;
                    GlobalDataManager.competitiveData.battleCompetitiveEntryData = response.battleCompetitiveEntryData;
                    battleQueue.Insert(0, BattleFiledType.Pre_PVP);
                    MessageCenter.GetInstance().PostEvent("pvpTipsEvent");
                    GotoUitl.pvpGoto();

                    if ( fighting ) {
                        ModelManager.instance.preloadPvpRes(GlobalDataManager.competitiveData.battleCompetitiveEntryData);
                    }
                }
                break;

                case BattleFieldConst.PVEFMT: {
                    //封魔塔
                    PveFmtStartBattleFieldResponse response = smStartBattleField.pveFmtStartBattleFieldResponse;                    
                    fmtId = response.fengMoTaId;

                    // The boss column is used here, whereas the local FMT start reads a random 组怪
                    // column.
                    pool.fmtGroup = ConfigDataHelper.GetInstance().GetValue("fengMoTaTemplate" , fmtId.ToString(), "boss");
                    battleQueue.Insert(0, BattleFiledType.Pre_FengMoTaBoss);
                    
                    if ( fighting ) {
                        StartCoroutine(pool.RefreshActivityMonster(pool.fmtGroup));
                        ModelManager.instance.preloadActivityRes(pool.fmtGroup);
                    }
                    
                    GotoUitl.fmtGoto();
                }
                break;

                case BattleFieldConst.PVEZS: {
                    //装妖之地
                    PveZsStartBattleFieldResponse response = smStartBattleField.pveZsStartBattleFieldResponse;                    
                    landId = response.landId;

                    pool.zsGroup = ConfigDataHelper.GetInstance().GetValue("landTemplate", landId.ToString()  , "boss");                    
                    battleQueue.Insert(0, BattleFiledType.Pre_LandBoss);
                    
                    if ( fighting ) {
                        StartCoroutine(pool.RefreshActivityMonster(pool.zsGroup));
                        ModelManager.instance.preloadActivityRes(pool.zsGroup);
                    }
                    
                    GotoUitl.zsGoto();
                }
                break;
            }
        } else {
            FeedBackPanel.instance.ShowPanel(smStartBattleField.info, 1f);
        }
    }

    /// <summary>
    /// Maps the current -Ing kind to a field constant. Normal and every Pre_ value send nothing.
    /// FengMoTaIng maps to FMT, which SendEndBattle settles locally.
    /// </summary>
    private void SendResult(bool win) {
        switch ( BType ) {
            case BattleFiledType.BossIng:
                SendEndBattle(BattleFieldConst.PVE, win);
                break;
            case BattleFiledType.PVPIng:
                SendEndBattle(BattleFieldConst.PVP, win);
                break;
            case BattleFiledType.FengMoTaIng:
                SendEndBattle(BattleFieldConst.FMT, win);
                break;
            case BattleFiledType.FengMoTaBossIng:
                SendEndBattle(BattleFieldConst.PVEFMT, win);
                break;
            case BattleFiledType.LandBossIng:
                SendEndBattle(BattleFieldConst.PVEZS, win);
                break;
        }
    }

    /// <summary>
    /// Fills only the result block for the given type, with bor carrying win. FMT opens the tower
    /// panel and returns without sending. The end request is registered with SM_END_BATTLE_FIELD,
    /// which reaches ReceiveEndBattle.
    /// </summary>
    private void SendEndBattle(int battleFieldType, bool win) {
        CmEndBattleField cm = new CmEndBattleField();
        cm.battleFieldType = battleFieldType;

        switch ( battleFieldType ) {
            case BattleFieldConst.PVE: {
                    cm.pveEndBattleFieldRequest = new PveEndBattleFieldRequest();
                    cm.pveEndBattleFieldRequest.bor = win;
                    break;
                }

            case BattleFieldConst.PVP: {
                    cm.PvpEndBattleFieldRequest = new PvpEndBattleFieldRequest();
                    cm.PvpEndBattleFieldRequest.bor = win;
                    break;
                }


            case BattleFieldConst.PVEFMT: {
                    cm.pveFmtEndBattleFieldRequest = new PveFmtEndBattleFieldRequest();
                    cm.pveFmtEndBattleFieldRequest.bor = win;
                    break;
                }


            case BattleFieldConst.FMT:
                StartCoroutine(GotoUitl.gotoTowerPanel(win));
                return;

            case BattleFieldConst.PVEZS: {
                    cm.pveZsEndBattleFieldRequest = new PveZsEndBattleFieldRequest();
                    cm.pveZsEndBattleFieldRequest.bor = win;
                    break;
                }
        }


        SocketManager.GetInstance().SendMessage(
            (short)BattleFieldMessage.MsgType.CM_END_BATTLE_FIELD, MessageType.proto, cm, (short)BattleFieldMessage.MsgType.SM_END_BATTLE_FIELD);
    }

    /// <summary>
    /// Applies the server's end-of-battle result. Server-level failure only shows the info text.
    /// PVE success advances the chapter, shows any reward and reloads monsters for the new
    /// checkpoint. PVP shows the count panel and refreshes its tips and red point. PVEZS returns to
    /// the land panel, using -1 when the inner result failed. The guide event fires after any
    /// successful reply while the guide is on step 4.
    /// </summary>
    private void ReceiveEndBattle(SocketMessage sm) {
        SmEndBattleField smEndBattleField = SocketManager.GetInstance().DeserializeProtoBuf<SmEndBattleField>(sm.data);

        if ( smEndBattleField.bor ) {
            switch ( smEndBattleField.battleFieldType ) {
                case BattleFieldConst.PVE: {
                        //PVE
                        PveEndBattleFieldResponse response = smEndBattleField.pveEndBattleFieldResponse;
                        if (response.bor) {
                            GlobalDataManager.chapterData.nowCrossId = response.nextCheckpointId;
                            GlobalDataManager.chapterData.passCrossId = response.nowCheckpointId;
                            GlobalDataManager.chapterData.updateReceive(response.receiveCount, response.receiveSurplusTime);
                            MessageCenter.GetInstance().PostEvent("UpdateMapInfo");

                            if ( response.smDropInfo != null ) {
                                try {
                                    RewardPanel.instance.showReward(response.smDropInfo, "恭喜获得", "下一关卡", delegate() {
                                        MessageCenter.GetInstance().PostEvent("refreshChapterEvent", true);
                                    });
                                }
                                catch ( System.Exception e ) {
                                    Debug.Log(e.Message);
                                    Debug.Log(e.StackTrace);
                                    MessageCenter.GetInstance().PostEvent("refreshChapterEvent", true);
                                }
                            }

                            // Updated after the chapter data so that InitAsset, run by
                            // refreshMonster, loads effects for the new checkpoint.
                            checkPointId = GlobalDataManager.chapterData.nowCrossId;
                            StartCoroutine(refreshMonster());
                        }
                        // Posted whether or not the battle was won, with the inner result as the
                        // argument.
                        MessageCenter.GetInstance().PostEvent("refreshFightInfoEvent", response.bor);

                    }
                    break;

                case BattleFieldConst.PVP: {
                        //PVP
                        PvpEndBattleFieldResponse response = smEndBattleField.pvpEndBattleFieldResponse;
                        BattleCountPanel.instance.ShowPanel(response);
                        MessageCenter.GetInstance().PostEvent("pvpTipsEvent");
                        FennovoRedPoint.PostCompetitivePoint();
                    }
                    break;

                case BattleFieldConst.PVEFMT: {
                        //封魔塔
                        PveFmtEndBattleFieldResponse response = smEndBattleField.pveFmtEndBattleFieldResponse;
                        if ( response.bor && response.smDropInfo != null ) {
                            RewardPanel.instance.showReward(response.smDropInfo, null, null);
                        }
                    }
                    break;

                case BattleFieldConst.PVEZS: {
                        //装妖之地
                        PveZsEndBattleFieldResponse response = smEndBattleField.pveZsEndBattleFieldResponse;
                        if ( response.bor ) {
                            StartCoroutine(GotoUitl.gotoZsPanel(response.landId));
                        } else {
                            StartCoroutine(GotoUitl.gotoZsPanel(-1));
                        }
                    }
                    break;
            }

            if ( GuideManager.instance.currentStep == 4 ) {
                MessageCenter.GetInstance().PostEvent("triggerGuideEvent");
            }

        } else {
            FeedBackPanel.instance.ShowPanel(smEndBattleField.info, 1f);
        }
    }
    
    /// <summary>
    /// Reloads the pool and then the effects for the current checkPointId, in that order.
    /// </summary>
    private IEnumerator refreshMonster() {
        yield return pool.RefreshMonsters();
        yield return InitAsset();
    }

    public bool isFightPanelActive {
        get {
            return _isFightPanelActive;
        }

        // Besides storing the flag, it shows or hides scenceControl.c's GameObject whenever c is
        // not null.
        set {
            _isFightPanelActive = value;

            if (scenceControl.c != null) {
                scenceControl.c.gameObject.SetActive(value);
            }
        }
    }

    bool _isFightPanelActive = false;

    /// <summary>
    /// Runs settleTroop.execute(true) only while the troop is walking; at any other time the call
    /// does nothing.
    /// </summary>
    public void checkTroopNeedSettle() {
        if ( moving ) {
            StartCoroutine(settleTroop.execute(true));
        }
    }

    /// <summary>
    /// 开始一瞬间，敌人没有刷出时，避免相机不断切换，但非结算中
    /// </summary>
    public void startMoving(AIType aiType) {
        // AIType.All matches every member. Otherwise only members of the given type are changed.
        for (int i = 0; i < players.Count; i++) {
            if ( aiType == players[i].aiType || aiType == AIType.All ) {
                // Only the state changes, and moveTargetX is left as it is. FightBegin and
                // nextBattle, by contrast, push it one screen further.
                players[i].changeState(FSMTYPE.MOVE);
            }
        }
    }


    #region 相机跟随
    /// <summary>
    /// The tag "enemy" gives the fixed enemy point at y -2.6. Any other tag gives PlayersCenter's
    /// world x at y -3.3. Both use FightConst.HighestZ as z.
    /// </summary>
    public Vector3 getTroopCenter(string tag) {
        if ( tag == "enemy" ) {
            return new Vector3(enemyCenterX, -2.6f, FightConst.HighestZ);
        } else {
            return new Vector3(scenceControl.troopCenter.transform.position.x, -3.3f, FightConst.HighestZ);
        }
    }

    #endregion

    /// <summary>
    /// Returns the raw table entry without offsetX, so for enemies it lacks the current wave's
    /// shift.
    /// </summary>
    public Vector3 getSeatPositionBySeatId(int seatId) {
        return seatPosition[seatId];
    }


    /// <summary>
    /// Counts a PVP battle that is queued as well as one that is current, which lets initFightSync
    /// preload for it early.
    /// </summary>
    public bool isPvp {
        get {
            if ( BType == BattleFiledType.Pre_PVP ||
               BType == BattleFiledType.PVPIng ||
               battleQueue.Contains(BattleFiledType.Pre_PVP)) {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// True for a boss battle that is current or queued, checked the same way as isPvp.
    /// </summary>
    public bool isBoss {
        get {
            if ( BType == BattleFiledType.Pre_Boss ||
              BType == BattleFiledType.BossIng ||
              battleQueue.Contains(BattleFiledType.Pre_Boss)) {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Covers both the tower kinds and the tower boss kinds, each current or queued.
    /// </summary>
    public bool isFmt {
        get {
            if ( BType == BattleFiledType.Pre_FengMoTa ||
                BType == BattleFiledType.FengMoTaIng ||
                battleQueue.Contains(BattleFiledType.Pre_FengMoTa) ||

                BType == BattleFiledType.Pre_FengMoTaBoss ||
                BType == BattleFiledType.FengMoTaBossIng ||
                battleQueue.Contains(BattleFiledType.Pre_FengMoTaBoss)) {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Counts the land boss kind, current or queued.
    /// </summary>
    public bool isZS {
        get {
            if ( BType == BattleFiledType.Pre_LandBoss ||
                BType == BattleFiledType.LandBossIng ||
                battleQueue.Contains(BattleFiledType.Pre_LandBoss)) {
                return true;
            }
            return false;
        }
    }


    /// <summary>
    /// Takes the front of the queue, or Normal when it is empty. For example, [Pre_PVP, Pre_Boss]
    /// gives BType Pre_PVP and leaves [Pre_Boss].
    /// </summary>
    private void setBType() {
        if (battleQueue.Count > 0) {
            BType = battleQueue[0];
            battleQueue.RemoveAt(0);
        } else {
            BType = BattleFiledType.Normal;
        }
    }

    /// <summary>
    /// Sets BType directly and leaves battleQueue untouched.
    /// </summary>
    private void setBType(BattleFiledType type) {
        BType = type;
    }
}
