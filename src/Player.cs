/*
 * Holds the player's saved progress, loadout, settings, statistics and tutorial flags. GetPlayer
 * lazily builds one shared Player, whose constructor reads every value from PlayerPrefs and falls
 * back to a default when a key is missing. Each setter writes the public field and its PlayerPrefs
 * key together, so the keys in the setters must match the keys in the constructor. Some setters
 * also rescan the data and call Achievement.JudgeAch. The ammo methods move counts between
 * Gun.gunInstance, Role and PlayerPrefs.
 */
using UnityEngine;

public class Player
{
    /// <summary>
    /// Maximum value of each armor. Its length (5) sizes ArmorIsHave and ArmorCurV, it supplies the
    /// default for ArmorCurV, and SetArmorCurV clamps to it.
    /// </summary>
    public int[] ArmorV_Up = {60,  90,  140,  260, 350 };

    public static Player player;//单列对象
    public int Money;           //金钱
    public int[] GrenadeNum;   //每种手雷的个数
    public int[] ArmorIsHave;   //每种护甲是否拥有,0没有1有，2正在被穿着
    public int SelectedPistolID; //选择的手枪ID
    public int SelectedSMGID;//选择的冲锋枪ID
    public int SelectedSnipeID; //选择的狙击枪ID
    public string SelectedArmorID;//选择的护甲ID
    public int[] SelectedGrenadeID;//选择的手雷ID

    public int[] LevelDif;//关卡是否打过，难度，0容易通过1一般2困难3登顶4未通过
    public int[] LevelStar;//关卡的星级
    public int AllStar;//总星的个数
    public int MaxLevelID;//总共通关的最高关数
    public int[] ArmorCurV;//每个护甲的当前血量值，如果为-1则没有
    public int[] CurBullet;//各个枪当前弹夹的子弹数量
    public int[] BackUpBullet;//各个枪当前备弹数量
    public float MusicV;
    public float SoundV;
    public bool isShock;
    public bool[] isLifeComplete;//5关是否全部完成
    public bool[] isAchievement;//是否获得该成就

    public int AllKillMon;
    public int LostNum;
    public int DrugNum;
    public int ReLoadingNum;
    public int UseGrenadeNum;
    public int BuyNum;
    public int DrugNumMax = 9;//最初可携带最大数量

    public int isLens;
    public int isGoggle;
    public int isUPBilling;

    public static int GrenadeUp = 9;//最大数量

    public int DemoTime;//商战DEMO时间，单位为分钟

    public bool isFirstGame;//是否是第一次启动游戏
    public bool isFirstSelectMap;//是否第一次选择地图
    public bool isTeachingReLoading;//是否引导完启动换弹教程
    public bool isTeachingHp;//是否引导滑动血量条
    public bool isTeachingDrug;//是否引导使用药品
    public bool isTeachingFire;//是否引导枪械发射
    public bool isTeachingMain;//是否引导移动摄像机教程
    public bool isTeachingGrenade;//是否引导投掷手雷
    public bool isFirstSelectGun;//是否引导初始武器更换界面
    public bool isTeachingReplaceGun;//枪械更换引导
    public bool isFirstBuyBullet;//是否第一次购买子弹
    public int BigLevelIndex;//大关卡Index
    /// <summary>
    /// 获取一个当前的Player实例
    /// 单例模式，有了就直接给，没有就new一个
    /// </summary>
    /// <returns></returns>
    public static Player GetPlayer()
    {
        // The first call runs the constructor, which reads all saved data, so
        // Achievement.AchievementInfor must be usable by then. Later calls return the same object.
        if (player == null)
        {
            player = new Player();
        }
        return player;
    }
    /// <summary>
    /// 创建Player对象的时候，从文件加载游戏数据
    /// </summary>
    public Player()
    {
        // Each tutorial and first-time flag defaults to 1 (true) when its key is missing, so a
        // fresh install shows every guide. Only a stored value of exactly 1 reads as true.
        isFirstBuyBullet = PlayerPrefs.GetInt("FirstBuyBullet", 1) == 1 ? true : false;
        isTeachingReplaceGun = PlayerPrefs.GetInt("TeachingReplaceGun", 1) == 1 ? true : false;
        isFirstSelectGun = PlayerPrefs.GetInt("FirstSelectGun", 1) == 1 ? true : false;
        isTeachingGrenade = PlayerPrefs.GetInt("TeachingGrenade", 1) == 1 ? true : false;
        isTeachingMain = PlayerPrefs.GetInt("TeachingMain", 1) == 1 ? true : false;
        isTeachingFire = PlayerPrefs.GetInt("TeachingFire", 1) == 1 ? true : false;
        isTeachingDrug = PlayerPrefs.GetInt("TeachingDrug", 1) == 1 ? true : false;
        isTeachingHp = PlayerPrefs.GetInt("TeachingHp", 1) == 1 ? true : false;
        isTeachingReLoading = PlayerPrefs.GetInt("TeachingReLoading", 1) == 1 ? true : false;
        isFirstGame = PlayerPrefs.GetInt("FirstGame", 1) == 1 ? true : false;
        isFirstSelectMap = PlayerPrefs.GetInt("FirstSelectMap", 1) == 1 ? true : false;

        // One slot per gun type, in the order pistol, rifle, sniper used by SetGunBullet(). The
        // constructor leaves these at zero; LoadGunBullet fills them.
        CurBullet = new int[3];
        BackUpBullet = new int[3];

        Money = PlayerPrefs.GetInt("Player_Money",1600);
        GrenadeNum = new int[3];
        for (int i = 0; i < GrenadeNum.Length; i++)
        {
            GrenadeNum[i] = PlayerPrefs.GetInt("Player_Grenade" + i, 0);//默认数量改成零个
        }
        // By default armor 0 is owned (1) and the rest are not (0).
        ArmorIsHave = new int[ArmorV_Up.Length];
        for (int i = 0; i < ArmorIsHave.Length; i++)
        {
            ArmorIsHave[i] = PlayerPrefs.GetInt("Player_ArmorIsHave"+i, i == 0 ? 1 : 0);
        }
        ArmorCurV = new int[ArmorV_Up.Length];
        for (int i = 0; i < ArmorCurV.Length; i++)
        {
            // A missing key starts the armor at full value, e.g. armor 2 starts at ArmorV_Up[2] =
            // 140.
            ArmorCurV[i] = PlayerPrefs.GetInt("Player_ArmorCurV" + i, ArmorV_Up[i]);
        }
        SelectedGrenadeID = new int[3];
        for (int i = 0; i < SelectedGrenadeID.Length; i++)
        {
            // By default slot 0 is selected (1) and the other grenade slots are not (0).
            SelectedGrenadeID[i] = PlayerPrefs.GetInt("Player_SEDGrenadeID" + i, i == 0 ? 1 : 0);
        }
        
        SelectedPistolID = PlayerPrefs.GetInt("Player_SEDPistolID",32);//改变默认枪械
        SelectedSMGID = PlayerPrefs.GetInt("Player_SEDSMGID", 0);
        SelectedSnipeID = PlayerPrefs.GetInt("Player_SEDSnipeID", 48);//改变默认枪械
        SelectedArmorID = PlayerPrefs.GetString("Player_SEDArmorID","Armor0");
        // The 27 levels default to 4 (not passed). Level index 2 is turned from 4 into 0 only in
        // memory, so it always counts as available, and MaxLevelID defaults to 2 to match.
        LevelDif = new int[27];
        for (int i = 0; i < LevelDif.Length; i++)
        {
            LevelDif[i] = PlayerPrefs.GetInt("Player_LevelDif"+i, 4);
            if (i == 2)
            {
                if (LevelDif[i] == 4)
                {
                    LevelDif[i] = 0;
                }
            }
        }
        LevelStar = new int[27];
        // AllStar is a sum over all levels, e.g. stars 3, 2 and 0 elsewhere give 5.
        AllStar = 0;
        for (int i = 0; i < LevelStar.Length; i++)
        {
            LevelStar[i] = PlayerPrefs.GetInt("Player_LevelStar" + i, 0);
            AllStar += LevelStar[i];
        }
        MaxLevelID = PlayerPrefs.GetInt("Player_MaxLevelID", 2);
        MusicV = PlayerPrefs.GetFloat("Player_MusicV", 1f);
        SoundV = PlayerPrefs.GetFloat("Player_SoundV",1f);
        // Vibration defaults to on; only a stored 1 reads as true.
        if (PlayerPrefs.GetInt("Player_isShock", 1) == 1)
        {
            isShock = true;
        }
        else
        {
            isShock = false;
        }
        isLifeComplete = new bool[5];
        for (int i = 0; i < isLifeComplete.Length; i++)
        {
            if (PlayerPrefs.GetInt("Player_isLifeComplete" + i, 0) == 0)
            {
                isLifeComplete[i] = false;
            }
            else
            {
                isLifeComplete[i] = true;
            }
        }
        // Sized from Achievement.AchievementInfor, so a saved flag whose index lies beyond that
        // length is never read.
        isAchievement = new bool[Achievement.AchievementInfor.Length];
        for (int i = 0; i < isAchievement.Length; i++)
        {
            if (PlayerPrefs.GetInt("Player_isAchievement" + i, 0) == 0)
            {
                isAchievement[i] = false;
            }
            else
            {
                isAchievement[i] = true;
            }
        }
        AllKillMon = PlayerPrefs.GetInt("Player_AllKillMon", 0);
        LostNum = PlayerPrefs.GetInt("Player_LostNum", 0);
        ReLoadingNum = PlayerPrefs.GetInt("Player_ReLoadingNum", 0);
        DrugNum = PlayerPrefs.GetInt("Player_DrugNum", 0);
        UseGrenadeNum = PlayerPrefs.GetInt("Player_UseGrenadeNum", 0);
        BuyNum = PlayerPrefs.GetInt("Player_BuyNum", 0);
        isLens = PlayerPrefs.GetInt("Player_isLens", 0);
        isGoggle = PlayerPrefs.GetInt("Player_isGoggle",0);
        isUPBilling = PlayerPrefs.GetInt("Player_isUPBilling",0);

        DemoTime = PlayerPrefs.GetInt("Player_DemoTime",0);

        BigLevelIndex = PlayerPrefs.GetInt("Player_BigLevelIndex", 0);
    }

    /// <summary>
    /// 设置大关卡Index
    /// </summary>
    /// <param name="index"></param>
    public void SetBigLevelIndex(int index)
    {
        // Like the other setters below, this does no range check and writes the value straight to
        // the field and to PlayerPrefs.
        BigLevelIndex=index ;
        PlayerPrefs.SetInt("Player_BigLevelIndex", index);
    }


    /// <summary>
    /// 设置第一次购买子弹过没有
    /// </summary>
    /// <param name="tf"></param>
    public void SetFirstBuyBullet(bool tf)
    {
        isFirstBuyBullet = tf;
        PlayerPrefs.SetInt("FirstBuyBullet", tf ? 1:0);
    }

    /// <summary>
    /// 设置换枪切换引导
    /// </summary>
    /// <param name="tf"></param>
    public void SetTeachingReplaceGun(bool tf)
    {
        isTeachingReplaceGun = tf;
        PlayerPrefs.SetInt("TeachingReplaceGun", tf ? 1 : 0);
    }
    /// <summary>
    /// 设置第一次到达枪械选择界面
    /// </summary>
    /// <param name="tf"></param>
    public void SetFirstSelectGun(bool tf)
    {
        isFirstSelectGun = tf;
        PlayerPrefs.SetInt("FirstSelectGun", tf ? 1 : 0);
    }
    /// <summary>
    /// 设置手雷投掷引导过与否
    /// </summary>
    /// <param name="tf"></param>
    public void SetTeachingGrenade(bool tf)
    {
        isTeachingGrenade = tf;
        PlayerPrefs.SetInt("TeachingGrenade", tf ? 1 : 0);
    }
    /// <summary>
    /// 设置主角移动及变换引导完成与否
    /// </summary>
    /// <param name="tf"></param>
    public void SetTeachingMain(bool tf)
    {
        isTeachingMain = tf;
        PlayerPrefs.SetInt("TeachingMain", tf ? 1 : 0);
    }
    /// <summary>
    /// 枪械发射引导
    /// </summary>
    /// <param name="tf"></param>
    public void SetTeachingFire(bool tf)
    {
        isTeachingFire = tf;
        PlayerPrefs.SetInt("TeachingFire", tf ? 1 : 0);
    }
    /// <summary>
    /// 药品引导
    /// </summary>
    /// <param name="tf"></param>
    public void SetTeachingDrug(bool tf)
    {
        isTeachingDrug = tf;
        PlayerPrefs.SetInt("TeachingDrug", tf ? 1 : 0);
    }
    /// <summary>
    /// 滑动改变血量值引导
    /// </summary>
    /// <param name="tf"></param>
    public void SetTechingHp(bool tf)
    {
        isTeachingHp = tf;
        PlayerPrefs.SetInt("TeachingHp", tf ? 1 : 0);
    }
    /// <summary>
    /// 换弹引导
    /// </summary>
    /// <param name="tf"></param>
    public void SetTechingReLoading(bool tf)
    {
        isTeachingReLoading = tf;
        PlayerPrefs.SetInt("TeachingReLoading", tf ? 1 : 0);
    }
    /// <summary>
    /// 是否是第一次选择地图
    /// </summary>
    /// <param name="tf"></param>
    public void SetFirstSelectMap(bool tf)
    {
        isFirstSelectMap = tf;
        PlayerPrefs.SetInt("FirstSelectMap", tf ? 1 : 0);
    }
    /// <summary>
    /// 游戏结束前，设置是否为第一次启动游戏
    /// </summary>
    /// <param name="tf"></param>
    public void SetFirstGame(bool tf)
    {
        isFirstGame = tf;
        PlayerPrefs.SetInt("FirstGame", tf ? 1 : 0);
    }

    public void SetDemoTime(int T)
    {
        PlayerPrefs.SetInt("Player_DemoTime", T);
        DemoTime=T;
    }
    public void SetIsUPBilling(int isUP)
    {
        PlayerPrefs.SetInt("Player_isUPBilling", isUP);
        isUPBilling = isUP;
    }
    public void SetIsLens(int Lens)
    {
        PlayerPrefs.SetInt("Player_isLens", Lens);
        isLens = Lens;
    }
    public void SetIsGoggle(int Goggle)
    {
        PlayerPrefs.SetInt("Player_isGoggle", Goggle);
        isGoggle = Goggle;
    }
    public void SetBuyNum(int Num)
    {
        PlayerPrefs.SetInt("Player_BuyNum", Num);
        BuyNum = Num;
    }
    public void SetUseGrenadeNum(int Num)
    {
        PlayerPrefs.SetInt("Player_UseGrenadeNum", Num);
        UseGrenadeNum = Num;
    }
    public void SetDrugNum(int Num)
    {
        PlayerPrefs.SetInt("Player_DrugNum",Num);
        DrugNum = Num;
    }
    public void SetReLoadingNum(int Num)
    {
        PlayerPrefs.SetInt("Player_ReLoadingNum",Num );
        ReLoadingNum = Num;
    }
    public void SetLostNum(int Num)
    {
        PlayerPrefs.SetInt("Player_LostNum",Num);
        LostNum = Num;
    }
    public void SetAllKillMon( int Num )
    {
        PlayerPrefs.SetInt("Player_AllKillMon", Num);
        AllKillMon = Num;
    }
    /// <summary>
    /// Any nonzero TorF reads as true. PlayerPrefs is written before the array access, so an ID
    /// outside isAchievement throws only after the key has been stored.
    /// </summary>
    public void SetIsAch(int ID,int TorF)
    {
        PlayerPrefs.SetInt("Player_isAchievement"+ID,TorF);
        if (TorF == 0)
        {
            isAchievement[ID] = false;
        }
        else
        {
            isAchievement[ID] = true;
        }
    }
    public void SetIsLife(int ID,int TorF)
    {
        PlayerPrefs.SetInt("Player_isLifeComplete"+ID, TorF);
        if (TorF == 0)
        {
            isLifeComplete[ID] = false;
        }
        else
        {
            isLifeComplete[ID] = true;
        }
        // isLifeAch stays true only while every entry is true and never turns back once false,
        // e.g. [T,T,F,T,T] gives false. When all five are complete, achievement 29 is judged on
        // every call, repeats included.
        bool isLifeAch = true;
        for (int i = 0; i < isLifeComplete.Length; i++)
        {
            if(isLifeComplete[i] && isLifeAch)
            {
                isLifeAch = true;
            }else
            {
                isLifeAch = false;
            }
        }
        if(isLifeAch)
        {
            Achievement.JudgeAch(29);
        }
    }
    /// <summary>
    /// 设置背景音乐的音量
    /// </summary>
    /// <param name="V"></param>
    public void SetMusicV(float V)
    {
        MusicV = V;
        PlayerPrefs.SetFloat("Player_MusicV", V);
    }
    public void SetSoundV(float V)
    {
        SoundV = V;
        PlayerPrefs.SetFloat("Player_SoundV", V);
    }
    public void SetIsShock(bool V)
    {
        if (V)
        {
            isShock = true;
            PlayerPrefs.SetInt("Player_isShock", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Player_isShock", 0);
            isShock = false;
        }
    }

    /// <summary>
    /// Slots 0 to 2 read keys built from Gun.gunInstance[i]'s gun ID. A missing key gives a full
    /// magazine or full spare ammo. This needs at least three entries in Gun.gunInstance.
    /// </summary>
    public void LoadGunBullet()
    {
        for (int i = 0; i < CurBullet.Length; i++)
        {
			CurBullet[i] = PlayerPrefs.GetInt("CurBullet" + Gun.gunInstance[i].GetGunID(),Gun.gunInstance[i].GetGunMC());
        }
        for (int i = 0; i < BackUpBullet.Length; i++)
        {
			BackUpBullet[i] = PlayerPrefs.GetInt("BackUpBullet" + Gun.gunInstance[i].GetGunID(), Gun.gunInstance[i].GetGunMC_spare_up());
        }
    }
    /// <summary>
    /// Reads the saved count directly by GunInfor.ID and leaves CurBullet untouched. A missing key
    /// defaults to the magazine size MC_up.
    /// </summary>
    public int GetGunBullet(GunInfor gi)
    {
        return PlayerPrefs.GetInt("CurBullet" + gi.ID,gi.MC_up);
    }
    public int GetGunBackUpBullet(GunInfor gi)
    {
        return PlayerPrefs.GetInt("BackUpBullet" + gi.ID, gi.MC_spare_up);
    }
    /// <summary>
    /// Clamps only the upper end, e.g. MC_up 30 and v 45 stores 30. It writes PlayerPrefs only, not
    /// CurBullet.
    /// </summary>
    public void SetGunBullet(GunInfor gi,int v)
    {
        int theValue = v;
        if (theValue > gi.MC_up)
        {
            theValue = gi.MC_up;
        }
        PlayerPrefs.SetInt("CurBullet" + gi.ID,theValue );
    }
    public void SetGunBackUpBullet(GunInfor gi, int v)
    {
        int theValue = v;
        if (theValue > gi.MC_spare_up)
        {
            theValue = gi.MC_spare_up;
        }
        PlayerPrefs.SetInt("BackUpBullet" + gi.ID,theValue );
    }
    /// <summary>
    /// Copies the current and spare counts from Role into the arrays and into PlayerPrefs under the
    /// same keys LoadGunBullet reads, so the two round-trip. Unlike the GunInfor overloads, this
    /// does not clamp.
    /// </summary>
    public void SetGunBullet()
    {
        for (int i = 0; i < CurBullet.Length; i++)
        {
            int theValue = 0;
            switch (i)
            {
                case (0):
                    theValue = Role.GetRole().PistolCurrentBullet;
                    break;
                case (1):
                    theValue = Role.GetRole().RifleCurrentBullet;
                    break;
                case (2):
                    theValue = Role.GetRole().SnipeCurrentBullet;
                    break;
            }
            CurBullet[i] = theValue;
			PlayerPrefs.SetInt("CurBullet" + Gun.gunInstance[i].GetGunID(), theValue);
        }
        for (int i = 0; i < BackUpBullet.Length; i++)
        {
            int theValue = 0;
            switch (i)
            {
                case (0):
                    theValue = Role.GetRole().PistolBullet;
                    break;
                case (1):
                    theValue = Role.GetRole().RifleBullet;
                    break;
                case (2):
                    theValue = Role.GetRole().SnipeBullet;
                    break;
            }
            BackUpBullet[i] = theValue;
			PlayerPrefs.SetInt("BackUpBullet" + Gun.gunInstance[i].GetGunID(), theValue);
        }
    }
    public void SetMaxLevelID(int Value)
    {
        MaxLevelID = Value;
        PlayerPrefs.SetInt("Player_MaxLevelID", Value);
    }
    public void SetLevelDif(int ID,int Value)
    {
        LevelDif[ID] = Value;
        PlayerPrefs.SetInt("Player_LevelDif" + ID, Value);
        // a1, a2 and a3 stay true only if every level has a difficulty of at least 1, 2 or 3 and
        // is not 4 (not passed). One unpassed level clears all three.
        bool a1 = true;
        bool a2 = true;
        bool a3 = true;
        for (int i = 0; i < LevelDif.Length; i++ )
        {
            if (LevelDif[i] >= 1&&LevelDif[i]!=4 && a1)
            {
                a1 = true;
            }
            else
            {
                a1 = false;
            }
            if (LevelDif[i] >= 2 && LevelDif[i] != 4 && a2)
            {
                a2 = true;
            }
            else
            {
                a2 = false;
            }
            if (LevelDif[i] >= 3 && LevelDif[i] != 4 && a3)
            {
                a3 = true;
            }
            else
            {
                a3 = false;
            }
        }
        // E.g. every level at 2 makes a1 and a2 true, so achievements 26 and 27 are judged and 28
        // is not. Since 3 is the highest passed value, a3 needs every level at 3.
        if (a1)
        {
            Achievement.JudgeAch(26);
        }
        if (a2)
        {
            Achievement.JudgeAch(27);
        }
        if (a3)
        {
            Achievement.JudgeAch(28);
        }
    }
    public void SetLevelStar(int ID,int Value)
    {
        LevelStar[ID] = Value;
        PlayerPrefs.SetInt("Player_LevelStar" + ID, Value);
        // Recounted in full instead of adjusted by a difference, so writing a level's stars again
        // does not count them twice.
        AllStar = 0;
        for (int i = 0; i < LevelStar.Length; i++)
        {
            AllStar+=LevelStar[i];
        }
    }
    public void SetMoney(int Value)
    {
        // Strictly greater, so exactly 1000000 does not judge achievement 25. The check runs
        // before the value is stored.
        if (Value > 1000000)
        {
            Achievement.JudgeAch(25);
        }
        Money = Value;
        PlayerPrefs.SetInt("Player_Money",Value);
    }
    public void SetGrenadeNum(int Type,int Value)
    {
        GrenadeNum[Type] = Value;
        PlayerPrefs.SetInt("Player_Grenade" + Type, Value);
    }
    public void SetGunIsHave(int ID,int IsHave)
    {
        // The entry is read from the list, changed, then removed and reinserted at the same ID, so
        // the list keeps its order and length. The key here has no "Player_" prefix.
        GunInfor g = (GunInfor)LoadGunInfor.GetAllGun()[ID];
        g.isHave = IsHave;
        LoadGunInfor.GetAllGun().RemoveAt(ID);
        LoadGunInfor.GetAllGun().Insert(ID,g);
        PlayerPrefs.SetInt("GunIsHave" + ID, IsHave);
    }
    public void SetArmorIsHave(int ID,int IsHave)
    {
        ArmorIsHave[ID] = IsHave;
        PlayerPrefs.SetInt("Player_ArmorIsHave" + ID , IsHave);
    }
    public void SetSEDGrenadeID(int ID,int IsUse)
    {
        SelectedGrenadeID[ID] = IsUse;
        PlayerPrefs.SetInt("Player_SEDGrenadeID" + ID, IsUse);
    }
    public void SetSEDPistolID(int ID)
    {
        SelectedPistolID = ID;
        PlayerPrefs.SetInt("Player_SEDPistolID", ID);
    }
    public void SetSEDSMGID(int ID)
    {
        SelectedSMGID = ID;
        PlayerPrefs.SetInt("Player_SEDSMGID", ID);
    }
    public void SetSEDSnipeID(int ID)
    {
        SelectedSnipeID = ID;
        PlayerPrefs.SetInt("Player_SEDSnipeID", ID);
    }
    public void SetSEDArmorID(string Name)
    {
        Debug.Log("调用 == "+Name);
        SelectedArmorID = Name;
        PlayerPrefs.SetString("Player_SEDArmorID", Name);
    }
    /// <summary>
    /// Clamped to the armor's maximum, e.g. ID 1 with V 120 stores 90. There is no lower bound.
    /// </summary>
    public void SetArmorCurV(int ID,int V)
    {
        int theValue = V;
        if (theValue > ArmorV_Up[ID])
        {
            theValue = ArmorV_Up[ID];
        }
        ArmorCurV[ID] = theValue;
        PlayerPrefs.SetInt("Player_ArmorCurV" + ID, theValue);
    }
}
