// The Game scene and its prefabs, built as Unity's scene file would hold them (blank art).
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds the Game scene in code. RegisterPrefabs must run before any of its Resources paths are
/// loaded. Build creates the scene objects and hands references to the components' public fields,
/// and Show reads the live scene back as text.
/// </summary>
public static class GameScene
{
	// every name in GameInfor.Game_MonsterName
	static readonly string[] MonsterNames = { "TeachingNPC_0", "TeachingNPC_1", "Npc19", "New_Npc01", "New_Npc02", "New_Npc03", "New_Npc04", "New_Npc05", "New_Npc06", "New_Npc07" };

	static GameObject Obj(string n, Transform p, float x = 0, float y = 0, float z = 0) { return MenuScene.Obj(n, p, x, y, z); }
	static T Add<T>(string n, Transform p, float x = 0, float y = 0, float z = 0) where T : Component { return MenuScene.Add<T>(n, p, x, y, z); }
	static UIButton Btn(string n, Transform p, float x, float y) { return MenuScene.Btn(n, p, x, y); }
	static SpriteText Txt(string n, Transform p, float x, float y, string text = "") { return MenuScene.Txt(n, p, x, y, text); }
	/// <summary>
	/// Passes deactivate as false, so every panel built in this scene leaves its children active
	/// when dismissed; startShown still comes from the caller.
	/// </summary>
	static UIPanel Panel(string n, Transform p, bool startShown = true) { return MenuScene.Panel(n, p, false, startShown); }

	public static void RegisterPrefabs()
	{
		Resources.RegisterPrefab("Prefab/GameScenes/GameScenes_0", new GameObject("GameScenes_0"));
		Resources.RegisterPrefab("Prefab/GameScenes/GameScenes_1", new GameObject("GameScenes_1"));
		// i runs from 1 to 5, so five level prefabs are registered, each an empty object named
		// like the last part of its path.
		for (int i = 1; i <= 5; i++)
			Resources.RegisterPrefab("Prefab/GameScenes/GameSence_Level" + i, new GameObject("GameSence_Level" + i));
		// seven birth points at the sides, seven firing points 100 apart across the field
		for (int l = 0; l <= 6; l++)
		{
			GameObject birth = new GameObject("BirthPoint" + l), fire = new GameObject("FiringPoint" + l);
			for (int k = 0; k < 7; k++)
			{
				// Birth points alternate sides, climb 50 per point and move 10 inward per prefab
				// index. For l = 0, Point0 is at (-380, -180) and Point1 at (380, -130); for l = 6
				// the sides are at ±320.
				Obj("Point" + k, birth.transform, (k % 2 == 0 ? -1 : 1) * (380 - 10 * l), -180 + 50 * k);
				// Firing points run from x -300 to 300, and y takes one of four rows from (2k + l)
				// % 4. Even l alternates rows 0 and 2 (y -100, -20) and odd l alternates rows 1
				// and 3: for l = 1, Point0 is at (-300, -60) and Point1 at (-200, 20).
				Obj("Point" + k, fire.transform, -300 + 100 * k, -100 + ((2 * k + l) % 4) * 40);
			}
			Resources.RegisterPrefab("Prefab/BirthPoint/BirthPoint" + l, birth);
			Resources.RegisterPrefab("Prefab/FiringPoint/FiringPoint" + l, fire);
		}
		// a monster: body collider, "Head" collider above it (nearer the camera)
		foreach (string n in MonsterNames)
		{
			GameObject m = new GameObject(n);
			m.AddComponent<ActorMonsters>();
			// The body box spans y -60 to 60 around the root. The head box, centred at y 75 and 30
			// high, spans 60 to 90, so the two meet at y 60 without overlapping.
			m.AddComponent<BoxCollider>().size = new Vector3(60, 120, 1);
			Add<BoxCollider>("Head", m.transform, 0, 75, -1).size = new Vector3(40, 30, 1);
			Resources.RegisterPrefab("Prefab/Monster/" + n, m);
		}
	}

	public static void Build()
	{
		GameObject mus = Obj("MusicManager", null);
		AudioSource bgm = Add<AudioSource>("Audio_BG", mus.transform), spe = Add<AudioSource>("Audio_Spe", mus.transform);
		MusicManager music = mus.AddComponent<MusicManager>();
		music.Audio_BG = bgm;
		music.Audio_Spe = spe;
		Add<Billing>("Billing", null);

		// the pause menu (GameMenu's own panel is its background), first so that GameInfor finds it
		UIPanel bg = Panel("GameMenu", null, false);
		Transform B = bg.transform;
		B.localPosition = new Vector3(0, 0, -40);
		GameMenu gm = bg.gameObject.AddComponent<GameMenu>();
		gm.RoleImage = MenuScene.Spr("RoleImage", B, 250, -20, 256, 512);
		UIPanelManager gum = Add<UIPanelManager>("GameUIManager", B);
		gm.GameUIManager = gum;
		// A second object named GameMenu, under the panel manager, is that manager's initial panel
		// and carries the menu buttons; the outer GameMenu holds the GameMenu component and the
		// role image.
		UIPanel gmp = Panel("GameMenu", gum.transform);
		gum.initialPanel = gmp;
		UIPanel menu = Panel("MenuPanel", gmp.transform, false);
		Transform M = menu.transform;
		gm.MenuPanel = menu;
		Btn("ContinueBut", M, -200, 120);
		Btn("BackBut", M, -200, 60);
		Btn("SiteBut", M, -200, 0);
		Btn("ShopAmmunitionBut", M, 0, 120);
		// The prices are read from the GameMenu's fields once, at build time, so these texts show
		// the fields' initial values.
		gm.AmmunitionText = Txt("AmmunitionText", M, 120, 120, "弹药补给(" + gm.AmmunitionMoney + "金币)");
		Btn("ShopDrugBut", M, 0, 60);
		gm.DrugText = Txt("DrugText", M, 120, 60, "医疗包(" + gm.DrugMoney + "金币)");
		Btn("ShopGrenadeBut", M, 0, 0);
		gm.GrenadeText = Txt("GrenadeText", M, 120, 0, "手雷(" + gm.GrenadMoney + "金币/个)");
		gm.Yuan = Obj("Yuan", M, 200, 0);
		// The settings panel goes under this scene's GameUIManager, so Site's MenuUIManager here
		// is the pause menu's manager.
		MenuScene.BuildSite(gum);
		UIPanel tw = Panel("ToMenuWarnPanel", B, false);
		gm.ToMenuWarnPanel = tw;
		gm.ToMenuWarnTitle = Txt("ToMenuWarnTitle", tw.transform, 0, 100);
		gm.ToMenuWarnInfor = Txt("ToMenuWarnInfor", tw.transform, 0, 20);
		Btn("YesBut", tw.transform, -90, -100);
		Btn("NoBut", tw.transform, 90, -100);
		UIPanel wp = Panel("WarnPanel", B, false);
		gm.WarnPanel = wp;
		gm.WarnTitle = Txt("WarnTitle", wp.transform, 0, 100);
		gm.WarnInfor = Txt("WarnInfor", wp.transform, 0, 20);
		Btn("WarnYesBut", wp.transform, 0, -100);
		UIPanelManager wum = Add<UIPanelManager>("WarnUIM", B);
		gm.WarnUIM = wum;
		UIPanel yon = Panel("YONWarn", wum.transform);
		Txt("YONTitle", yon.transform, 0, 100, "警告");
		Txt("YONInfor", yon.transform, 0, 20, "确定要重置存档？？");
		gm.YONYesBut = Btn("YONYesBut", yon.transform, -90, -100);
		gm.YONNoBut = Btn("YONNoBut", yon.transform, 90, -100);
		gm.BirthPointF = Obj("BirthPointF", null);
		gm.FiringPointF = Obj("FiringPointF", null);

		// the game: its states' panels, the monsters' father, the spawner
		GameObject gaObj = Obj("ActorGame", null);
		ActorGame ga = gaObj.AddComponent<ActorGame>();
		ga.WarnUIManager = Add<UIPanelManager>("WarnUIManager", gaObj.transform);
		// Each row pairs a panel name with its text; i = 2 builds WinPanel showing 任务成功. Every
		// panel sits under WarnUIManager with one Text child at y 60.
		string[,] warn = { { "ReadyPanel", "Ready" }, { "GoPanel", "GO!" }, { "WinPanel", "任务成功" }, { "LosePanel", "任务失败" } };
		for (int i = 0; i < 4; i++)
			Txt("Text", Panel(warn[i, 0], ga.WarnUIManager.transform).transform, 0, 60, warn[i, 1]);
		ga.MonsterFather = Obj("MonsterFather", gaObj.transform);
		ga.easy2d = Add<Easy2DControl>("easy2d", gaObj.transform);
		// The spawner and the game share one MonsterFather, which is also where Show looks for
		// monsters.
		ga.easy2d.MonsterFather = ga.MonsterFather;
		GameObject dk = Obj("GroupDikuan", gaObj.transform, 0, 60);
		dk.AddComponent<MeshRenderer>();
		ga.GroupDikuan = dk.AddComponent<WordFlash>();
		ga.GroupDikuan.Num = 2;
		ga.GroupDikuan.speed = 0.05f;
		ga.arrow = Add<Arrow>("Arrow", gaObj.transform, 0, 0, -64);
		ga.arrow.gameObject.active = false;
		UIPanel tp = Panel("TeachingPanel", gaObj.transform, false);
		TeachingControl tc = tp.gameObject.AddComponent<TeachingControl>();
		tc.Text = Txt("TeachingText", tp.transform, 0, -160);
		tc.NextBut = Btn("NextBut", tp.transform, 320, -200);

		// the role and the battle controls
		ActorRole ar = Add<ActorRole>("ActorRole", null);
		UIPanel bp = Panel("BattlePanel", null);
		Transform P = bp.transform;
		GameUIControl gui = bp.gameObject.AddComponent<GameUIControl>();
		// The role and the pause menu are handed the same GameUIControl, so both work on one set
		// of battle texts.
		ar.GuiC = gui;
		gm.GuiC = gui;
		gui.Sight = MenuScene.Spr("Sight", P, 0, 0, 48, 48).gameObject;
		gui.BleedImage = MenuScene.Spr("BleedImage", P, 0, 0, 960, 640);
		gui.HPText = Txt("HPText", P, -330, 220);
		gui.ArmorText = Txt("ArmorText", P, -330, 195);
		gui.KillText = Txt("KillText", P, -60, 220);
		gui.ScoreText = Txt("ScoreText", P, 80, 220);
		gui.GrenadeText = Txt("GrenadeText", P, 200, 220);
		gui.BulletText = Txt("BulletText", P, 200, 195);
		gui.DrugText = Txt("DrugText", P, 200, 170);
		gui.TipText = Txt("TipText", P, 0, 140);
		string[] buts = { "PistolBut", "RifleBut", "SnipeBut", "GrenadeSelBut", "GrenadeBut", "DrugBut", "ReloadBut", "FireBut" };
		for (int i = 0; i < buts.Length; i++)
			Btn(buts[i], P, -350 + 100 * i, -210);
		Btn("PauseBut", P, 370, 220);

		// the checkout
		UIPanel cp = Panel("CheckOutPanel", null, false);
		Transform C = cp.transform;
		C.localPosition = new Vector3(0, 0, -30);
		CheckOut co = cp.gameObject.AddComponent<CheckOut>();
		co.ResultText = Txt("ResultText", C, 0, 180);
		co.TimeText = Txt("TimeText", C, -100, 120);
		co.KillText = Txt("KillText", C, -100, 90);
		co.HeadshotText = Txt("HeadshotText", C, -100, 60);
		co.ScoreText = Txt("ScoreText", C, -100, 30);
		co.MoneyText = Txt("MoneyText", C, -100, 0);
		Transform st = Obj("Stars", C, 100, 90).transform;
		co.Stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
			co.Stars[i] = MenuScene.Spr("Star" + i, st, 40 * i, 0, 32, 32).gameObject;
		co.NextBut = Btn("NextBut", C, 300, -200);
	}


	/// <summary>
	/// Rounds with Math.Round's default to-even rule, so 2.5 gives "2" and 3.5 gives "4", and
	/// prints with invariant culture.
	/// </summary>
	static string N(float f) { return System.Math.Round(f).ToString(CultureInfo.InvariantCulture); }

	// the crosshair and each live monster: ID, position, head, HP and what it is doing
	public static void Show(System.Text.StringBuilder sb)
	{
		ActorRole ar = ActorRole.acRole;
		if (ar != null)
			sb.Append("crosshair ").Append(N(ar.Sight.x)).Append(' ').Append(N(ar.Sight.y)).Append('\n');
		// The as-cast yields null when the ID holds something other than an ActorGame, and then no
		// monster lines are written.
		ActorGame ga = EntityManager.Instance().GetEntityFromID((int)ACTOR_ID.ACTOR_ID_GAME) as ActorGame;
		if (ga == null)
			return;
		// Without includeInactive, GetComponentsInChildren skips inactive objects, so only active
		// monsters are listed.
		foreach (ActorMonsters m in ga.MonsterFather.GetComponentsInChildren<ActorMonsters>())
		{
			// Head is the child collider from the monster prefab; for an unscaled, unrotated
			// monster at (-120, 40), it reads (-120, 115).
			Vector3 p = m.transform.position, h = m.transform.Find("Head").position;
			// Stopped takes precedence: StopTime above zero or IsStopped gives "stopped", MOVE
			// gives "moving" and any other state gives "firing", as in "monster 3 … at -120 40
			// head -120 115 HP 80/100 moving".
			string state = m.StopTime > 0 || m.IsStopped() ? "stopped" : (m.MonState == M_ACTORSTATE.M_ACTORSTATE_MOVE ? "moving" : "firing");
			sb.Append("monster ").Append(m.ID).Append(' ').Append(m.name).Append(" at ").Append(N(p.x)).Append(' ').Append(N(p.y))
			  .Append(" head ").Append(N(h.x)).Append(' ').Append(N(h.y)).Append(" HP ").Append(m.HP).Append('/').Append(m.HPMax)
			  .Append(' ').Append(state).Append('\n');
		}
	}
}
