/*
 * Drives a menu screen: Start gathers every child UIButton, records the indices of three by name,
 * sends all their clicks to Listener, starts background music and may begin a tutorial chain based
 * on player flags. Update handles the Android back key and applies a level result once
 * GlobeLoadData.BrPanelName reads "SectionSelectPanel". Tutorial steps advance by swapping the
 * delegate on TC.NextBut. BrHighlight, JustHighlight and DisHighlight share the LastHighlight
 * fields so each call can put the previously lifted object back.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	/// <summary>
	/// Set by Start, or found lazily by getMainMenu if asked for before Start runs.
	/// </summary>
	public static MainMenu menu;
	
	public UIPanel 	    ModePanel;
	public SimpleSprite RoleImage;
	public UIPanelManager MenuUIManager;
	public UIPanel 		AboutButPanel;
	public UIPanel 		HelpButPanel;
	public UIPanel 		SiteButPanel;
	
	public Arrow arr;
	
	//记录新手指示
	int StartButId;
	int WarModeButId;
	int MarketButId;
	
	//高亮显示
	public GameObject Highlight;
	/// <summary>
	/// Filled in Start; FirstArr, PointingStart and Listener_Welcome_Two index it, so they must run
	/// after Start.
	/// </summary>
	UIButton[] but;
	
	/// <summary>
	/// Toggle flags for the mode panel and the three system panels, kept in step by Listener,
	/// SpeListener and BrMainMenu.
	/// </summary>
	public bool isMode;
	public bool isSystem;
	
	/// <summary>
	/// Scratch vector reused by RandomRoleImage for the sprite scale.
	/// </summary>
	public Vector3 airV3;
	
	public TeachingControl TC;
	
	/// <summary>
	/// The last object lifted by BrHighlight and its original local position, kept so the next
	/// highlight call can restore it.
	/// </summary>
	public bool isLastHighlight;
	public GameObject LastHighlight;
	Vector3 LastHighlightPos;
	
	public static MainMenu getMainMenu()
	{
		if(menu==null)
		{
			menu=(MainMenu)FindObjectOfType(typeof(MainMenu));
		}
		return menu;
	}
	
	void Start () {
		Screen.sleepTimeout 	= SleepTimeout.NeverSleep;
		
		//限制帧频
		Application.targetFrameRate = 40;		
		airV3				    = new Vector3();
		
		but						= this.GetComponentsInChildren<UIButton>();
		// With duplicate button names the last matching index wins.
		for(int i=0;i<but.Length;i++)
		{
			if(but[i].name=="StartGameBut")
			{
				StartButId = i;
			}
			
			if(but[i].name=="WarModeBut")
			{
				WarModeButId = i;
			}
			
			if(but[i].name=="MarketBut")
			{
				MarketButId = i;
			}
			but[i].SetValueChangedDelegate (Listener);
		}
		
		menu					= this;
		
		MonoSingletonDontDestroy<MusicManager>.Instance.PlayBG("首屏_背景音乐");
		
		//检测是否第一次启动游戏
		if(Player.GetPlayer().isFirstGame)
		{
			Welcome();
		}
		else if(Player.GetPlayer().isTeachingMain)
		{
			PointingStart();
		}
	}
	
	void Update () {
		if(Application.platform==RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			if(GlobeLoadData.isBilling)
			{
				if(!GlobeLoadData.isGameExit)
				{
					CmBillingAndroid.Instance.ExitWithUI("Billing", "Exit");
					GlobeLoadData.isGameExit = true;
				}
			}
			else
			{
				Warning.GetWarning().BrYON("退出游戏","确定退出游戏？？？",1);
			}
		}
		
		// Clearing the name means the result block runs once per return, not every frame.
		if(GlobeLoadData.BrPanelName=="SectionSelectPanel")
		{
			GlobeLoadData.BrPanelName = string.Empty;
			if(GlobeLoadData.GameMode==MODE.MODE_BEING)
			{
				if(GlobeLoadData.isLifeWin)
				{
					Debug.Log("");
					// Groups levels in fives: LevelID 1 to 5 gives (5..9)/5-1 = 0, LevelID 6 gives
					// 10/5-1 = 1.
					Player.GetPlayer().SetIsLife((GlobeLoadData.LevelID+4)/5 - 1,1);
					BeingMode.GetBM().SetisLifeComplete();
				}
				Debug.Log("生存模式胜利 : "+GlobeLoadData.LevelID);
				SetionSelect.GetSetion().BrSetionMode(MODE.MODE_BEING);
			}
			else
			{
				SetionSelect.GetSetion().BrSetionMode(MODE.MODE_BATTLE_OF);
				
				// A StarLevel of 0 records nothing; otherwise a stored difficulty of 0 always
				// advances, 1 needs at least 2 stars and 2 needs 3 stars, and the new value is
				// Difficulty+1 rather than the stored value plus one.
				if(GlobeLoadData.StarLevel!=0)
				{
					if(Player.GetPlayer().LevelDif[GlobeLoadData.LevelID] == 0)
					{
						Player.GetPlayer().SetLevelDif(GlobeLoadData.LevelID,GlobeLoadData.Difficulty+1);
					}
					else if(Player.GetPlayer().LevelDif[GlobeLoadData.LevelID] == 1 && GlobeLoadData.StarLevel >= 2)
					{
						Player.GetPlayer().SetLevelDif(GlobeLoadData.LevelID,GlobeLoadData.Difficulty+1);
					}
					else if(Player.GetPlayer().LevelDif[GlobeLoadData.LevelID] == 2 && GlobeLoadData.StarLevel >= 3)
					{
						Player.GetPlayer().SetLevelDif(GlobeLoadData.LevelID,GlobeLoadData.Difficulty+1);
					}
					
					SetionSelect.GetSetion().ButSpe[GlobeLoadData.LevelID].
										PlayStarSpecial(GlobeLoadData.StarLevel,GlobeLoadData.LevelID);
					Player.GetPlayer().SetLevelStar(GlobeLoadData.LevelID,GlobeLoadData.StarLevel);
					SetionSelect.GetSetion().SetFlag();
				}
			}
		}
	}
	
	void Listener(IUIObject obj) {
		
		//播放按钮点击声
		MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
		
		// Any button clears the main tutorial flag, but only the start button schedules FirstArr;
		// Invoke looks it up by name, so renaming FirstArr breaks this.
		if(obj.name=="StartGameBut" && Player.GetPlayer().isTeachingMain && !Player.GetPlayer().isFirstGame)
		{
			Player.GetPlayer().SetTeachingMain(false);
			Invoke("FirstArr",1.1f);
		}
		else if(obj.name!="StartGameBut" && Player.GetPlayer().isTeachingMain && !Player.GetPlayer().isFirstGame)
		{
			Player.GetPlayer().SetTeachingMain(false);
		}
		// Runs for every click before the switch, so any active arrow ends first.
		arr.End();
		
		switch(obj.name)
		{
		case "Exit":
			if(GlobeLoadData.isBilling)
			{
				if(!GlobeLoadData.isGameExit)
				{
					CmBillingAndroid.Instance.ExitWithUI("Billing", "Exit");
					GlobeLoadData.isGameExit = true;
				}
			}
			else
			{
				Warning.GetWarning().BrYON("退出游戏","确定退出游戏？？？",1);
			}
			break;
		case "AboutBut":
			About_and_Help.getA_and_H().BrA_and_H(true);
			break;
		case "HelpBut":
			About_and_Help.getA_and_H().BrA_and_H(false);
			break;
		case "AchieveBut":
			Achievement.GetAch().BackType = 0;
			Achievement.GetAch().BrAch();
			break;
		case "DataBaseBut":
			break;
		case "MoreGameBut":
			if(GlobeLoadData.isBilling)
			{
				CmBillingAndroid.Instance.ShowMoreGames();
			}
			break;
		case "StartGameBut":
			// Repeated presses alternate between showing and hiding the mode panel.
			if(!isMode)
			{
				ModePanel.BringIn();
				isMode = true;
			}
			else
			{
				ModePanel.Dismiss();
				isMode = false;
			}
			break;
		case "SystemBut":
			if(!isSystem)
			{
				AboutButPanel.BringIn();
				HelpButPanel.BringIn();
				SiteButPanel.BringIn();
				isSystem = true;
			}
			else
			{
				AboutButPanel.Dismiss();
				HelpButPanel.Dismiss();
				SiteButPanel.Dismiss();
				isSystem = false;
			}
			break;
		case "SiteBut":
			Site.getSite().BrSite();
			break;
		case "MarketBut":
			
			//检测是否第一次启动游戏
			if(Player.GetPlayer().isFirstGame)
			{
				// On a first game the market opens on tab 1 with the first list item lifted and
				// the list locked; Arr_Item is then called 0.1 s later through Invoke by name.
				Market.GetMarket().TabGroup[1].Value = true;
				Market.GetMarket().MarketUIManager.BringIn("SMGPanel");
				BrHighlight(Market.GetMarket().SMGList.GetItem(0).transform.Find("Item_00").gameObject);
				Market.GetMarket().SMGList.controlIsEnabled = false;
				Invoke("Arr_Item",0.1f);
			}
						
			// Runs for every market press, tutorial or not.
			Market.GetMarket().BackType = 0;
			Market.GetMarket().BrMarket();
			break;
		case "BeingModeBut":
			GlobeLoadData.GameMode = MODE.MODE_BEING;
			SetionSelect.GetSetion().BrSetionMode(MODE.MODE_BEING);
			
			if(Player.GetPlayer().isFirstSelectMap)
			{
				arr.End();
			}
			break;
		case "WarModeBut":
			GlobeLoadData.GameMode = MODE.MODE_BATTLE_OF;
			SetionSelect.GetSetion().BrSetionMode(MODE.MODE_BATTLE_OF);
			
			// The flag is cleared right after, so the map tutorial starts only once.
			if(Player.GetPlayer().isFirstSelectMap)
			{
				arr.End();
				First_SelectMap();
				Player.GetPlayer().SetFirstSelectMap(false);
			}
			break;
		}
	}
	
	//特殊要求的监听
	public void SpeListener(string ButName)
	{
		// Unlike Listener, this only opens panels, plays no sound and leaves the tutorial flags
		// and the arrow untouched.
		switch(ButName)
		{
		case "AboutBut":
			break;
		case "HelpBut":
			break;
		case "AchieveBut":
			Achievement.GetAch().BrAch();
			break;
		case "DataBaseBut":
			break;
		case "MoreGameBut":
			break;
		case "StartGameBut":
			ModePanel.BringIn();
			isMode = true;
			break;
		case "SystemBut":
			AboutButPanel.BringIn();
			HelpButPanel.BringIn();
			SiteButPanel.BringIn();
			isSystem = true;
			break;
		case "SiteBut":
			Site.getSite().BrSite();
			break;
		case "MarketBut":
			Market.GetMarket().BrMarket();
			break;
		}
	}
	
	//随机Role手办
	void RandomRoleImage()
	{
		// Integer Random.Range excludes the upper bound, so RId is 0 to 3.
		int RId = Random.Range(0,4);
		Texture2D texRoleImage  = Resources.Load("GameMenu/RoleImage_"+RId) as Texture2D;
		RoleImage.transform.renderer.material.mainTexture = texRoleImage;
		texRoleImage            = null;
		Resources.UnloadAsset(texRoleImage);
		
		// Divides the table size by the sprite's own size so the scale yields that size.
		airV3.Set(GameGlobalInfor.RoleImageX_Y[RId,0]/RoleImage.width,
				  GameGlobalInfor.RoleImageX_Y[RId,1]/RoleImage.height,
				  1);
		RoleImage.transform.localScale  = airV3;
	}
	
	//回到主菜单
	public void BrMainMenu()
	{
		ModePanel.Dismiss();
		isMode = false;
		AboutButPanel.Dismiss();
		HelpButPanel.Dismiss();
		SiteButPanel.Dismiss();
		isSystem = false;
		MenuUIManager.BringIn("MainMenu");
	}
	
	//第一次启动游戏 指示开始
	
	public void FirstArr()
	{
		// Places the arrow 80 units right of and 50 below the war mode button.
		arr.MaxNum = -1;
		arr.Star(new Vector3(but[WarModeButId].transform.position.x+80,but[WarModeButId].transform.position.y-50,-64),false,ARROW_DIR.LEFT_UP);
	}
	
	//高亮显示GameObject
	public void BrHighlight(GameObject gob)
	{
		// Puts the previous object back before lifting a new one.
		if(isLastHighlight)
		{
			LastHighlight.transform.localPosition = LastHighlightPos;
		}
		
		isLastHighlight = true;
		LastHighlight = gob;
		LastHighlightPos	= gob.transform.localPosition;
		
		// With an unscaled, unrotated parent the object's world z becomes -62, two units below the
		// Highlight at -60: parent z -10 and local z 5 give world -5, b = -62+5+5 = -52, world
		// -10-52 = -62.
		float b = -62 - gob.transform.position.z + gob.transform.localPosition.z;
		gob.transform.localPosition = new Vector3(gob.transform.localPosition.x,gob.transform.localPosition.y, b);
		
		//修改Highlight
		Highlight.transform.position   = new Vector3(0,0,-60);
	}
	
	//无被提亮目标的高亮
	public void JustHighlight()
	{
		// Does not clear isLastHighlight, so a later call restores the same object again.
		if(isLastHighlight)
		{
			LastHighlight.transform.localPosition = LastHighlightPos;
		}
		Highlight.transform.position   = new Vector3(0,0,-60);
	}
	
	//删除高亮
	public void DisHighlight()
	{
		if(isLastHighlight)
		{
			LastHighlight.transform.localPosition = LastHighlightPos;
		}
		
		isLastHighlight = false;
		// Moves the Highlight to x -1500 instead of disabling it.
		Highlight.transform.position   = new Vector3(-1500,0,-60);
	}
	
	//指向开始游戏按钮
	public void PointingStart()
	{
		arr.MaxNum = -1;
		arr.Star(new Vector3(but[StartButId].transform.position.x+80,but[StartButId].transform.position.y+60,-64),false,ARROW_DIR.LEFT_DWON);
	}
	
	//欢迎界面
	public void Welcome()
	{
		// First step of the welcome chain; each later step removes its own delegate before adding
		// the next, so one NextBut press advances one step.
		TC.BrTeaching(true,"hi~我的特种兵，欢迎你参加反恐特战队，现在起我将帮助你成为最强的特战队员！");
		
		JustHighlight();
		TC.NextBut.SetValueChangedDelegate(Listener_Welcome);
	}
	
	void Listener_Welcome(IUIObject obj)
	{
		TC.BrTeaching(true,"首先进入商城选购一把武器吧！");
		
		JustHighlight();
		TC.NextBut.RemoveValueChangedDelegate(Listener_Welcome);
		TC.NextBut.SetValueChangedDelegate(Listener_Welcome_Two);
	}
	
	void Listener_Welcome_Two(IUIObject obj)
	{
		TC.DisTeaching();
		DisHighlight();
		TC.NextBut.RemoveValueChangedDelegate(Listener_Welcome_Two);
		// Ends the chain by lifting the market button and pointing the arrow at it.
		BrHighlight(but[MarketButId].gameObject);
		arr.MaxNum = -1;
		arr.Star(new Vector3(but[MarketButId].transform.position.x+80,but[MarketButId].transform.position.y-60,-64),false,ARROW_DIR.LEFT_UP);
	}
	
	void Arr_Item()
	{
		// Reads the first item's position when called, 0.1 s after the market opened.
		Vector3 ButP = Market.GetMarket().SMGList.GetItem(0).transform.Find("Item_00").transform.position;
		arr.Star(new Vector3(ButP.x+100,ButP.y-50,-68),false,ARROW_DIR.LEFT_UP);
	}
	
	//选择关卡指示
	void First_SelectMap()
	{
		TC.BrTeaching(true,"看到地图上的坐标了吗？这就是我们现在所在位置，点击他进入战斗吧！");
		
		JustHighlight();
		TC.NextBut.SetValueChangedDelegate(Listener_FirstSelectMap);
	}
	
	void Listener_FirstSelectMap(IUIObject obj)
	{
		TC.DisTeaching();
		DisHighlight();
		TC.NextBut.RemoveValueChangedDelegate(Listener_FirstSelectMap);
		// Hands the next pointer over to SetionSelect.
		SetionSelect.GetSetion().FirstArr();
	}
}
