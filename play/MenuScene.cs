// The Menu and Loading scenes and the menu prefabs, built as Unity's scene files would hold them (blank art).
using UnityEngine;

/// <summary>
/// Builds the Menu and Loading scenes and the menu prefabs in code, and holds the small builders
/// GameScene forwards to. RegisterPrefabs must run before BuildMenu, because it stores the BuyWarn
/// object in buyWarn, which BuildSectionGun hands to SetionGun.
/// </summary>
public static class MenuScene
{
	// ---- small builders (also for GameScene) ----
	public static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		// The parent is set before the position, so x, y and z are local to the parent; with no
		// parent they are world coordinates.
		if (parent != null) g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	public static T Add<T>(string name, Transform parent, float x = 0, float y = 0, float z = 0) where T : Component
	{
		// Each call makes a new object holding just this component, so every widget is its own
		// child object.
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	public static UIButton Btn(string name, Transform p, float x, float y) { return Add<UIButton>(name, p, x, y); }

	public static SpriteText Txt(string name, Transform p, float x, float y, string text = "")
	{
		SpriteText t = Add<SpriteText>(name, p, x, y);
		t.Text = text;
		return t;
	}

	public static UIStateToggleBtn Tog(string name, Transform p, float x, float y, int states = 2)
	{
		UIStateToggleBtn t = Add<UIStateToggleBtn>(name, p, x, y);
		// stateCount defaults to 2; callers pass 3, 4, 5 or 7 for toggles with more states.
		t.stateCount = states;
		return t;
	}

	public static SimpleSprite Spr(string name, Transform p, float x, float y, float w = 128, float h = 128)
	{
		SimpleSprite s = Add<SimpleSprite>(name, p, x, y);
		s.width = w;
		s.height = h;
		return s;
	}

	public static UIPanel Panel(string name, Transform p, bool deactivate = true, bool startShown = true)
	{
		UIPanel u = Add<UIPanel>(name, p);
		// deactivate defaults to true here; GameScene passes false for all its panels.
		u.deactivateAllOnDismiss = deactivate;
		u.startShown = startShown;
		return u;
	}

	static GameObject[] Stars(Transform p, float x, float y, int n)
	{
		Transform h = Obj("Stars", p, x, y).transform;
		GameObject[] s = new GameObject[n];
		// n stars, 20 wide and 24 apart: for n = 5 they sit at x 0, 24, 48, 72 and 96, leaving
		// 4-pixel gaps.
		for (int i = 0; i < n; i++) s[i] = Spr("Star" + i, h, i * 24, 0, 20, 20).gameObject;
		return s;
	}

	/// <summary>
	/// Set by RegisterPrefabs and read by BuildSectionGun; it stays null until RegisterPrefabs has
	/// run.
	/// </summary>
	static GameObject buyWarn;

	// ---- prefabs the menu code loads ----
	public static void RegisterPrefabs()
	{
		// Prefab/AchSpe: the achievement popup (a button with the image, title and text)
		GameObject a = Obj("AchSpe", null);
		a.AddComponent<UIButton>();
		a.AddComponent<AchSpe>();
		Spr("Image", a.transform, -120, 0, 64, 64);
		Txt("TitleText", a.transform, 0, 15);
		Txt("InforText", a.transform, 0, -15);
		Resources.RegisterPrefab("Prefab/AchSpe", a);

		// Prefab/AchItem: one row of the achievement list, two achievements
		GameObject r = Obj("AchItem", null);
		r.AddComponent<UIListItemContainer>();
		for (int i = 0; i < 2; i++)
		{
			// Two items per row, named Item_00 and Item_01, at x -180 and 180, with the same child
			// names inside each item.
			Transform it = Obj("Item_0" + i, r.transform, -180 + 360 * i, 0).transform;
			Spr("Image", it, -130, 0, 64, 64);
			Txt("TitleText", it, 0, 15);
			Txt("InforText", it, 0, -15);
		}
		Resources.RegisterPrefab("Prefab/AchItem", r);

		// Prefab/MarketItem: one row of a market list, two goods
		GameObject m = Obj("MarketItem", null);
		m.AddComponent<UIListItemContainer>();
		for (int i = 0; i < 2; i++)
		{
			// Goods sit at x -150 and 150, with the same child names in both.
			Transform it = Obj("Item_0" + i, m.transform, -150 + 300 * i, 0).transform;
			Spr("MarketImage", it, 0, 10, 160, 80);
			Btn("ShopBut", it, 0, 0);
			Spr("Have", it, 80, 30, 40, 40);
			UIStateToggleBtn kind = Tog("TypeTog", it, -100, 30, 5);
			// With controlIsEnabled false the toggle is never Tappable, so taps cannot change it;
			// only code sets which of its five states shows.
			kind.controlIsEnabled = false;
			Spr("NameImage", it, 0, -30, 160, 30);
			Txt("StarText", it, 100, -30);
			Spr("Star", it, 75, -30, 20, 20);
		}
		Resources.RegisterPrefab("Prefab/MarketItem", m);

		// Prefab/GunListItem: one card of the equipment list
		GameObject g = Obj("GunListItem", null);
		g.AddComponent<UIButton>();
		// The 140 by 110 box is the card's tap area.
		g.AddComponent<BoxCollider>().size = new Vector3(140, 110, 1);
		Spr("isTrue", g.transform, 50, 40, 30, 30);
		Spr("Image", g.transform, 0, 10, 128, 64);
		Spr("GunNameImage", g.transform, 0, -40, 128, 24);
		Resources.RegisterPrefab("Prefab/GunListItem", g);

		// SetionGun's BuyWarn: a short-lived text over the equipment screen
		buyWarn = Obj("BuyWarn", null);
		buyWarn.AddComponent<SpriteText>();
		buyWarn.AddComponent<PopupLife>();
		Resources.RegisterPrefab("Prefab/BuyWarn", buyWarn);
	}

	// ---- the Menu scene ----
	public static void BuildMenu()
	{
		GameObject mus = Obj("MusicManager", null);
		MusicManager music = mus.AddComponent<MusicManager>();
		music.Audio_BG = Add<AudioSource>("Audio_BG", mus.transform);
		music.Audio_Spe = Add<AudioSource>("Audio_Spe", mus.transform);

		Add<Billing>("Billing", null);

		// Every top-level menu panel below is a child of this manager, and MainMenu is its initial
		// panel.
		UIPanelManager mgr = Add<UIPanelManager>("MenuUIManager", null);
		Transform M = mgr.transform;

		// main menu: mode panel, system buttons, arrow, highlight, teaching panel
		UIPanel mainP = Panel("MainMenu", M);
		Transform mp = mainP.transform;
		MainMenu mm = mainP.gameObject.AddComponent<MainMenu>();
		mgr.initialPanel = mainP;
		mm.MenuUIManager = mgr;
		mm.RoleImage = Spr("RoleImage", mp, 200, -20, 256, 512);
		Btn("StartGameBut", mp, -300, 150);
		// The mode, about, help and site button panels start hidden and deactivate their children
		// when dismissed.
		mm.ModePanel = Panel("ModePanel", mp, true, false);
		Btn("WarModeBut", mm.ModePanel.transform, -140, 180);
		Btn("BeingModeBut", mm.ModePanel.transform, -140, 120);
		Btn("MarketBut", mp, -300, 80);
		Btn("AchieveBut", mp, -300, 10);
		Btn("SystemBut", mp, -300, -60);
		mm.AboutButPanel = Panel("AboutButPanel", mp, true, false);
		Btn("AboutBut", mm.AboutButPanel.transform, -160, -30);
		mm.HelpButPanel = Panel("HelpButPanel", mp, true, false);
		Btn("HelpBut", mm.HelpButPanel.transform, -160, -90);
		mm.SiteButPanel = Panel("SiteButPanel", mp, true, false);
		Btn("SiteBut", mm.SiteButPanel.transform, -160, -150);
		Btn("MoreGameBut", mp, -300, -130);
		Btn("Exit", mp, -300, -200);

		Arrow arr = Add<Arrow>("Arrow", null, 0, 0, -64);
		arr.gameObject.active = false;
		mm.arr = arr;
		mm.Highlight = Spr("Highlight", null, -1500, 0, 960, 640).gameObject;
		// With no parent, the local position already equals the world one, so this line only adds
		// a z of -60.
		mm.Highlight.transform.position = new Vector3(-1500, 0, -60);
		UIPanel tp = Panel("TeachingPanel", null, false, false);
		// Along z, the teaching panel sits at -66, the arrow at -64 and the highlight at -60.
		tp.transform.localPosition = new Vector3(0, 0, -66);
		TeachingControl tc = tp.gameObject.AddComponent<TeachingControl>();
		tc.Text = Txt("TeachingText", tp.transform, 0, -160);
		tc.NextBut = Btn("NextBut", tp.transform, 320, -200);
		mm.TC = tc;

		// about and help
		UIPanel ahP = Panel("About&HelpPanel", M);
		About_and_Help ah = ahP.gameObject.AddComponent<About_and_Help>();
		ah.MenuUIManager = mgr;
		ah.RoleImg = Spr("RoleImg", ahP.transform, 250, -20, 256, 512);
		ah.Title = Tog("Title", ahP.transform, -50, 200);
		ah.List = Add<UIScrollList>("List", ahP.transform, -50, 150);
		// A holder far out at x -2000 for the About and Help list-item templates, kept apart from
		// the panels.
		ah.unLoad = Obj("unLoad", null, -2000, 0);
		ah.AboutItem = Add<UIListItemContainer>("AboutItem", ah.unLoad.transform);
		Txt("Text", ah.AboutItem.transform, 0, 0);
		ah.HelpItem = Add<UIListItemContainer>("HelpItem", ah.unLoad.transform);
		Txt("Text", ah.HelpItem.transform, 0, 0);
		Btn("BackBut", ahP.transform, 330, -200);

		// achievements
		UIPanel achP = Panel("AchievementPanel", M);
		Achievement ach = achP.gameObject.AddComponent<Achievement>();
		ach.MenuUIManager = mgr;
		ach.List = Add<UIScrollList>("List", achP.transform, 0, 160);
		ach.List.spacing = 80;
		Btn("BackBut", achP.transform, 330, -200);

		// The build order is market, then section select (which builds the survival panel first),
		// equipment and settings, and finally the warning object at the root.
		BuildMarket(mgr);
		BuildSectionSelect(mgr);
		BuildSectionGun(mgr);

		BuildSite(mgr);

		BuildWarning();
	}

	// the settings panel (the Game scene's pause menu has it too)
	public static void BuildSite(UIPanelManager mgr)
	{
		// Shared by both scenes: the panel becomes a child of the manager passed in, and that
		// manager becomes Site's MenuUIManager.
		UIPanel stP = Panel("SitePanel", mgr.transform);
		Transform sp = stP.transform;
		Site site = stP.gameObject.AddComponent<Site>();
		site.MenuUIManager = mgr;
		site.RoleImg = Spr("RoleImg", sp, 250, -20, 256, 512);
		// The music and sound toggles have three states; the three shock toggles keep the default
		// two.
		site.MusicTog = Tog("MusicTog", sp, -300, 130, 3);
		site.MusicRed = Btn("MusicRed", sp, -200, 130);
		site.MusicBar = Add<UIProgressBar>("MusicBar", sp, -60, 130);
		site.MusicAdd = Btn("MusicAdd", sp, 80, 130);
		site.SoundTog = Tog("SoundTog", sp, -300, 60, 3);
		site.SoundRed = Btn("SoundRed", sp, -200, 60);
		site.SoundBar = Add<UIProgressBar>("SoundBar", sp, -60, 60);
		site.SoundAdd = Btn("SoundAdd", sp, 80, 60);
		site.ShockFalse = Tog("isShockFlase", sp, -200, -10);
		site.ShockBut = Tog("SwitchTog", sp, -60, -10);
		site.ShockTrue = Tog("isShockTrue", sp, 80, -10);
		site.WarnText = Txt("WarnText", sp, -60, -90);
		Btn("ResetBut", sp, -60, -150);
		Btn("BackBut", sp, 330, -200);
	}

	static void BuildMarket(UIPanelManager mgr)
	{
		UIPanel mkP = Panel("MarketPanel", mgr.transform);
		Transform p = mkP.transform;
		Market mk = mkP.gameObject.AddComponent<Market>();
		mk.MenuUIManager = mgr;
		mk.Back = Btn("BackBut", p, 330, 200);
		mk.MoneyText = Txt("MoneyText", p, 150, 200);
		// Grenade names and prices pair by index, so 高爆手雷 costs 300. The four armor arrays below
		// are parallel too, seven entries each: index 0 is Armor0, 防弹背心, 1 star, 600.
		mk.GrenadeName = new string[] { "高爆手雷", "烟雾弹", "闪光弹" };
		mk.GrenadeM = new int[] { 300, 200, 200 };
		mk.ArmorName = new string[] { "Armor0", "Armor1", "Armor2", "Armor3", "Armor4", "医疗包", "护目镜" };
		mk.ArmorNameUse = new string[] { "防弹背心", "战术背心", "重型防弹衣", "蝙蝠侠战甲", "美国队长便服", "医疗包", "护目镜" };
		mk.ArmorStar = new int[] { 1, 2, 3, 4, 5, 1, 2 };
		mk.ArmorMoney = new int[] { 600, 1500, 3000, 6000, 9000, 300, 800 };
		UIPanelManager mum = Add<UIPanelManager>("MarketUIManager", p, 60, -20);
		mk.MarketUIManager = mum;
		string[] names = { "Pistol", "SMG", "Armor" };
		UIScrollList[] lists = new UIScrollList[3];
		mk.TabGroup = new UIPanelTab[3];
		for (int i = 0; i < 3; i++)
		{
			UIPanel tabP = Panel(names[i] + "Panel", mum.transform);
			lists[i] = Add<UIScrollList>(names[i] + "List", tabP.transform, 0, 120);
			lists[i].spacing = 110;
			// The tabs sit down the left at x -340 and y 120, 40 and -40, and each brings in its
			// own panel through MarketUIManager.
			UIPanelTab tab = Add<UIPanelTab>(names[i] + "Tab", p, -340, 120 - 80 * i);
			tab.panel = tabP;
			tab.panelManager = mum;
			mk.TabGroup[i] = tab;
		}
		mum.initialPanel = mk.TabGroup[0].panel;
		// Marks the pistol tab selected and clears its sibling tabs, matching the pistol panel
		// being the manager's initial one.
		mk.TabGroup[0].Value = true;
		mk.PistolList = lists[0];
		mk.SMGList = lists[1];
		mk.ArmorList = lists[2];
		// PropsList sits on the market panel itself, outside the tabbed panels.
		mk.PropsList = Add<UIScrollList>("PropsList", p, 60, 120);
	}

	static void BuildSectionSelect(UIPanelManager mgr)
	{
		// the survival panel over the map is made first, so that its Start (which wires the region buttons and sets
		// BeingMode.BMode) comes before SetionSelect's Start puts the whole map panel away
		UIPanel bmP = BuildBeingMode(mgr);
		UIPanel ssP = Panel("SectionSelectPanel", mgr.transform);
		Transform p = ssP.transform;
		SetionSelect ss = ssP.gameObject.AddComponent<SetionSelect>();
		ss.MenuUIManager = mgr;
		UIInteractivePanel map = Add<UIInteractivePanel>("MapControl", p);
		// The map can be dragged only along x, between -400 and 400.
		map.dragBoundaryMin = new Vector3(-400, 0, 0);
		map.dragBoundaryMax = new Vector3(400, 0, 0);
		ss.MapControl = map;
		Transform mt = map.transform;
		ss.MapImage = new SimpleSprite[5];
		ss.MapInforText = new SpriteText[5];
		for (int i = 0; i < 5; i++)
		{
			// Five 200-wide maps side by side, centred at x -400, -200, 0, 200 and 400.
			SimpleSprite img = Spr("Map" + i, mt, -400 + 200 * i, 0, 200, 300);
			img.gameObject.AddComponent<MeshRenderer>();
			WordFlash wf = img.gameObject.AddComponent<WordFlash>();
			wf.FT = WordFlash.Flash_Type.Flash_RGB;
			wf.Num = 3;
			wf.speed = 0.05f;
			ss.MapImage[i] = img;
			ss.MapInforText[i] = Txt("MapText" + i, mt, -400 + 200 * i, -120);
		}
		ss.sea = Obj("sea", mt, 400, -160);
		// level buttons: 0 and 1 are the teaching levels, then five per region
		ss.ButSpe = new Star[27];
		for (int i = 0; i < 27; i++)
		{
			// i = 0 and 1 give region r 0 and place k = i; later i give r = (i - 2) / 5 and k = (i
			// - 2) % 5. For i = 13, r = 2 and k = 1, so the button sits at (-44, 62). Buttons 0
			// and 1 take the same spots as 2 and 3.
			int r = i < 2 ? 0 : (i - 2) / 5, k = i < 2 ? i : (i - 2) % 5;
			// "00" pads the index to two digits, as in SectionBut_05; each button has four states.
			UIStateToggleBtn b = Tog("SectionBut_" + i.ToString("00"), mt, -480 + 200 * r + 36 * k, 90 - 28 * k, 4);
			b.gameObject.AddComponent<MeshRenderer>();
			Star st = b.gameObject.AddComponent<Star>();
			st.star = new GameObject[3];
			// Three 12-pixel stars below each button, at x -12, 0 and 12.
			for (int j = 0; j < 3; j++) st.star[j] = Spr("Star" + j, b.transform, -12 + 12 * j, -18, 12, 12).gameObject;
			ss.ButSpe[i] = st;
		}
		GameObject buttons = Obj("Buttons", p);
		Btn("BackBut", buttons.transform, 330, -200);
		Btn("AchieveBut", buttons.transform, 330, -130);
		Btn("MarketBut", buttons.transform, 330, -60);
		ss.button = buttons;
		ss.HaveStarText = Txt("HaveStarText", p, -330, 210);
		ss.AllStarText = Txt("AllStarText", p, -260, 210);
		ss.BeingMode = bmP;
		// Unity's parent setter keeps world position. The survival panel was built at the origin
		// and this panel also sits at the origin, so its local position stays zero.
		bmP.transform.parent = p;
	}

	static UIPanel BuildBeingMode(UIPanelManager mgr)
	{
		UIPanel bmP = Panel("BeingMode", null);
		BeingMode bm = bmP.gameObject.AddComponent<BeingMode>();
		bm.MenuUIManager = mgr;
		BeingModeList list = Add<BeingModeList>("List", bmP.transform, 120, 0, -10);
		list.isDirection = false;
		list.Spacing = 70;
		list.MaxNum = 5;
		list.Zoom = 0.15f;
		list.speed = 0.3f;
		string[] regions = { "沙漠", "火车", "海岸", "工厂", "都市" };
		list.but = new GameObject[5];
		bm.BeginStamp = new Stamp[5];
		bm.CompleteStamp = new Stamp[5];
		for (int i = 0; i < 5; i++)
		{
			// All five region buttons are placed at the list's origin here, each with a 260 by 64
			// collider.
			UIButton b = Btn(regions[i], list.transform, 0, 0);
			b.gameObject.AddComponent<BoxCollider>().size = new Vector3(260, 64, 1);
			list.but[i] = b.gameObject;
			// Both stamps share the spot (90, 0, -1); only the begin stamp has isBack set.
			bm.BeginStamp[i] = Add<Stamp>("BeginStamp", b.transform, 90, 0, -1);
			bm.BeginStamp[i].isBack = true;
			bm.BeginStamp[i].Speed = 0.2f;
			bm.CompleteStamp[i] = Add<Stamp>("CompleteStamp", b.transform, 90, 0, -1);
			bm.CompleteStamp[i].Speed = 0.2f;
		}
		bm.list = list;
		return bmP;
	}

	static void BuildSectionGun(UIPanelManager mgr)
	{
		UIPanel sgP = Panel("SectionGunPanel", mgr.transform);
		Transform p = sgP.transform;
		SetionGun sg = sgP.gameObject.AddComponent<SetionGun>();
		sg.MenuUIManager = mgr;
		sg.MapImage = Tog("MapImage", p, -260, 150, 7);
		sg.MapInfor = Txt("MapInfor", p, -260, 60);
		Transform r0 = Obj("R0", p, -40, 200).transform;
		string[] tabs = { "R0_SMGBut", "R0_PistolBut", "R0_GrenadeBut", "R0_SnipeBut", "R0_ArmorBut" };
		sg.R1 = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// All five radio buttons share the R0 parent, so selecting one clears the others. R1_i
			// sits at x -40 + 80i on the panel, the same x as radio button i inside R0.
			UIRadioBtn rb = Add<UIRadioBtn>(tabs[i], r0, 80 * i, 0);
			if (i == 0) sg.R0z0 = rb;
			sg.R1[i] = Spr("R1_" + i, p, -40 + 80 * i, 200, 80, 40).gameObject;
		}
		sg.TogbutSelected = Tog("OutfitBut", p, 320, 60);
		sg.TogDifficulty = new UIStateToggleBtn[] { Tog("EasyBut", p, -330, -120, 3), Tog("OrdinaryBut", p, -250, -120, 3), Tog("DifficultBut", p, -170, -120, 3) };
		sg.back_and_startBut = new UIButton[] { Btn("BackBut", p, -330, -200), Btn("StartBut", p, 330, -200) };
		sg.GunImage = Spr("GunImage", p, 180, 130, 256, 128).gameObject;
		sg.ListGunImage = new GameObject[0];
		sg.GunInfoTitle = Spr("GunInfoTitle", p, 180, 180, 200, 30);
		sg.AttackTog = Tog("AttackTog", p, 120, 90);
		sg.AttackText = Txt("AttackText", p, 200, 90);
		sg.AmmunitionUPText = Txt("AmmunitionUPText", p, 200, 65);
		sg.RecoilText = Txt("RecoilText", p, 200, 40);
		sg.SpeedText = Txt("SpeedText", p, 200, 15);
		sg.RelationText = Txt("RelationText", p, 200, -10);
		sg.GunLevel = Stars(p, 120, -35, 5);
		BeingModeList list = Add<BeingModeList>("List", p, -20, -20, -10);
		list.isDirection = true;
		list.Spacing = 150;
		list.MaxNum = 5;
		list.Zoom = 0.2f;
		list.speed = 0.3f;
		// Six slot objects, one more than the MaxNum of 5.
		list.but = new GameObject[6];
		for (int i = 0; i < 6; i++) list.but[i] = Obj("Slot" + i, list.transform);
		sg.List = list;
		sg.buybutArray = Obj("BuyButArray", p, 200, -130);
		sg.BuyBut = Btn("BuyBut", sg.buybutArray.transform, 0, 0);
		sg.BuyTogBut = Tog("BuyTog", sg.buybutArray.transform, -60, 0, 4);
		sg.BuyText = Txt("BuyText", sg.buybutArray.transform, 60, 0);
		sg.BuyWarn = buyWarn;
		// prices: bullets, grenade, armor repair; amounts: pistol, rifle, sniper bullets, grenades, armor points
		sg.BuyMoney = new int[] { 200, 300, 500 };
		sg.BuyValue = new int[] { 24, 60, 10, 1, 60 };
		sg.TextSpeed = 0.05f;
		sg.PlayAUPTMax = 3;
		sg.PlayBTMax = 3;
	}

	static void BuildWarning()
	{
		// Warning sits at z -50. Its buy, notice and yes-or-no panels hang under WarningUIM, all
		// built shown, and no initial panel is set here.
		Warning w = Add<Warning>("Warning", null, 0, 0, -50);
		UIPanelManager wm = Add<UIPanelManager>("WarningUIM", w.transform);
		w.WarningUIM = wm;
		Transform b = Panel("BuyPanel", wm.transform).transform;
		w.TitleTextBuy = Txt("TitleTextBuy", b, 0, 150);
		w.BuyImage = Add<PackedSprite>("BuyImage", b, -150, 60);
		w.AttackTog = Tog("AttackTog", b, 40, 100);
		w.AttackValue = Txt("AttackValue", b, 150, 100);
		w.FireSpeedValue = Txt("FireSpeedValue", b, 150, 75);
		w.RecoilValue = Txt("RecoilValue", b, 150, 50);
		w.AmmoValue = Txt("AmmoValue", b, 150, 25);
		w.AboutInforValue = Txt("AboutInforValue", b, 150, 0);
		w.GunLevel = Stars(b, 60, 0, 5);
		w.isBuyText = Txt("isBuyText", b, 0, -70);
		w.BuyYes = Btn("YesBut", b, -90, -150);
		w.BuyNo = Btn("NoBut", b, 90, -150);
		Transform n = Panel("NoticePanel", wm.transform).transform;
		w.TitleText = Txt("TitleText", n, 0, 100);
		w.InforText = Txt("InforText", n, 0, 20);
		w.IKnowBut = Btn("IknowBut", n, 0, -100);
		Transform y = Panel("YesOrNoWarn", wm.transform).transform;
		w.YONTitle = Txt("YONTitle", y, 0, 100);
		w.YONInfor = Txt("YONInfor", y, 0, 20);
		w.YONYes = Btn("YONYesBut", y, -90, -100);
		w.YONNo = Btn("YONNoBut", y, 90, -100);
	}

	// ---- the Loading scene ----
	public static void BuildLoading()
	{
		UIPanel p = Panel("LoadingPanel", null);
		Loading l = p.gameObject.AddComponent<Loading>();
		l.RoleImage = Spr("RoleImage", p.transform, 200, -20, 256, 512);
		l.LoadingKuai = new UIStateToggleBtn[5];
		// Five loading blocks, 40 apart, from x -120 to 40.
		for (int i = 0; i < 5; i++) l.LoadingKuai[i] = Tog("LoadingKuai" + i, p.transform, -120 + 40 * i, -200);
	}
}

// What the BuyWarn prefab's animation does: the text stays a moment, then goes.
public class PopupLife : MonoBehaviour
{
	/// <summary>
	/// Seconds left, counted down by frame time. With 2, the object and its children are destroyed
	/// on the first frame once 2 seconds have passed.
	/// </summary>
	public float Life = 2f;

	void Update()
	{
		Life -= Time.deltaTime;
		if (Life <= 0) Destroy(gameObject);
	}
}
