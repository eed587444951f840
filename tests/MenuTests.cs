// The menu jobs, each through the Menu/Loading scenes that play/ builds and the same commands a player types.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : System.IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from an empty save, reset
	/// statics and a freshly loaded Menu.
	/// </summary>
	public MenuTests() { PlaySession.Fresh(); }

	/// <summary>
	/// Runs after each test and fails it if the engine recorded any exception during the run, even
	/// when every assert passed.
	/// </summary>
	public void Dispose() { Assert.Empty(Engine.Exceptions); }

	/// <summary>
	/// Fails the test on the first command whose output is not empty, apart from "show", and then
	/// returns the screen text.
	/// </summary>
	static string Run(params string[] c) { return PlaySession.Run(c); }
	/// <summary>
	/// Returns null when the panel's header line is absent, so Assert.Null means the panel is not
	/// on screen.
	/// </summary>
	static string Panel(string s, string name) { return PlaySession.Panel(s, name); }

	[Fact]
	public void StartGameButShowsAndHidesTheModePanel_SystemButTheSystemButtons()
	{
		Assert.Null(Panel(PlaySession.Screen(), "ModePanel"));
		string s = Run("tap StartGameBut");
		Assert.Contains("WarModeBut BeingModeBut", Panel(s, "ModePanel"));
		// A second tap on the same button closes the panel it opened.
		Assert.Null(Panel(Run("tap StartGameBut"), "ModePanel"));
		s = Run("tap SystemBut");
		Assert.Contains("AboutBut", Panel(s, "AboutButPanel"));
		Assert.Contains("HelpBut", Panel(s, "HelpButPanel"));
		Assert.Contains("SiteBut", Panel(s, "SiteButPanel"));
		s = Run("tap SystemBut");
		Assert.Null(Panel(s, "AboutButPanel"));
		Assert.Null(Panel(s, "SiteButPanel"));
	}

	[Fact]
	public void FirstLaunchWelcomesThenPointsAtTheMarket()
	{
		string s = PlaySession.Screen();
		// Only a fresh save shows the teaching panel. Its first page highlights nothing.
		Assert.Contains("hi~我的特种兵，欢迎你参加反恐特战队", Panel(s, "TeachingPanel"));
		Assert.Contains("highlight on (nothing)", s);
		s = Run("tap NextBut");
		Assert.Contains("首先进入商城选购一把武器吧！", Panel(s, "TeachingPanel"));
		s = Run("tap NextBut");
		// After the second NextBut the panel closes, and the highlight and arrow move to the
		// market button.
		Assert.Null(Panel(s, "TeachingPanel"));
		Assert.Contains("highlight on MarketBut", s);
		Assert.Contains("arrow at (", s);
	}

	[Fact]
	public void BackKeyEndsTheRunThroughTheBillingExit()
	{
		// An empty reply means the key raised no error. The exit sets the global exit flag and
		// quits the application.
		Assert.Equal("", PlaySession.Do("key escape"));
		Assert.True(GlobeLoadData.isGameExit);
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void ExitButEndsTheRunThroughTheBillingExit()
	{
		Assert.Equal("", PlaySession.Do("tap Exit"));
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void MoreGameButAsksTheSdkAndStaysOnTheMenu()
	{
		string s = Run("tap MoreGameBut");
		Assert.False(Application.isQuitting);
		Assert.Contains("StartGameBut", Panel(s, "MainMenu"));
	}

	[Fact]
	public void AboutAndHelpShowTheirTextAndGoBack()
	{
		string s = Run("tap SystemBut", "tap AboutBut");
		Assert.Null(Panel(s, "MainMenu"));
		Assert.Contains("客服邮箱:service@studio.example", Panel(s, "About&HelpPanel"));
		// The About and Help views share one panel. Its title toggle is at state 0 for About and 1
		// for Help.
		Assert.Equal(0, About_and_Help.about_and_help.Title.StateNum);
		s = Run("tap About&HelpPanel/BackBut", "tap SystemBut", "tap HelpBut");
		Assert.Contains("带着烂枪去战 斗吧!组织相信你!!", Panel(s, "About&HelpPanel"));
		Assert.DoesNotContain("客服邮箱", s);
		Assert.Equal(1, About_and_Help.about_and_help.Title.StateNum);
		s = Run("tap BackBut");
		Assert.Null(Panel(s, "About&HelpPanel"));
		Assert.Contains("StartGameBut", Panel(s, "MainMenu"));
	}

	[Fact]
	public void HoldingTheVolumeButtonsMovesTheBarsAndTheSave()
	{
		string s = Run("tap SystemBut", "tap SiteBut");
		Assert.Contains("MusicBar=1 MusicAdd", Panel(s, "SitePanel"));
		// The asserts imply a step of 0.015 per held step. Twenty steps take music from 1 to 0.7,
		// and ten more on MusicAdd bring it to 0.85. For sound, forty steps down give 0.4 and four
		// up give 0.46.
		s = Run("hold MusicRed 20");
		Assert.Contains("MusicBar=0.7 ", Panel(s, "SitePanel"));
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("Player_MusicV", -1), 3);
		Assert.Equal(0.7f, MusicManager.Instance.Audio_BG.volume, 3);
		Run("hold MusicAdd 10", "hold SoundRed 40", "hold SoundAdd 4");
		Assert.Equal(0.85f, PlayerPrefs.GetFloat("Player_MusicV", -1), 3);
		Assert.Equal(0.46f, PlayerPrefs.GetFloat("Player_SoundV", -1), 3);
		Assert.Equal(0.46f, MusicManager.Instance.Audio_Spe.volume, 3);
		// Holding the volume buttons leaves the music toggle's state unchanged.
		Assert.Equal(0, Site.site.MusicTog.StateNum);
	}

	[Fact]
	public void TheShockSwitchAndItsTwoButtons()
	{
		string s = Run("tap SystemBut", "tap SiteBut");
		// The two side buttons show the inverse of the switch: when SwitchTog flips, each of them
		// flips the other way.
		Assert.Contains("isShockFlase:0 SwitchTog:0 isShockTrue:1", Panel(s, "SitePanel"));
		s = Run("tap SwitchTog");
		Assert.Contains("isShockFlase:1 SwitchTog:1 isShockTrue:0", Panel(s, "SitePanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("Player_isShock", -1));
		Run("tap isShockTrue");
		Assert.True(Player.player.isShock);
		Run("tap isShockFlase");
		Assert.False(Player.player.isShock);
	}

	[Fact]
	public void ResetClearsTheSaveButKeepsTheActivation()
	{
		// Setting the answer to "1" lets the activation charge succeed, and two frames later
		// isUPBilling reads 1.
		CmBillingAndroid.Instance.Answer = "1";
		Billing.GetBilling().checkFee(Billing.Billing_TYPE.JIHUO);
		Engine.Run(2);
		Assert.Equal(1, Player.player.isUPBilling);
		Player.player.SetMoney(5000);
		Player.player.SetFirstGame(false);
		string s = Run("tap SystemBut", "tap SiteBut", "tap ResetBut");
		Assert.Contains("确定要重置存档？？", Panel(s, "YesOrNoWarn"));
		s = Run("tap YONYesBut");
		Assert.Contains("请重新开始游戏，以完成重置存档！！", Panel(s, "NoticePanel"));
		// Reset deletes the money key, so the default -1 comes back, while the activation key
		// keeps its value.
		Assert.Equal(-1, PlayerPrefs.GetInt("Player_Money", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("Player_isUPBilling", -1));
		PlaySession.Restart();
		// On the next run the player starts again with 1600 money, keeps the activation and sees
		// the first-launch tutorial.
		Assert.Equal(1600, Player.GetPlayer().Money);
		Assert.Equal(1, Player.player.isUPBilling);
		Assert.Contains("hi~我的特种兵", Panel(PlaySession.Screen(), "TeachingPanel"));
	}

	[Fact]
	public void AchievementsListThirtyInFifteenRows()
	{
		Player.GetPlayer().SetIsAch(25, 1);
		string s = Run("tap AchieveBut");
		string p = Panel(s, "AchievementPanel");
		Assert.Equal(15, Achievement.Ach.List.Count);
		// The list and the panel both hold fifteen rows. Only achievement 25, set above, is lit,
		// so splitting on "(lit)" gives exactly two pieces.
		Assert.Equal(15, p.Split("\n  - ").Length - 1);
		Assert.Contains("\"第一滴血\"", p);
		Assert.Contains("\"杀戮军阀\" \"通关生存模式下所有关卡.\"", p);
		Assert.Contains("(lit) \"百万达成\"", p);
		Assert.Equal(2, p.Split("(lit)").Length);
		Assert.Contains("BackBut", p);
		Assert.Contains("StartGameBut", Panel(Run("tap AchievementPanel/BackBut"), "MainMenu"));
		// Opening the panel again leaves the list at fifteen rows rather than adding to it.
		Run("tap AchieveBut");
		Assert.Equal(15, Achievement.Ach.List.Count);
	}

	static List<AchSpe> Popups()
	{
		List<AchSpe> l = new List<AchSpe>();
		// Collects every root object that carries an AchSpe popup.
		foreach (GameObject r in Engine.Roots) if (r.GetComponent<AchSpe>() != null) l.Add(r.GetComponent<AchSpe>());
		return l;
	}

	[Fact]
	public void EarningAchievementsQueuesPopupsThatSlideInAndFade()
	{
		Player.GetPlayer().SetMoney(1000001);
		// With money above one million, JudgeAch marks achievement 25 and queues popups. Two
		// popups appear, in no fixed order.
		Achievement.JudgeAch(0);
		Assert.True(Player.player.isAchievement[25]);
		string s = PlaySession.Do("wait 1");
		s = PlaySession.Screen();
		Assert.Contains("AchSpe \"百万达成\" \"累计储存金币达到1000000.\"", s);
		List<AchSpe> p = Popups();
		Assert.Equal(2, p.Count);
		// Picks the popups apart by their title text, since their order in the list is not fixed.
		AchSpe first = p[0].transform.Find("TitleText").GetComponent<SpriteText>().Text == "百万达成" ? p[0] : p[1];
		AchSpe second = first == p[0] ? p[1] : p[0];
		// The first popup is partway into its slide, while the second waits at 300 until the first
		// is gone.
		Assert.InRange(first.transform.position.y, 100.1f, 299f);
		Assert.Equal(300f, second.transform.position.y);
		float top = 0;
		int frames = 0;
		// The loop is capped at 1000 frames. It records the highest alpha reached and checks that
		// the second popup does not move while the first exists.
		while (first != null && frames++ < 1000)
		{
			top = System.Math.Max(top, first.GetComponent<UIButton>().Color.a);
			Assert.Equal(300f, second.transform.position.y);
			Engine.Step();
		}
		Assert.True(first == null, "the first popup goes");
		// The alpha passes 1 before the first popup fades out.
		Assert.True(top > 1);
		Engine.Run(40);
		Assert.True(second.transform.position.y < 300f);
		Assert.True(Achievement.isSpe);
		// After twelve more seconds every popup is gone and isSpe is cleared.
		Engine.RunSeconds(12);
		Assert.Empty(Popups());
		Assert.False(Achievement.isSpe);
	}

	[Fact]
	public void LoadingLightsItsBlocksSetsUpGunsAndRoleAndLoadsTheNamedScene()
	{
		Loading loading = null;
		// Hooks the Loading scene's builder so the test can grab the Loading component once the
		// scene is built.
		Application.RegisterScene("Loading", () => { MenuScene.BuildLoading(); loading = PlaySession.Find<Loading>(); });
		Player.GetPlayer().SetSEDSMGID(1);
		GlobeLoadData.LoadName = "Menu";
		Application.LoadLevel("Loading");
		Engine.Step();
		Assert.NotNull(loading);
		int lit = 0;
		// A block counts as lit when its StateNum is 0. Right after loading, only the first block
		// is lit.
		foreach (UIStateToggleBtn b in loading.LoadingKuai) lit += b.StateNum == 0 ? 1 : 0;
		Assert.Equal(0, loading.LoadingKuai[0].StateNum);
		Assert.Equal(1, lit);
		Assert.Equal(1, Gun.gunInstance[1].GetGunID());
		Assert.Equal(32, Gun.gunInstance[0].GetGunID());
		Assert.NotNull(Role.role);
		Assert.Equal("Loading", Application.loadedLevelName);
		Engine.RunSeconds(0.3f);
		// After 0.3 seconds the lit block moves from the first to the second.
		Assert.Equal(1, loading.LoadingKuai[0].StateNum);
		Assert.Equal(0, loading.LoadingKuai[1].StateNum);
		Engine.RunSeconds(0.3f);
		// After 0.6 seconds in all, the scene named in LoadName replaces Loading, and the
		// destroyed Loading compares equal to null.
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(loading == null, "the Loading scene is gone");
		Assert.NotNull(PlaySession.Find<MainMenu>());
		Assert.Empty(Engine.Exceptions);
	}
}
