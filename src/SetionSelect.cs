/*
 * Drives the level-select map. SetFlag reads each level's difficulty and stars from Player to show
 * or hide level buttons, shade the map images and flash a newly reached map, then refreshes the
 * star totals. Start wires every button and toggle to Listener. Picking a level toggle stores its
 * number in GlobeLoadData.LevelID and enlarges the toggle; 0.2 seconds later Star.Restore shrinks
 * it back and opens the SetionGun panel through SectiongButSpe. BrSetionMode scrolls the map to
 * the highest unlocked level before bringing the panel in, and Star calls back into SetFlag after
 * unlocking a level.
 */
using UnityEngine;

public class SetionSelect : MonoBehaviour {

    //此类的静态变量
    public static SetionSelect setion = null;

    //对象面板
    public UIPanel BeingMode = null;
    public MODE mode;

    //定义关卡难度对象的数组
    public Star[] ButSpe = null;

    public UIPanelManager MenuUIManager = null; //主菜单面板管理器的声明

    public SpriteText AllStarText = null;
    public SpriteText HaveStarText = null;
    public SpriteText[] MapInforText = null;

    public SimpleSprite[] MapImage = null; //【3D地图图片】数组

    public GameObject sea = null;

    public UIInteractivePanel MapControl = null; //地图交互面板

    public GameObject button = null; //关卡按钮们

    public UIStateToggleBtn[] togBut = null; //关卡按钮们 

    public int FirstMapID;
    Vector3 airV3;

    public static string[] MapInforV = new string[] { "菜鸟们的受训基地.在这里!你将感受最直观的教学;接受最严苛的训练;体验最真实的战场!翻滚吧!菜鸟!~",
    "暴走萌妹的秘密聚集地.为暴走萌妹组织提供大量情报.这次的任务,便是捣毁这里,执行强制突击命令!",
    "繁华都市是组织头目聚集地,这个城市也有另外一个称呼“圣诞之夜”.现在组织上下达命令,对此地展开围剿,即刻执行!!",
    "暴走萌妹子的聚集地,沙漠的恶劣环境造就了这样一处隐蔽的不法之地.想要消灭他们,你只能孤军深入!",
    "一个看似平常的火车站台,却常有萌妹头目在此处流窜.组织上下达任务,对此处进行侦缉,目标是在侦察的同时缉捕那些萌妹头目!",
    "暴走萌妹组织的二号运输线路.负责长期为暴走萌妹组织运送着大量的军火及日常供给.这一次,你需要截断他们的补给线,并追查他们!!"};

    public static SetionSelect GetSetion() //定义本类的接口函数
    {
        // Finds the scene instance when accessed before Start has set setion.
        if (setion == null)
        {
            setion = (SetionSelect)FindObjectOfType(typeof(SetionSelect));
        }
        return setion;
    }

    void Start() //在游戏一开始就执行
    {
        setion = this; //指向此脚本自身

        airV3 = new Vector3();

        // Listener is attached here to the buttons under the button object and below to every
        // toggle, so one handler serves both.
        UIButton[] all = button.GetComponentsInChildren<UIButton>();
        foreach (UIButton but in all)
            but.SetValueChangedDelegate(Listener);

        togBut = GetComponentsInChildren<UIStateToggleBtn>();
        for (int i = 0; i < togBut.Length; i++)
        {
            // FirstMapID is the toggle index that FirstArr points its guide arrow at.
            if (togBut[i].name == "SectionBut_02")
            {
                FirstMapID = i;
            }
            togBut[i].SetState(0);
            togBut[i].SetValueChangedDelegate(Listener);
        }
        SetFlag();
        SetMapInfor();
        
        // The object is switched off only after SetFlag and SetMapInfor have run, so the map state
        // is ready when the panel is later shown.
        if (GetComponent<UIPanel>().deactivateAllOnDismiss == true)
        {
            gameObject.active = false; //让无需运作的部分先失效
        }
    }

    void Update()
    {

    }

    void Listener(IUIObject obj)
    {
        // Any click ends the guide arrow and removes the highlight that FirstArr set.
        MainMenu.getMainMenu().arr.End(); 
        MainMenu.getMainMenu().DisHighlight();
        MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
        //【】所有关卡按钮用的代码
        //控制一个按钮按了之后就缩大，其他的恢复原样
        if (obj.transform.GetComponent<UIStateToggleBtn>() != null && obj.name.Substring(0, 10) == "SectionBut")
        {
            // Level toggles are named like "SectionBut_02": characters 11 and 12 hold the level
            // number, so that name sets LevelID to 2. The name test runs only for objects that
            // carry a UIStateToggleBtn.
            GlobeLoadData.LevelID = int.Parse(obj.name.Substring(11,2));
            obj.transform.GetComponent<UIStateToggleBtn>().SetState(1);
            airV3.Set(1.2f, 1.2f, 1.2f);
            obj.transform.localScale = airV3;
            // Restore resets the scale after 0.2 seconds and then opens the SetionGun panel, so
            // the enlarged look lasts that long.
            obj.transform.GetComponent<Star>().Invoke("Restore", 0.2f);
        }
        //【】有关主菜单按钮的相关操作
        switch (obj.name)
        {
            case "BackBut":
                MonoSingletonDontDestroy<MusicManager>.Instance.PlayBG("首屏_背景音乐");
                MainMenu.getMainMenu().BrMainMenu();
                break;
            case "AchieveBut":
                Achievement.GetAch().BackType = 1;
                Achievement.GetAch().BrAch();
                break;
            case "MarketBut":
                Market.GetMarket().BackType = 1;
                Market.GetMarket().BrMarket();
                break;
        }
    }

    public void SectiongButSpe(int v)
    {
        SetionGun.GetSetionGun().BrSetionGun();
    }

    void SetMapInfor()
    {
        // Text slot i shows description i + 1, so entry 0 is skipped; with six descriptions, at
        // most five slots can be filled without the index running past the array.
        for (int i = 0; i < MapInforText.Length; i++)
        {
            MapInforText[i].Text = "" + MapInforV[i + 1];
        }
    }

    public int LockMaxNum;
    public void SetFlag()
    {
        // LockMaxNum ends as the highest level index whose button is shown, and stays 0 if none is
        // shown.
        LockMaxNum = 0;
        for (int i = 0; i < Player.GetPlayer().LevelDif.Length; i++)
        {
            // Indices 0 and 1 are always hidden and given no stars.
            if (i <= 1)
            {
                ButSpe[i].gameObject.active = false;
                ButSpe[i].SetStarNum(0);
            }
            else
            {
                ButSpe[i].GetComponent<UIStateToggleBtn>().SetState(1);
                ButSpe[i].SetStarNum(Player.GetPlayer().LevelStar[i]);
                // A difficulty value of 4 hides the button; any other value shows it and raises
                // LockMaxNum.
                if (Player.GetPlayer().LevelDif[i] == 4)
                {
                    ButSpe[i].gameObject.active = false;
                }
                else
                {
                    ButSpe[i].gameObject.active = true;
                    LockMaxNum = i;
                }
            }
        }

        for (int i = 0; i < MapImage.Length; i++)
        {
            // Each map image covers five levels counted from index 2. With LockMaxNum 7, (7 - 2) /
            // 5 = 1, so images 0 and 1 get the lighter 0.5 grey and the rest get 0.2 grey. Integer
            // division truncates toward zero, so LockMaxNum 0 gives -2 / 5 = 0 and image 0 is
            // still lit.
            if (i <= (LockMaxNum - 2) / 5)
            {
                MapImage[i].renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
                // Image 4 also tints the buttons under sea to the same shade.
                if (i == 4)
                {
                    UIButton[] all = sea.GetComponentsInChildren<UIButton>();
                    foreach (UIButton but in all)
                        but.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
                }
                // Fires when the highest shown level opens a new group of five, e.g. LockMaxNum 7
                // gives 5 % 5 == 0, and this image is the one after BigLevelIndex. BigLevelIndex
                // then moves to this image and the image flashes.
                if ((LockMaxNum - 2) % 5 == 0 && i == Player.GetPlayer().BigLevelIndex + 1)
                {
                    Player.GetPlayer().SetBigLevelIndex(i);
                    MapImage[i].GetComponent<WordFlash>().begin();
                }
            }
            else
            {
                MapImage[i].renderer.material.color = new Color(0.2f, 0.2f, 0.2f, 1);
                if (i == 4)
                {
                    UIButton[] all = sea.GetComponentsInChildren<UIButton>();
                    foreach (UIButton but in all)
                        but.renderer.material.color = new Color(0.2f, 0.2f, 0.2f, 1);
                }
            }
        }

        SetStarNum();
    }

    public void SetStarNum()
    {
        // The maximum is three stars for each entry in LevelStar. Reads Player.player directly, so
        // Player must already exist.
        AllStarText.Text = (Player.player.LevelStar.Length * 3).ToString();
        HaveStarText.Text = Player.player.AllStar.ToString();
    }

    public void BrSetionMode(MODE mod)
    {
        // A result of 0 means the highest shown level's x lies within the drag bounds, and the map
        // moves to -x to bring that button into view. Outside the bounds, the map is set to one of
        // the boundary positions instead.
        switch (isTwoFloatBetween(MapControl.dragBoundaryMin.x, MapControl.dragBoundaryMax.x, ButSpe[LockMaxNum].transform.localPosition.x))
        {
            case 0:
                MapControl.transform.localPosition = new Vector3(-ButSpe[LockMaxNum].transform.localPosition.x, MapControl.transform.localPosition.y, MapControl.transform.localPosition.z);
                break;
            case 1:
                MapControl.transform.localPosition = MapControl.dragBoundaryMin;
                break;
            case -1:
                MapControl.transform.localPosition = MapControl.dragBoundaryMax;
                break;
        }
        MonoSingletonDontDestroy<MusicManager>.Instance.PlayBG("战役_背景音乐");
        // MODE_BATTLE_OF dismisses the BeingMode panel and MODE_BEING brings it in; any other
        // value leaves mode unchanged.
        switch (mod)
        {
            case MODE.MODE_BATTLE_OF:
                this.BeingMode.Dismiss();
                mode = mod;
                break;
            case MODE.MODE_BEING:
                this.BeingMode.BringIn();
                mode = mod;
                break;
        }
        MenuUIManager.BringIn("SectionSelectPanel"); //在开始菜单关闭的同时让地图菜单面板呈现		
    }

    public void FirstArr()
    {
        //这里绘制一个引导箭头
        MainMenu.getMainMenu().arr.MaxNum = -1;
        // The arrow is placed 50 units left of and below the first level toggle at z -64, pointing
        // right-up. The toggle stays highlighted until the next Listener call clears it.
        MainMenu.getMainMenu().arr.Star(new Vector3(togBut[FirstMapID].transform.position.x - 50, togBut[FirstMapID].transform.position.y - 50, -64f), false, ARROW_DIR.RIGHT_UP);
        MainMenu.getMainMenu().BrHighlight(togBut[FirstMapID].gameObject);
    }

    //2.声明一个, 判断*任意浮点数* 是否位于两个浮点数之间的方法.
    public int isTwoFloatBetween(float MinF, float MaxF, float UnknownF)
    {
        // Equal or reversed bounds only log an error; the comparison still runs.
        if (MinF >= MaxF)
        {
            Debug.LogError("最小值大于or等于最大值.");
        }
        // Bounds are inclusive: the result is -1 below MinF, 1 above MaxF and 0 otherwise, so (0,
        // 10, 10) returns 0.
        if (UnknownF < MinF)
        {
            return -1;
        }
        if (UnknownF > MaxF)
        {
            return 1;
        }
        return 0;
    }
}
