/*
 * Runs the game's overall flow by holding a StateMachine<ActorGame> that Start builds, Update
 * ticks every frame and HandleMessage feeds incoming telegrams to. The states drive the public
 * helpers here. DismReady, DismGo and CycleLoadMon chain through Invoke timers to show the go
 * panel, play the start sound and spawn one batch of monsters. DismWin scores the finished round,
 * writes ammo, medicine, grenades and armor back to the Player and hands the totals to CheckOut.
 * The last three helpers act on every ActorMonsters found under MonsterFather, either killing them
 * or messaging them to pause or resume.
 */
using UnityEngine;
///游戏状态控制类
///用于设计游戏的五大阶段: 开始 加载怪物 游戏 失败 成功
public class ActorGame : BaseGameEntity
{
	private StateMachine<ActorGame> actorGame;  //游戏状态机要操作的对象是ActorGame类
	public Easy2DControl easy2d;
	public GameInfor gameInfor;
    public GameObject MonsterFather;//包含怪物的父物体

    public UIPanelManager WarnUIManager;//警告信息UI控制器

    public int GameTime;//计时
    public int KillNum;//5记数
    public int AllKillMon;//杀敌总数
    public int HeadshotNum;//大头照记数
    public G_ACTORSTATE GameState;
	public bool isSkip;//是否跳过动画
	public bool isloop;
    public int TeachingNum = -1;
    public int CurTeachingNum = -1;
    public int HitMonNum;//打到所有怪的个数，教学字幕刷新
    public int ArrowNum;//箭头个数
    public int TeachingTextNum;//教学字幕切换
    public int TeachingSpecialNum;//怪物消失字幕切换

    public Arrow arrow;//队友箭头
    public GameObject GroupMonster;//群怪

    public WordFlash GroupDikuan;//成功失败的底框
	public bool isWaitLoadMon;
    public bool isLoad;
    public bool isWin;


	// Use this for initialization
	void Start ()
	{
		// The state flag is set before the machine is built, so the first state the machine runs
		// already sees the start phase.
		GameState = G_ACTORSTATE.G_ACTORSTATE_START;
		ReState();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// actorGame only exists after Start has called ReState; Unity runs Start before the first
		// Update, so this call has a machine to tick.
		actorGame.SMUpdate();
	}
	
	private void ReState()
	{
		//将角色的状态机实例化
		actorGame = new StateMachine<ActorGame>(this);
		// The game entity takes the fixed ACTOR_ID_GAME id, which CycleLoadMon and the monster
		// helpers use as the sender when they dispatch messages.
		base.SetID((int)ACTOR_ID.ACTOR_ID_GAME);

		actorGame.SetGlobalStateState(ActorGame_GlobalState.Instance());

		// Levels 0 and 1 begin in the teaching state, and every other level begins in the normal
		// start state.
		if(GameInfor.GetGameInfor().Game_LevelID == 0 || GameInfor.GetGameInfor().Game_LevelID == 1)
			actorGame.SetCurrentState(ActorGame_TeachingState.Instance());//实例化整个游戏的当前的状态
		else
			actorGame.SetCurrentState(ActorGame_StartState.Instance());//实例化整个游戏的当前的状态

		EntityManager.Instance().RegisterEntity(this);//在实体管理类执行这行 方便实例化后的实体的查询与直接调用 毕竟方便寻找 然后根据类别生成你设定的参数
	}

	public override bool HandleMessage(Telegram telegram)  
	{
		//传递消息到当前的状态对象进行处理
		return actorGame.HandleMessage(telegram);
	}

	public StateMachine<ActorGame> GetFSM()//将状态机传递出去 让其他类可以通过此方法再度转换状态
	{
		return actorGame;
	}

    /// <summary>执行  ready--start--加载怪物
    /// 
    /// </summary>
    public void DismReady()
    {
        // Starts the timed chain: the go panel shows for 1.5 s, then DismGo hides it and spawns
        // the first batch 0.7 s later.
        WarnUIManager.BringIn("GoPanel");
        Invoke("DismGo", 1.5f);
    }
    public void DismGo()
    {
        WarnUIManager.Dismiss();
        Invoke("CycleLoadMon", 0.7f);
        MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("GameStart_ready");
    }
    public void CycleLoadMon()
    {
        // Monster ids for this batch run from the current monster number plus 2, with the batch
        // size read from Game_Monster[level][batch]. For example, if the current number is 5 and
        // the batch holds 3, ids 7, 8 and 9 spawn. Each id takes birthPoints[0..2] in turn, so
        // GetNotRepeatedInt must return at least the batch size in entries.
        int firstID = GameInfor.GetGameInfor().Game_CurrentMonsterNum + 2;
        int endID = firstID + GameInfor.GetGameInfor().Game_Monster[GameInfor.GetGameInfor().Game_LevelID][GameInfor.GetGameInfor().Game_CurrentBatchNum];
        int[] birthPoints = GameInfor.GetNotRepeatedInt(GameInfor.GetGameInfor().Game_Monster[GameInfor.GetGameInfor().Game_LevelID][GameInfor.GetGameInfor().Game_CurrentBatchNum], easy2d.BirthPoint.Length);
        for (int i = firstID; i < endID; i++)
        {
            // Updated inside the loop so that, when the batch ends, the number holds the last id
            // spawned. In the example this is 9, so the next batch starts at 11.
            GameInfor.GetGameInfor().Game_CurrentMonsterNum = i;
            easy2d.InstantiateNpc0(i, birthPoints[i - firstID], GameInfor.GetGameInfor().Game_Difficulty);
        }
        // The next call reads the following row of the level's batch table.
        GameInfor.GetGameInfor().Game_CurrentBatchNum++;//怪批加一
        // Sent with zero delay from the game entity to itself, so the current state learns that a
        // batch has been loaded.
        MessageDispatcher.Instance().DispatchMessage(0, ID(), ID(), (int)MSG.HAVERELOAD, this);

        // Clearing the flag allows another batch to be requested at once.
        isWaitLoadMon = false;//可以连刷
    }
    /// <summary>游戏胜利或失败结算,胜利在胜利界面再触发
    /// 
    /// </summary>
    public void DismWin()
    {
        WarnUIManager.Dismiss();
        Player.GetPlayer().SetAllKillMon(AllKillMon);
        //节省当次的游戏剩余子弹和弹夹
        int Money = 0;//杀怪所得
        int AllMoney = 0;//全部击杀所得
        int SumIntegral = 100;//100分满分
        Debug.Log("KillNum" + KillNum);
        //掉款
        switch (GlobeLoadData.Difficulty)
        {
            case 0:
                // For example, difficulty 0 with LevelID 10, KillNum 5 and HeadshotNum 2 gives (1
                // + 0.5) * (500 + 40) = 810. AllMoney uses the same formula with Game_AllMonster
                // for both the kill count and the headshot count. Any difficulty other than 0, 1
                // or 2 leaves both values at 0.
                Money = (int)((1 + 5 * GlobeLoadData.LevelID / 100f) * (KillNum * 1 * SumIntegral + HeadshotNum * 0.2f * SumIntegral));

                //怪的掉落	金币=（基础值*1+关卡系数*5）*（5*1*总分值+5*大头照个数*0.2*总分值）
                AllMoney = (int)((1 + 5 * GlobeLoadData.LevelID / 100f) * (GameInfor.GetGameInfor().Game_AllMonster * 1 * SumIntegral + GameInfor.GetGameInfor().Game_AllMonster * 0.2f * SumIntegral));
                break;
            case 1:
                Money = (int)((1.5f + 10 * GlobeLoadData.LevelID / 100f) * (KillNum * 1.5f * SumIntegral + HeadshotNum * 0.3f * SumIntegral));

                //怪的掉落	金币=（基础值*1.5+关卡系数*10）*（5*1.5*总分值+5*大头照个数*0.3*总分值）
                AllMoney = (int)((1.5f + 10 * GlobeLoadData.LevelID / 100f) * (GameInfor.GetGameInfor().Game_AllMonster * 1.5f * SumIntegral + GameInfor.GetGameInfor().Game_AllMonster * 0.3f * SumIntegral));
                break;
            case 2:
                Money = (int)((2 + 15 * GlobeLoadData.LevelID / 100f) * (KillNum * 2 * SumIntegral + HeadshotNum * 0.4f * SumIntegral));

                //怪的掉落	金币=（基础值*2+关卡系数*15）*（5*2*总分值+5*大头照个数*0.4*总分值）
                AllMoney = (int)((2 + 15 * GlobeLoadData.LevelID / 100f) * (GameInfor.GetGameInfor().Game_AllMonster * 2 * SumIntegral + GameInfor.GetGameInfor().Game_AllMonster * 0.4f * SumIntegral));
                break;
        }




        //怪物个数、当前难度、SumIntegral 分值、比较关卡是否新通关  杀死怪的积分
        int Monster = 300;
        int AllIntegral = 0;
        int SumTime = 1;
        int GameLevel = 0;
        //时间和血量的积分
        Role.GetRole().Integral = (int)((1 - (Time.time - GameTime) / 60 * 0.01f) * Role.GetRole().Integral);
        Role.GetRole().Integral = (int)(Role.GetRole().Integral - (100 - Role.GetRole().RoleHP) * 0.1f);


        //往SumTime里面填写完全解决任务花的时间和自身批次上次解决任务综合。
        //除分母，应该为任务完成的所得最高分值
        //正确   完美经过时间总分：怪的数量*每个怪的分值
        SumTime = (int)(GameInfor.GetGameInfor().Game_AllMonster * Monster - (100 - Role.GetRole().RoleHP) * 0.1f * Monster);
        // This is the best score possible under the same HP and time penalties, with 300 per
        // monster. For 10 monsters, 60 HP and 120 s it is (3000 - 1200) * 0.98 = 1764.
        SumTime = (int)(SumTime * (1 - (Time.time - GameTime) / 60 * 0.01f));
        //正确   完美经过怪的数量 * 每个怪的分值 * 1.2
        AllIntegral = (int)(GameInfor.GetGameInfor().Game_AllMonster * Monster + GameInfor.GetGameInfor().Game_AllMonster * 0.2f * Monster);
        if (isWin)
        {
            // On a win, the rating is the score divided by SumTime: below 0.5 gives 1, below 0.8
            // gives 2, and anything higher gives 3. A loss always rates 0.
            if ((float)Role.GetRole().Integral / SumTime < 0.5f)
            {
                GameLevel = 1;
            }
            else if ((float)Role.GetRole().Integral / SumTime < 0.8f)
            {
                GameLevel = 2;
            }
            else
            {
                GameLevel = 3;
            }
        }
        else
        {
            GameLevel = 0;
        }
        //将单次战场的弹夹和没用完的子弹存储到总数据库
        Player.GetPlayer().SetGunBullet();
        Player.GetPlayer().SetDrugNum(Role.GetRole().Drug);
		// Grenade counts are written back only for slots marked 1 in SelectedGrenadeID.
		for(int i = 0; i < Role.role.Grenade.Length; i++)
		{
			if (Player.GetPlayer().SelectedGrenadeID[i] == 1)
			{
				Player.GetPlayer().SetGrenadeNum(i, Role.role.Grenade[i]);
			}
		}
        // The selected armor name maps to index 0–4. Any other name leaves the stored armor value
        // unchanged.
        switch (Player.GetPlayer().SelectedArmorID)
        {
            case "Armor0":
                Player.GetPlayer().SetArmorCurV(0, Role.role.RoleArmor);
                break;
            case "Armor1":
                Player.GetPlayer().SetArmorCurV(1, Role.role.RoleArmor);
                break;
            case "Armor2":
                Player.GetPlayer().SetArmorCurV(2, Role.role.RoleArmor);
                break;
            case "Armor3":
                Player.GetPlayer().SetArmorCurV(3, Role.role.RoleArmor);
                break;
            case "Armor4":
                Player.GetPlayer().SetArmorCurV(4, Role.role.RoleArmor);
                break;
        }
        if (Money != 0)
        {
            if (isWin == false)
            {
                // On a loss, kill money is halved with integer division, so 811 becomes 405.
                // AllMoney is not halved.
                Money /= 2;
            }
        }
        //往CheckOut适配器输入数据，转换到checkOut界面
        CheckOut.GetCheckOut().BrCheckOut((int)(Time.time - GameTime), KillNum <= 0 ? 0 : KillNum, HeadshotNum <= 0 ? 0 : HeadshotNum, Role.GetRole().Integral <= 0 ? 0 : Role.GetRole().Integral, AllIntegral<=0?0:AllIntegral, GameLevel<=0?0:GameLevel, Money <= 0 ? 0 : Money, AllMoney <= 0 ? 0 : AllMoney, isWin);
    }

    /// <summary>
    /// 清除场上怪物
    /// </summary>
    public void ClearAllMon()
    {
        // GetComponentsInChildren skips inactive objects by default, so only active monsters under
        // MonsterFather are killed.
        ActorMonsters[] list = MonsterFather.GetComponentsInChildren<ActorMonsters>();
        for (int i = 0; i < list.Length; i++)
        {
            list[i].Died();
        }
    }
    /// <summary>
    /// 所有怪物进入静止状态
    /// </summary>
    public void AllMonToTeaching()
    {
        ActorMonsters[] list = MonsterFather.GetComponentsInChildren<ActorMonsters>();
        for (int i = 0; i < list.Length; i++)
        {
            // Each monster gets the pause message by its own id with zero delay. AllMonContinue
            // sends the matching resume message the same way.
            MessageDispatcher.Instance().DispatchMessage(0, ID(), list[i].ID, (int)MSG.HAVETEACHINGTOMON, this);
        }
    }
    public void AllMonContinue()
    {
        ActorMonsters[] list = MonsterFather.GetComponentsInChildren<ActorMonsters>();
        for (int i = 0; i < list.Length; i++)
        {
            MessageDispatcher.Instance().DispatchMessage(0, ID(), list[i].ID, (int)MSG.HAVECONTINUETOMON, this);
        }
    }

}
