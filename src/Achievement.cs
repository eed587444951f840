/*
 * Awards achievements through Player when game code reports an event, and shows a popup for each
 * award; it also fills the achievement list panel. Each award creates an AchSpe popup and pushes
 * it onto a static queue. PlayAchSpe starts a popup only when none is playing, and each popup
 * calls ContinuePlayAchSpe when done, which starts the next one or clears isSpe. The static que is
 * created in Start, so Start must have run before any Judge method is called.
 */
using UnityEngine;
using System.Collections;

public class Achievement : MonoBehaviour {

	public static Achievement Ach;
	public UIPanelManager MenuUIManager;
	public int BackType;
	
	public UIScrollList List;
	private Texture2D image;
	private Vector3 airV3;

	/// <summary>
	/// Popup GameObjects that are created but not yet shown, oldest first.
	/// </summary>
	public static Queue que;
	/// <summary>
	/// True while a popup is on screen; this is what stops PlayAchSpe from starting a second one.
	/// </summary>
	public static bool isSpe = false;
	/// <summary>
	/// Prefab that LoadAchSpe loads once and every award path shares.
	/// </summary>
	private static GameObject AchSpe;

	/// <summary>
	/// Each row is {title, description}. The row index is the achievement ID, which also picks the
	/// texture names Ach_&lt;ID&gt;_l and Ach_&lt;ID&gt;_a and indexes Player's isAchievement.
	/// </summary>
	public static string[][] AchievementInfor = new string[][]{
																new string[]{"第一滴血","在生存模式或战役模式简单难度或以上的战"+
																"斗中,累计击杀1名恐怖份子."},
																new string[]{"五十人斩","在生存模式或战役模式简单难度或以上的战"+"斗中,累计击杀50名恐怖份子."},
																new string[]{"一百人斩","在生存模式或战役模式普通难度或以上的战"+"斗中,累计击杀100名恐怖份子."},
																new string[]{"五百人斩","在生存模式或战役模式简单难度或以上的战"+"斗中,累计击杀500名恐怖份子."},
																new string[]{"战地之王","在生存模式或战役模式普通难度或以上的战"+"斗中,累计击杀1000名恐怖份子."},
																new string[]{"弹无虚发","在保证100%命中率情况下,通关普通难度及以"+"上所有关卡."},
																new string[]{"一石二鸟","使用一发子弹,穿透击杀两名重叠的恐怖份子."},
																new string[]{"弱点击破","瞄准敌人的头部,对其进行暴头狙杀."},
																new string[]{"枪神再现","在仅使用手枪的情况下,通关战役模式简单难"+"度或以上所有关卡."},
																new string[]{"夺命枪魂","在仅使用冲锋步枪的情况下,通关战役模式简"+"单难度或以上所有关卡."},
																new string[]{"玩命狙杀","在仅使用狙击枪的情况下,通关战役模式简单难"+"度或以上所有关卡."},
																new string[]{"亡命狙击","在战役模式困难难度的一场战斗中,使用狙击枪保"},
																new string[]{"三连击杀","在生存模式或战役模式普通难度或以上的一场战斗"},
																new string[]{"深表同情","在生存模式或战役模式简单难度或以上的战斗中,"+"累计通关失败10次."},
																new string[]{"生命回复","在生命值低于40%以下时,使用一次急救包."},
																new string[]{"填充弹夹","累计使用完成10次弹夹填充."},
                                                                new string[]{"救命快递","在生命值低于10%以下时,拾取一个急救包."},
																new string[]{"武装补给","在装备护甲值消耗殆尽后,拾取一个护甲箱."},
																new string[]{"弹药补给","在步枪与狙击枪均无备用子弹的情况下,拾取一个弹夹."},
																new string[]{"全副武装","购买一套“美国队长便服”."},
																new string[]{"致命轰炸","普通难度及以上,使用手雷炸死一名恐怖份子."},
																new string[]{"暗弹难防","穿墙击杀一命恐怖份子."},
																new string[]{"半路截杀","开枪引爆恐怖份子向本方投掷的手雷,对其进行空"+"中拦截."},
																new string[]{"爆破艺术","累计使用高爆手雷、烟雾弹、闪光弹各50枚."},
																new string[]{"军械达人","累计购买并使用50种以上不同类道具."},
																new string[]{"百万达成","累计储存金币达到1000000."},
																new string[]{"步兵排长","通关战役模式简单难度下所有关卡."},
																new string[]{"无双上将","通关战役模式普通难度下所有关卡."},
																new string[]{"魔鬼司令","通关战役模式困难难度下所有关卡."},
																new string[]{"杀戮军阀","通关生存模式下所有关卡."},
																};

	/// <summary>
	/// Returns the cached instance and searches the scene only when nothing is cached; Start also
	/// sets it.
	/// </summary>
	public static Achievement GetAch()
	{
		if(Ach == null)
		{
			Ach = (Achievement)FindObjectOfType(typeof(Achievement));
		}
		return Ach;
	}

	// Use this for initialization
	void Start ()
	{
		Ach = this;
		UIButton[] Objs = GetComponentsInChildren<UIButton>();
		foreach( UIButton obj in Objs )
		{
			obj.SetValueChangedDelegate(Listener);
		}
		
		// Hides the object at start when the panel is set up that way, so it stays inactive until
		// it is brought in.
		if(GetComponent<UIPanel>().deactivateAllOnDismiss)
			gameObject.active = false;
		airV3 = new Vector3();
		que = new Queue();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Checks the five kill-count achievements against the cumulative killNum, with thresholds 1,
	/// 50, 100, 500 and 1000. Each newly reached one is recorded along with the kill total and
	/// queues a popup. For killNum 120 with none earned, IDs 0, 1 and 2 are awarded and three
	/// popups are queued; only the first starts and the others follow one at a time.
	/// </summary>
	public static void JudgeAchKillMon(int killNum)
	{			
		for(int i = 0 ; i < 5 ; i ++)//判断前五个成就
		{
			if(!Player.GetPlayer().isAchievement[i])//前提是玩家没有该成就
			{ 
				switch(i)
				{
					case 0:
						if(killNum >= 1)
						{
							Player.GetPlayer().SetIsAch(0, 1);
							Player.GetPlayer().SetAllKillMon(killNum);
							
							LoadAchSpe();
							GameObject AchSpeitem = Instantiate(AchSpe,new Vector3(0f,300f,-70f),Quaternion.identity) as GameObject;
							AchSpeitem.GetComponent<AchSpe>().SetInfor(i,AchievementInfor[i][0],AchievementInfor[i][1]);
							que.Enqueue(AchSpeitem);
						}
						break;
						
					case 1:
						if(killNum >= 50)
						{
							Player.GetPlayer().SetIsAch(1, 1);
							Player.GetPlayer().SetAllKillMon(killNum);
							
							LoadAchSpe();
							GameObject AchSpeitem = Instantiate(AchSpe,new Vector3(0f,300f,-70f),Quaternion.identity) as GameObject;
							AchSpeitem.GetComponent<AchSpe>().SetInfor(i,AchievementInfor[i][0],AchievementInfor[i][1]);
							que.Enqueue(AchSpeitem);		
						}			
						break;
						
					case 2:
						if(killNum >= 100)
						{
							Player.GetPlayer().SetIsAch(2, 1);
							Player.GetPlayer().SetAllKillMon(killNum);
							
							LoadAchSpe();
							GameObject AchSpeitem = Instantiate(AchSpe,new Vector3(0f,300f,-70f),Quaternion.identity) as GameObject;
							AchSpeitem.GetComponent<AchSpe>().SetInfor(i,AchievementInfor[i][0],AchievementInfor[i][1]);
							que.Enqueue(AchSpeitem);
						}
						break;
						
					case 3:
						if(killNum >= 500)
						{
							Player.GetPlayer().SetIsAch(3, 1);
							Player.GetPlayer().SetAllKillMon(killNum);
							
							LoadAchSpe();
							GameObject AchSpeitem = Instantiate(AchSpe,new Vector3(0f,300f,-70f),Quaternion.identity) as GameObject;
							AchSpeitem.GetComponent<AchSpe>().SetInfor(i,AchievementInfor[i][0],AchievementInfor[i][1]);
							que.Enqueue(AchSpeitem);
						}
						break;
						
					case 4:
						if(killNum >= 1000)
						{
							Player.GetPlayer().SetIsAch(4, 1);
							Player.GetPlayer().SetAllKillMon(killNum);
							
							LoadAchSpe();
							GameObject AchSpeitem = Instantiate(AchSpe,new Vector3(0f,300f,-70f),Quaternion.identity) as GameObject;
							AchSpeitem.GetComponent<AchSpe>().SetInfor(i,AchievementInfor[i][0],AchievementInfor[i][1]);
							que.Enqueue(AchSpeitem);
						}
						break;
				}
				
				// Runs after each unearned ID is checked. PlayAchSpe itself checks for an empty
				// queue and for a popup already playing, so the extra calls start nothing new.
				PlayAchSpe();
			}
		}
	}
	/// <summary>
	/// Awards ID 5 only when the shot and hit counts match: 10 of 10 qualifies, 9 of 10 does not,
	/// and 0 of 0 also matches.
	/// </summary>
	public static void JudgeHit(int fireN,int hitN)
	{
		if(fireN == hitN)
		{
			JudgeAch(5);
		}
	}
	
	/// <summary>
	/// Maps gun type 0, 1 and 2 to IDs 8, 9 and 10; any other value awards nothing.
	/// </summary>
	public static void JudgeOnceGun(int gunType)
	{
		switch(gunType)
		{
		case 0:
			JudgeAch(8);
			break;
		case 1:
			JudgeAch(9);
			break;
		case 2:
			JudgeAch(10);
			break;
		}
	}
	
	/// <summary>
	/// Does nothing if the ID is already earned. Otherwise it marks the ID, creates the popup at
	/// (0,300,-70), above the point AchSpe slides to, queues it and tries to start playback.
	/// </summary>
	public static void JudgeAch(int ID)
	{
		if(!Player.GetPlayer().isAchievement[ID])
		{
			Player.GetPlayer().SetIsAch(ID, 1);
			
			LoadAchSpe();
			GameObject AchSpeitem = Instantiate(AchSpe,new Vector3(0f,300f,-70f),Quaternion.identity) as GameObject;
			AchSpeitem.GetComponent<AchSpe>().SetInfor(ID,AchievementInfor[ID][0],AchievementInfor[ID][1]);
			que.Enqueue(AchSpeitem);
			
			PlayAchSpe();
		}
	}
	
	public static void PlayAchSpe()
	{
		if(que.Count != 0)
		{
			if(!isSpe)
			{
				GameObject AchSpeitem = (GameObject)que.Dequeue();
				AchSpeitem.GetComponent<AchSpe>().Begin();
				isSpe = true;
			}
		}
	}
	
	/// <summary>
	/// Called by a finished popup. It hands over straight to the next queued popup and leaves isSpe
	/// set; isSpe is cleared only when the queue is empty, so the next award can start at once.
	/// </summary>
	public static void ContinuePlayAchSpe()
	{
		if(que.Count != 0)
		{
			GameObject AchSpeitem = (GameObject)que.Dequeue();
			AchSpeitem.GetComponent<AchSpe>().Begin();
		}
		else
		{
			isSpe = false;
		}
	}
	
	/// <summary>
	/// Loads the prefab lazily on the first award.
	/// </summary>
	public static void LoadAchSpe()
	{
		if(AchSpe == null)
		{
			AchSpe = (GameObject)Resources.Load("Prefab/AchSpe");
		}
	}

	/// <summary>
	/// Rebuilds the scroll list with two achievements per row: row i shows IDs 2i and 2i+1, using
	/// the _l texture when earned and _a otherwise. With 30 entries this gives 15 full rows; with
	/// 31 it would give 16, and the last row's second slot would get the touming texture and empty
	/// text.
	/// </summary>
	public void LoadAchItem()//加载成就ItemPrefab
	{
		// Clears the old rows first so repeated calls from BrAch don't stack duplicates.
		List.ClearList(true);
		// Rounds an odd length up to even before halving, which gives the ceiling of length/2: 31
		// becomes 32, then 16.
		int count = ((Player.GetPlayer().isAchievement.Length % 2 == 0)  ?  Player.GetPlayer().isAchievement.Length : Player.GetPlayer().isAchievement.Length + 1) / 2;
		GameObject[] achItem = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			GameObject Item = (GameObject)Resources.Load("Prefab/AchItem");
			achItem[i] = (GameObject)Instantiate(Item);
			achItem[i].transform.parent = List.transform;
	
			
			if(Player.GetPlayer().isAchievement[i * 2])
			{
				image = Resources.Load("资料库&成就/成就/Ach_" + i * 2 + "_l") as Texture2D;
			}
			else
			{
				image = Resources.Load("资料库&成就/成就/Ach_" + i * 2 + "_a") as Texture2D;
			}
			
			achItem[i].transform.Find("Item_00").transform.GetComponentInChildren<SimpleSprite>().renderer.material.mainTexture = image;

			achItem[i].transform.Find("Item_00")
			.transform.Find("TitleText").GetComponent<SpriteText>().Text = AchievementInfor[i * 2][0];
			achItem[i].transform.Find("Item_00")
				.transform.Find("InforText").GetComponent<SpriteText>().Text = AchievementInfor[i * 2][1];
			
			// Guards the second slot of the last row when the length is odd.
			if(i * 2 + 1 < Player.GetPlayer().isAchievement.Length)
			{
				if(Player.GetPlayer().isAchievement[i * 2 + 1])
				{
					image = Resources.Load("资料库&成就/成就/Ach_" +(i * 2 + 1) + "_l") as Texture2D;
				}
				else
				{
					image = Resources.Load("资料库&成就/成就/Ach_" +(i * 2 + 1) + "_a") as Texture2D;
				}
				
				achItem[i].transform.Find("Item_01").transform.GetComponentInChildren<SimpleSprite>().renderer.material.mainTexture = image;
	
				achItem[i].transform.Find("Item_01")
				.transform.Find("TitleText").GetComponent<SpriteText>().Text = AchievementInfor[i * 2 + 1][0];
				achItem[i].transform.Find("Item_01")
					.transform.Find("InforText").GetComponent<SpriteText>().Text = AchievementInfor[i * 2 + 1][1];
			}
			else
			{
				image = Resources.Load("touming") as Texture2D;
				achItem[i].transform.Find("Item_01").transform.GetComponentInChildren<SimpleSprite>().renderer.material.mainTexture = image;
				
				achItem[i].transform.Find("Item_01")
				.transform.Find("TitleText").GetComponent<SpriteText>().Text = string.Empty;
				achItem[i].transform.Find("Item_01")
					.transform.Find("InforText").GetComponent<SpriteText>().Text = string.Empty;
			}
			
			List.AddItem(achItem[i]);						
		}
	}
	
	void Listener(IUIObject obj)
	{
		// Plays the click sound for every button before dispatching.
		MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");		
		switch(obj.name)
		{
			case "BackBut":
				// BackType picks the destination: 0 returns to the main menu, and any other value
				// goes to section select for the current GlobeLoadData.GameMode.
				if(BackType == 0)
				{
					
					MainMenu.getMainMenu().BrMainMenu();
				}
				else
				{	
					SetionSelect.GetSetion().BrSetionMode(GlobeLoadData.GameMode);
				}
				break;
		}
	}

	public void BrAch()
	{
		// Shows the panel, then reloads the rows so earned states are up to date.
		MenuUIManager.BringIn("AchievementPanel");
		LoadAchItem();
	}
}
