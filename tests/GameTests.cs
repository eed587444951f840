// Playing a level in the Game scene that play/ builds, with the commands a player types.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// A new instance per test, so each fact plays from a fresh session.
	/// </summary>
	public GameTests() { PlaySession.Fresh(); }

	static string Run(params string[] c) { return PlaySession.Run(c); }
	static string Panel(string s, string name) { return PlaySession.Panel(s, name); }
	static string Screen() { return PlaySession.Screen(); }
	static Role R { get { return Role.GetRole(); } }

	/// <summary>
	/// Reads one monster line of the screen text: group 1 its number, 2 and 3 where it stands, 4
	/// and 5 its head, 6 its current HP and 7 a state word; for "monster 3 x at 100 -20 head 102 40
	/// HP 50/50 firing" group 4 is 102 and group 7 is "firing".
	/// </summary>
	static readonly Regex Mon = new Regex(@"monster (\d+) \S+ at (-?\d+) (-?\d+) head (-?\d+) (-?\d+) HP (\d+)/\d+ (\w+)");

	// Menu → campaign → level 2 → guns → start; then past ready/go to the first batch.
	static string StartLevel(bool survival = false)
	{
		// Passes the first two screens and picks the campaign and level 2; survival mode is forced
		// only after that choice, just before StartBut, so both modes begin from level 2.
		Run("tap NextBut", "tap NextBut", "tap StartGameBut", "tap WarModeBut", "tap NextBut", "tap SectionBut_02");
		if (survival) GlobeLoadData.GameMode = MODE.MODE_BEING;
		Run("tap StartBut");
		Assert.Equal("Game", Application.loadedLevelName);
		return Run("wait 4");
	}

	static MatchCollection Monsters(string s) { return Mon.Matches(s); }

	// Aims at each monster standing at its firing point (its head) and fires, until the checkout.
	static string Fight()
	{
		// At most 5000 passes, so a level that never reaches the checkout still ends the loop; the
		// caller's assertions then fail on the screen returned.
		for (int i = 0; i < 5000; i++)
		{
			string s = Screen();
			if (Panel(s, "CheckOutPanel") != null) return s;
			// ToMenuWarnPanel carries both the back-to-menu question and the buy prompts for spent
			// grenades or bullets; NoBut dismisses whichever is open and the loop looks again.
			if (Panel(s, "ToMenuWarnPanel") != null) { PlaySession.Do("tap NoBut"); continue; }
			Match m = null;
			// Only a monster in the "firing" state is aimed at, the first one listed.
			foreach (Match x in Monsters(s)) if (x.Groups[7].Value == "firing") { m = x; break; }
			// Nothing to shoot yet: Engine.Run(10) moves the game on before the next look.
			if (m == null) { Engine.Run(10); continue; }
			// The click puts the sight on the head coordinates of groups 4 and 5, so each kill is
			// a headshot, as the 8 headshots of the level 2 checkout show.
			PlaySession.Do("click " + m.Groups[4].Value + " " + m.Groups[5].Value);
			PlaySession.Do("tap FireBut");
		}
		return Screen();
	}

	static string WaitForCheckOut(int seconds)
	{
		// Each pass runs Engine.Run(40), counted here as one second, and stops as soon as the
		// checkout panel is up.
		for (int i = 0; i < seconds; i++) { Engine.Run(40); if (Panel(Screen(), "CheckOutPanel") != null) break; }
		return Screen();
	}

	[Fact]
	public void Level2OnEasyIsWonByAimingAndFiring_TheMapGetsStarsLevel3AndTheCoins()
	{
		int money = Player.GetPlayer().Money;
		string s = StartLevel();
		// Level 2 counts 8 kills and opens with a single monster on the field.
		Assert.Contains("击杀 0/8", Panel(s, "BattlePanel"));
		Assert.Single(Monsters(s));
		s = Fight();
		string co = Panel(s, "CheckOutPanel");
		Assert.Contains("\"任务成功\"", co);
		Assert.Contains("\"击杀 8\" \"爆头 8\"", co);
		Assert.Contains("stars:3", co);
		// Eight headshot kills pay the full 1056 of 1056 with three stars, and the same 1056 is
		// added to the player's coins.
		Assert.Contains("\"金币 +1056/1056\" stars:3 NextBut", co);
		Assert.Equal(money + 1056, Player.GetPlayer().Money);
		s = Run("tap NextBut", "wait 3");
		Assert.Equal("Menu", Application.loadedLevelName);
		// Back on the map, level 2 shows three stars and level 3 is now listed; MaxLevelID rises
		// to 3, and the stars and coins are already in PlayerPrefs.
		Assert.Contains("SectionBut_02:1 ★3", Panel(s, "SectionSelectPanel"));
		Assert.Contains("SectionBut_03", Panel(s, "SectionSelectPanel"));
		Assert.Equal(3, Player.GetPlayer().MaxLevelID);
		Assert.Equal(3, PlayerPrefs.GetInt("Player_LevelStar2", 0));
		Assert.Equal(money + 1056, PlayerPrefs.GetInt("Player_Money", 0));
	}

	[Fact]
	public void LettingHpReachZeroLosesAfterTheUnpaidRevival_TheMapIsUnchanged()
	{
		StartLevel();
		// With no shots fired the monsters wear the player down; 300 one-second passes is the
		// upper bound.
		string s = WaitForCheckOut(300);
		Assert.True(Time.time < 300, "lost after " + Time.time + " s");
		// At zero HP a revival (FUHUO) is asked of billing; unpaid, the run ends in the failure
		// checkout with no stars and one loss counted.
		Assert.Equal(Billing.Billing_TYPE.FUHUO, Billing.billing.BNum);
		Assert.Contains("\"任务失败\"", Panel(s, "CheckOutPanel"));
		Assert.Contains("stars:0", Panel(s, "CheckOutPanel"));
		Assert.Equal(0, R.RoleHP);
		Assert.Equal(1, Player.GetPlayer().LostNum);
		s = Run("tap NextBut", "wait 3");
		// The lost run leaves level 2 at zero stars, keeps level 3 hidden and MaxLevelID at 2.
		Assert.Contains("SectionBut_02:1 ★0", Panel(s, "SectionSelectPanel"));
		Assert.DoesNotContain("SectionBut_03", s);
		Assert.Equal(2, Player.GetPlayer().MaxLevelID);
	}

	[Fact]
	public void SurvivalRegion1IsWonAndShowsItsStamp()
	{
		// Survival mode from the menu: the desert region (沙漠), a one-second wait, then start.
		Run("tap NextBut", "tap NextBut", "tap StartGameBut", "tap BeingModeBut", "tap 沙漠", "wait 1", "tap StartBut");
		Assert.Equal(MODE.MODE_BEING, GlobeLoadData.GameMode);
		string co = Panel(Fight(), "CheckOutPanel");
		Assert.Contains("\"任务成功\"", co);
		// The whole desert run comes to 139 kills through Fight; back on the panel the region
		// carries its CompleteStamp and isLifeComplete[0] is set.
		Assert.Contains("\"击杀 139\"", co);
		Assert.Contains("沙漠 (CompleteStamp)", Panel(Run("tap NextBut", "wait 3"), "BeingMode"));
		Assert.True(Player.GetPlayer().isLifeComplete[0]);
	}

	// the batch sizes seen, clearing the field each time (the game's own G_MSG_CLEARALLMON)
	static List<string> Batches()
	{
		List<string> seen = new List<string>();
		// Stops at the checkout or after 100 recorded batches.
		while (Panel(Screen(), "CheckOutPanel") == null && seen.Count < 100)
		{
			int n = Monsters(Screen()).Count;
			if (n > 0)
			{
				// Each entry reads "level ID:monster count", as "2:4" for four monsters while the
				// level ID is 2.
				seen.Add(GameInfor.gameInfor.Game_LevelID + ":" + n);
				// The field is emptied as soon as a batch is seen, so the wait for the next one
				// starts at once.
				MessageDispatcher.Instance().DispatchMessage(0, 2, 0, (int)G_MSG.G_MSG_CLEARALLMON, null);
			}
			Engine.Run(20);
		}
		return seen;
	}

	[Fact]
	public void BatchesComeInOrderAndOnlyOnAClearField()
	{
		string s = StartLevel();
		string first = Monsters(s)[0].Groups[1].Value;
		// Ten seconds later the same single monster is still there: no new batch joins it while it
		// stands.
		Engine.RunSeconds(10);
		Assert.Single(Monsters(Screen()));
		Assert.Equal(first, Monsters(Screen())[0].Groups[1].Value);
		// Level 2's batches are 1, 2, 1 and 4 monsters, which add up to the 8 kills of its
		// checkout.
		Assert.Equal(new[] { "2:1", "2:2", "2:1", "2:4" }, Batches());
		Assert.Contains("\"击杀 8\"", Panel(Screen(), "CheckOutPanel"));
	}

	[Fact]
	public void SurvivalTakesTheRowsOfLevelIdToModeUpInTurn()
	{
		StartLevel(true);
		List<string> want = new List<string>();
		// The expected list comes from the game's own Game_Monster rows 2 to 6, each size tagged
		// with its row, so survival has to walk the level ID from 2 up to 6, one row after
		// another.
		for (int row = 2; row <= 6; row++)
			foreach (int n in GameInfor.gameInfor.Game_Monster[row]) want.Add(row + ":" + n);
		Assert.Equal(want, Batches());
		Assert.True(GlobeLoadData.isLifeWin);
	}

	[Fact]
	public void DamageTakesArmorFirstThenHp()
	{
		StartLevel();
		// The player starts with 100 HP and 60 armor: 50 damage leaves armor at 10 and HP whole.
		MessageDispatcher.Instance().DispatchMessage(0, 3, 2, (int)A_MSG.A_MSG_HPREDUCE, null, 50);
		Assert.Equal(10, R.RoleArmor);
		Assert.Equal(100, R.RoleHP);
		// 30 more uses the last 10 armor and takes the other 20 from HP, 100 down to 80.
		MessageDispatcher.Instance().DispatchMessage(0, 3, 2, (int)A_MSG.A_MSG_HPREDUCE, null, 30);
		Assert.Equal(0, R.RoleArmor);
		Assert.Contains("\"生命 80\" \"护甲 0\"", Panel(Screen(), "BattlePanel"));
		// With this answer the revival asked at zero HP goes through: a second after the 1000
		// damage HP is back at 100 and the role is not stopped.
		CmBillingAndroid.Instance.Answer = "1";
		MessageDispatcher.Instance().DispatchMessage(0, 3, 2, (int)A_MSG.A_MSG_HPREDUCE, null, 1000);
		Assert.Contains("\"生命 100\"", Panel(Run("wait 1"), "BattlePanel"));
		Assert.False(ActorRole.acRole.isStop);
	}

	[Fact]
	public void NextFromLevel3AsksForActivationFirst()
	{
		StartLevel();
		// Setting LevelID to 3 during the level makes this checkout count as level 3's.
		GlobeLoadData.LevelID = 3;
		Batches();
		// Next from level 3 starts billing first; the map still follows two seconds later and
		// level 3 keeps its 3 stars.
		PlaySession.Find<CheckOut>().NextBut.Tap();
		Assert.True(GlobeLoadData.isCurrentBilling);
		Assert.NotNull(Panel(Run("wait 2"), "SectionSelectPanel"));
		Assert.Equal(3, Player.GetPlayer().LevelStar[3]);
	}

	[Fact]
	public void WinPaysTheKillsAndStars_LossPaysHalfAndNoStars()
	{
		StartLevel();
		Batches();
		string co = Panel(Screen(), "CheckOutPanel");
		// Clearing the field by message instead of shooting pays 880 of the 1056 and still three
		// stars; a fresh player's 1600 coins become 2480.
		Assert.Contains("\"金币 +880/1056\"", co);
		Assert.Contains("stars:3", co);
		Assert.Equal(3, GlobeLoadData.StarLevel);
		Assert.Equal(2480, Player.GetPlayer().Money);
		// A second fresh session for the losing half.
		PlaySession.Fresh();
		StartLevel();
		// The field is emptied first so the 1000 damage alone ends the run: 55 coins, no stars,
		// and 1600 becomes 1655.
		MessageDispatcher.Instance().DispatchMessage(0, 2, 0, (int)G_MSG.G_MSG_CLEARALLMON, null);
		MessageDispatcher.Instance().DispatchMessage(0, 3, 2, (int)A_MSG.A_MSG_HPREDUCE, null, 1000);
		co = Panel(WaitForCheckOut(10), "CheckOutPanel");
		Assert.Contains("\"任务失败\"", co);
		Assert.Contains("\"金币 +55/1056\"", co);
		Assert.Contains("stars:0", co);
		Assert.Equal(0, GlobeLoadData.StarLevel);
		Assert.Equal(1655, Player.GetPlayer().Money);
	}

	[Fact]
	public void PauseStopsTheMonstersAndContinueGoesOn()
	{
		StartLevel();
		string s = Run("tap PauseBut");
		Assert.Contains("ContinueBut BackBut SiteBut ShopAmmunitionBut", Panel(s, "MenuPanel"));
		Assert.Null(Panel(s, "BattlePanel"));
		// While paused the monsters show the "stopped" state.
		Assert.Contains(" stopped", s);
		Engine.RunSeconds(30);
		// Thirty seconds of pause cost nothing: HP and armor still add up to 100 + 60.
		Assert.Equal(160, R.RoleHP + R.RoleArmor);
		s = Run("tap ContinueBut");
		Assert.Null(Panel(s, "MenuPanel"));
		Assert.Contains("PauseBut", Panel(s, "BattlePanel"));
		Assert.Contains(" firing", s);
	}

	[Fact]
	public void BackButThenYesButGoesToTheMapSavingBulletsKitsGrenadesArmor()
	{
		StartLevel();
		R.Drug = 2;
		R.Grenade[0] = 3;
		// Holding fire for 30 spends 3 of the 25 rounds in the rifle, and 20 damage takes armor
		// from 60 to 40; leaving through YesBut writes 22 and 40 to PlayerPrefs along with the
		// kits and grenades set here.
		Run("hold FireBut 30");
		MessageDispatcher.Instance().DispatchMessage(0, 3, 2, (int)A_MSG.A_MSG_HPREDUCE, null, 20);
		string s = Run("tap PauseBut", "tap BackBut");
		Assert.Contains("是否回到主菜单？", Panel(s, "ToMenuWarnPanel"));
		// NoBut closes the question and goes back to the pause menu.
		Assert.Contains("ContinueBut", Panel(Run("tap NoBut"), "MenuPanel"));
		s = Run("tap BackBut", "tap YesBut", "wait 2");
		Assert.Contains("SectionBut_02", Panel(s, "SectionSelectPanel"));
		Assert.Equal(22, PlayerPrefs.GetInt("CurBullet0", 0));
		Assert.Equal(40, PlayerPrefs.GetInt("Player_ArmorCurV0", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("Player_DrugNum", 0));
		Assert.Equal(3, PlayerPrefs.GetInt("Player_Grenade0", 0));
	}

	[Fact]
	public void SiteButGoesToTheSettingsAndBack_ResetAsksThroughYonWarn()
	{
		StartLevel();
		string s = Run("tap PauseBut", "tap SiteBut");
		Assert.Contains("ResetBut", Panel(s, "SitePanel"));
		Assert.Null(Panel(s, "MenuPanel"));
		// Reset first asks in YONWarn; YONNoBut closes it with nothing changed.
		Assert.Contains("确定要重置存档？？", Panel(Run("tap ResetBut"), "YONWarn"));
		Assert.Null(Panel(Run("tap YONNoBut"), "YONWarn"));
		s = Run("tap BackBut");
		Assert.Null(Panel(s, "SitePanel"));
		Assert.Contains("ContinueBut", Panel(s, "MenuPanel"));
		s = Run("tap SiteBut", "tap ResetBut", "tap YONYesBut");
		Assert.Contains("请重新开始游戏", Panel(s, "WarnPanel"));
		// After YONYesBut the save is gone: Player_Money reads as the -1 default.
		Assert.Equal(-1, PlayerPrefs.GetInt("Player_Money", -1));
	}

	[Fact]
	public void ShopButtonsCheckTheirLimitsThenTheUnpaidBillingAddsNothing()
	{
		StartLevel();
		string s = Run("tap PauseBut", "tap ShopAmmunitionBut");
		// The ammunition reserve starts full, so that shop button only warns; WarnYesBut returns
		// to the pause menu.
		Assert.Contains("备用弹药以满,无需购买.", Panel(s, "WarnPanel"));
		Assert.Contains("ContinueBut", Panel(Run("tap WarnYesBut"), "MenuPanel"));
		// Kits go to billing (FILL_BuyDrug), answered unpaid by the time Run returns.
		Run("tap ShopDrugBut");
		Assert.Equal(Billing.Billing_TYPE.FILL_BuyDrug, Billing.billing.BNum);
		Assert.False(GlobeLoadData.isCurrentBilling);
		// With the rifle reserve cut to 10, ammunition and then grenades are asked for; nothing is
		// added anywhere: reserve 10, kits 0, grenades 0, coins still 1600.
		R.RifleBullet = 10;
		Run("tap ShopAmmunitionBut", "tap ShopGrenadeBut");
		Assert.Equal(Billing.Billing_TYPE.FILL_BuyGrenade, Billing.billing.BNum);
		Assert.False(GlobeLoadData.isCurrentBilling);
		Assert.Equal(10, R.RifleBullet);
		Assert.Equal(0, R.Drug);
		Assert.Equal(0, R.Grenade[0]);
		Assert.Equal(1600, Player.GetPlayer().Money);
	}

	[Fact]
	public void OutOfGrenadesOrBulletsAsksToBuy_UnpaidGoesOnWithThePistol()
	{
		StartLevel();
		// A fresh player has no grenades, so GrenadeBut asks to buy; after YesBut the billing
		// answers unpaid and the battle panel returns with grenades still 0.
		Assert.Contains("手雷已用完", Panel(Run("tap GrenadeBut"), "ToMenuWarnPanel"));
		string s = Run("tap YesBut");
		Assert.Contains("FireBut", Panel(s, "BattlePanel"));
		Assert.Equal(0, R.Grenade[0]);
		// Emptying rifle and sniper ammunition makes FireBut ask to buy bullets; unpaid, the
		// player goes on with the pistol, 9 rounds and no limit on the reserve.
		R.RifleCurrentBullet = R.RifleBullet = R.SnipeCurrentBullet = R.SnipeBullet = 0;
		Assert.Contains("子弹已用完", Panel(Run("tap FireBut"), "ToMenuWarnPanel"));
		s = Run("tap YesBut");
		Assert.Contains("\"手枪 蟒蛇 9/∞\"", Panel(s, "BattlePanel"));
	}

	[Fact]
	public void AHeadshotKillEarnsItsAchievementAndPopup()
	{
		StartLevel();
		// Two seconds in, the first monster is firing; aiming at its head and holding fire for 60
		// kills it with a headshot.
		Match m = Monsters(Run("wait 2"))[0];
		Assert.Equal("firing", m.Groups[7].Value);
		string s = Run("click " + m.Groups[4].Value + " " + m.Groups[5].Value, "hold FireBut 60");
		Assert.Contains("\"击杀 1/8\"", Panel(s, "BattlePanel"));
		Assert.True(Player.player.isAchievement[7]);
		// Achievement 7 is earned and its popup starts at y=300, fully transparent.
		Assert.Contains("AchSpe \"弱点击破\" \"瞄准敌人的头部,对其进行暴头狙杀.\" at y=300 alpha=0", s);
		// tapping the popup on show brings in the next one
		s = Run("tap AchSpe");
		// Afterwards the popup at y=300 is gone, and the first-kill popup (第一滴血) is not showing
		// either.
		Assert.DoesNotContain("第一滴血", s);
		Assert.DoesNotContain("at y=300", s);
	}

	[Fact]
	public void GrenadeKitReloadAndGunSwitch()
	{
		Match m = Monsters(StartLevel())[0];
		R.Grenade[0] = 1;
		R.Drug = 1;
		GlobeLoadData.Difficulty = 1;
		// Set to 149 so that this throw brings UseGrenadeNum to 150, after which achievements 20
		// and 23 are both set.
		Player.GetPlayer().SetUseGrenadeNum(149);
		// The grenade is aimed at the monster's position with y raised by 100 and kills it on its
		// own, leaving the field empty.
		string s = Run("click " + m.Groups[2].Value + " " + (int.Parse(m.Groups[3].Value) + 100), "tap GrenadeBut");
		Assert.Empty(Monsters(s));
		Assert.Contains("\"击杀 1/8\"", Panel(s, "BattlePanel"));
		Assert.Equal(150, Player.GetPlayer().UseGrenadeNum);
		Assert.True(Player.player.isAchievement[20]);
		Assert.True(Player.player.isAchievement[23]);
		// 100 damage empties the 60 armor and takes HP to 60; the kit's 40 brings it back to 100.
		MessageDispatcher.Instance().DispatchMessage(0, 3, 2, (int)A_MSG.A_MSG_HPREDUCE, null, 100);
		s = Run("tap DrugBut");
		Assert.Contains("\"生命 100\" \"护甲 0\"", Panel(s, "BattlePanel"));
		Assert.Contains("医疗包: 立即补充您40点血量,使您化险为夷.", s);
		// Three shots leave the rifle at 22/100; the reload moves 3 rounds from the reserve,
		// giving 25/97 two seconds later, and counts one reload.
		Run("click 390 230", "hold FireBut 30");
		Assert.Contains("\"步枪 PP4 22/100 换弹中\"", Panel(Run("tap ReloadBut"), "BattlePanel"));
		Assert.Contains("\"步枪 PP4 25/97\"", Panel(Run("wait 2"), "BattlePanel"));
		Assert.Equal(1, Player.GetPlayer().ReLoadingNum);
		// SnipeBut switches to the AWM with 5 in the magazine and 15 in reserve.
		Assert.Contains("\"狙击枪 AWM 5/15\"", Panel(Run("tap SnipeBut"), "BattlePanel"));
	}
}
