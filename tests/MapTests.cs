// The jobs on the campaign map, the survival panel and the equipment screen, as a player types them.
using UnityEngine;
using Xunit;

public class MapTests : System.IDisposable
{
	/// <summary>
	/// xUnit calls Dispose after each test, so any exception the engine recorded during it fails
	/// that test.
	/// </summary>
	public void Dispose() { Assert.Empty(Engine.Exceptions); }

	static string Run(params string[] c) { return PlaySession.Run(c); }
	static string Panel(string s, string name) { return PlaySession.Panel(s, name); }

	[Fact]
	public void CampaignMapShowsUnlockedLevelsStarsAndRegions_PointsAtLevel2_ItsButtonsLeadOnAndBack()
	{
		// Each key=value pair is saved before play; here levels 2 to 4 appear unlocked with 3, 1
		// and 0 stars.
		PlaySession.Saved("FirstGame=0 TeachingMain=0 Player_LevelDif2=2 Player_LevelStar2=3 Player_LevelDif3=1 Player_LevelStar3=1 Player_LevelDif4=0");
		string s = Run("tap StartGameBut", "tap WarModeBut");
		string map = Panel(s, "SectionSelectPanel");
		// Each unlocked level shows as button:1 with its stars, followed by the map's own buttons
		// and two figures.
		Assert.Contains("SectionBut_02:1 ★3 SectionBut_03:1 ★1 SectionBut_04:1 ★0 BackBut AchieveBut MarketBut \"4\" \"81\"", map);
		Assert.StartsWith("  \"" + SetionSelect.MapInforV[1] + "\"", map);
		Assert.Contains(SetionSelect.MapInforV[5], map);
		Assert.Contains("看到地图上的坐标了吗？", Panel(s, "TeachingPanel"));
		// The first map visit shows its teaching panel; NextBut highlights level 2, puts the arrow
		// within 15 units of a point 50 left of and 50 below the button, and writes FirstSelectMap
		// as 0.
		s = Run("tap NextBut");
		Assert.Contains("highlight on SectionBut_02", s);
		Vector3 a = MainMenu.menu.arr.transform.position, b = GameObject.Find("SectionBut_02").transform.position;
		Assert.InRange(Vector3.Distance(a, new Vector3(b.x - 50, b.y - 50, a.z)), 0, 15);
		Assert.Equal(0, PlayerPrefs.GetInt("FirstSelectMap", -1));
		s = Run("tap SectionBut_03");
		// Picking a level sets LevelID and opens the equipment panel with that level's map image
		// and text.
		Assert.Equal(3, GlobeLoadData.LevelID);
		Assert.Contains("(MapImage:2) \"" + SetionSelect.MapInforV[1] + "\"", Panel(s, "SectionGunPanel"));
		// A path such as SectionGunPanel/BackBut picks one of several buttons with the same name.
		Assert.Contains("SectionBut_04", Panel(Run("tap SectionGunPanel/BackBut"), "SectionSelectPanel"));
		Assert.NotNull(Panel(Run("tap SectionSelectPanel/AchieveBut"), "AchievementPanel"));
		Assert.NotNull(Panel(Run("tap AchievementPanel/BackBut"), "SectionSelectPanel"));
		Assert.NotNull(Panel(Run("tap SectionSelectPanel/MarketBut"), "MarketPanel"));
		Assert.NotNull(Panel(Run("tap MarketPanel/BackBut"), "SectionSelectPanel"));
		// Back from the map leaves it for the main menu.
		s = Run("tap SectionSelectPanel/BackBut");
		Assert.Null(Panel(s, "SectionSelectPanel"));
		Assert.Contains("StartGameBut", Panel(s, "MainMenu"));
	}

	// Taps the region; the stamp starts at once and lands in under a second, bringing the equipment screen.
	static void Stamp(string region, int index, int level)
	{
		BeingMode bm = BeingMode.BMode;
		// Taps the region's button directly and steps one frame, so the stamp is caught
		// mid-animation, still scaled above 1.1, with the list locked.
		GameObject.Find(region).GetComponent<UIButton>().Tap();
		Engine.Step();
		Assert.True(bm.BeginStamp[index].gameObject.active && bm.BeginStamp[index].transform.localScale.x > 1.1f);
		Assert.True(bm.list.isLocking);
		// Within the next second the stamp is hidden and LevelID is set; the equipment panel opens
		// on Easy.
		string s = Run("wait 1");
		Assert.Equal(level, GlobeLoadData.LevelID);
		Assert.False(bm.BeginStamp[index].gameObject.active);
		Assert.Contains("EasyBut:1 OrdinaryBut:0 DifficultBut:0", Panel(s, "SectionGunPanel"));
		// Going back to the survival panel unlocks the list.
		Assert.Contains("front:", Panel(Run("tap SectionGunPanel/BackBut"), "BeingMode"));
		Assert.False(bm.list.isLocking);
	}

	[Fact]
	public void SurvivalListTurnsWhenDragged_TheRegionInFrontStampsAndOpensItsLevel()
	{
		// Region 1 (火车) is saved complete, so it carries a CompleteStamp in the list.
		PlaySession.Saved("FirstGame=0 TeachingMain=0 FirstSelectGun=0 Player_isLifeComplete1=1");
		string s = Run("tap StartGameBut", "tap BeingModeBut");
		Assert.Equal(MODE.MODE_BEING, GlobeLoadData.GameMode);
		// The front region first, then the regions in their order.
		Assert.Contains("front:沙漠 沙漠 火车 (CompleteStamp) 海岸 工厂 都市", Panel(s, "BeingMode"));
		Assert.NotNull(Panel(s, "SectionSelectPanel"));
		// Tapping a region that is not in front opens nothing: the desert stays in front and
		// LevelID stays 0.
		Assert.Contains("front:沙漠", Panel(Run("tap 火车"), "BeingMode"));
		Assert.Equal(0, GlobeLoadData.LevelID);
		// A downward drag of 100 turns the list one step, bringing 火车 forward; its stamp opens
		// level 7.
		Assert.Contains("front:火车", Panel(Run("drag 120 0 120 100"), "BeingMode"));
		Stamp("火车", 1, 7);
		// Two upward drags turn it back to the desert and then on to 都市, the last region, whose
		// stamp opens level 22.
		Assert.Contains("front:沙漠", Panel(Run("drag 120 0 120 -100"), "BeingMode"));
		Assert.Contains("front:都市", Panel(Run("drag 120 0 120 -100"), "BeingMode"));
		Stamp("都市", 4, 22);
	}

	[Fact]
	public void EquipmentScreenEquipsBuysAndStarts()
	{
		// Guns 0 and 1 and armor 1 owned, 300 coins, 10 reserve rounds for gun 1, 9 grenades, and
		// level 4 saved at difficulty 1.
		PlaySession.Saved("FirstGame=0 TeachingMain=0 FirstSelectMap=0 FirstSelectGun=0 GunIsHave0=1 GunIsHave1=1 Player_Money=300 BackUpBullet1=10 Player_Grenade0=9 Player_ArmorIsHave1=1 Player_LevelDif4=1");
		string s = Run("tap StartGameBut", "tap WarModeBut", "tap SectionBut_02");
		// The panel opens on the outfit tab with gun 0 equipped and in front; "25/100" is its
		// ammunition.
		Assert.Contains("OutfitBut:1 EasyBut:1 OrdinaryBut:2 DifficultBut:2 BackBut StartBut (AttackTog:0) \"25\" \"25/100\" \"4\" \"1\" stars:1 front:0 0(equipped) 1 2", Panel(s, "SectionGunPanel"));
		// A drag along the carousel brings gun 1 forward, showing its 10 saved reserve rounds, and
		// OutfitBut turns off while the front gun is not the equipped one.
		s = Run("drag -20 -20 200 -20");
		Assert.Contains("OutfitBut:0 ", Panel(s, "SectionGunPanel"));
		Assert.Contains("\"26\" \"26/10\" \"4\" \"1\" stars:1 front:1 0(equipped) 1 2", Panel(s, "SectionGunPanel"));
		// Equipping gun 1, tapping DifficultBut, which leaves the difficulty buttons as they were,
		// then BuyBut: 60 rounds are added, 10 becomes 70, and 300 coins become 100.
		s = Run("tap OutfitBut", "tap DifficultBut", "tap BuyBut");
		Assert.Contains("OutfitBut:1 EasyBut:1 OrdinaryBut:2 DifficultBut:2", Panel(s, "SectionGunPanel"));
		Assert.Contains("\"26/70\"", Panel(s, "SectionGunPanel"));
		Assert.Contains("popup \"购买成功\"", s);
		Assert.Equal(1, PlayerPrefs.GetInt("Player_SEDSMGID", -1));
		// With 100 coins left the second round of bullets is refused and the coins stay at 100.
		Assert.Contains("popup \"金币不足\"", Run("tap BuyBut"));
		Assert.Equal(100, Player.player.Money);
		s = Run("tap R0_SnipeBut");
		// On the sniper tab gun 0 shows 5/15, and buying is refused because its ammunition is
		// full.
		Assert.Contains("\"80\" \"5/15\" \"6\" \"0.8\" stars:1 front:0 0(equipped)", Panel(s, "SectionGunPanel"));
		Assert.Contains("popup \"子弹已满\"", Run("tap BuyBut"));
		// On the grenade tab item 0 is equipped and saved; with 9 grenades buying is refused.
		s = Run("tap R0_GrenadeBut", "tap SectionGunPanel/0");
		Assert.Contains("OutfitBut:0 ", Panel(s, "SectionGunPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("Player_SEDGrenadeID0", -1));
		Assert.Contains("popup \"手雷已满\"", Run("tap BuyBut"));
		// Armor 1 is brought forward and equipped, shown 90/90 and saved as "Armor1"; whole armor
		// cannot be repaired.
		s = Run("tap R0_ArmorBut", "drag -20 -20 200 -20", "tap SectionGunPanel/1");
		Assert.Contains("\"90/90\"", Panel(s, "SectionGunPanel"));
		Assert.Contains("front:1 0 1(equipped)", Panel(s, "SectionGunPanel"));
		Assert.Equal("Armor1", PlayerPrefs.GetString("Player_SEDArmorID", ""));
		Assert.Contains("popup \"达到修理上限\"", Run("tap BuyBut"));
		// above level 3 without activation: Billing is asked (JIHUO), answers unpaid, the screen stays
		s = Run("tap SectionGunPanel/BackBut", "tap SectionBut_04", "tap OrdinaryBut");
		Assert.Contains("EasyBut:0 OrdinaryBut:1 DifficultBut:2", Panel(s, "SectionGunPanel"));
		Assert.Equal(1, GlobeLoadData.Difficulty);
		// BNum is preset to another type, so the next assertion shows that this tap set JIHUO
		// itself.
		Billing.billing.BNum = Billing.Billing_TYPE.FUHUO;
		s = Run("tap StartBut");
		Assert.Equal(Billing.Billing_TYPE.JIHUO, Billing.billing.BNum);
		Assert.False(GlobeLoadData.isCurrentBilling);
		// Unpaid, the tap leaves the equipment panel open instead of starting the level.
		Assert.Contains("StartBut", Panel(s, "SectionGunPanel"));
		Run("tap SectionGunPanel/BackBut", "tap SectionBut_02");
		// Tapping directly and stepping one frame catches the Loading scene; two seconds later the
		// Game scene runs level 2.
		GameObject.Find("StartBut").GetComponent<UIButton>().Tap();
		Engine.Step();
		Assert.Equal("Loading", Application.loadedLevelName);
		Engine.RunSeconds(2);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(2, GlobeLoadData.LevelID);
	}

	[Fact]
	public void EquipmentScreenOpensAgainOnTheGunTab_BuyButBuysBullets()
	{
		PlaySession.Saved("FirstGame=0 TeachingMain=0 FirstSelectMap=0 FirstSelectGun=0 GunIsHave0=1 Player_Money=300 BackUpBullet0=10");
		// After a visit to the armor tab the panel reopens on the gun tab, where BuyBut buys
		// bullets: the 10 in reserve become 70 and 300 coins become 100.
		Run("tap StartGameBut", "tap WarModeBut", "tap SectionBut_02", "tap R0_ArmorBut", "tap SectionGunPanel/BackBut");
		string s = Run("tap SectionBut_02", "tap BuyBut");
		Assert.Contains("R0_SMGBut:on ", Panel(s, "SectionGunPanel"));
		Assert.Contains("\"25/70\"", Panel(s, "SectionGunPanel"));
		Assert.Contains("BuyBut (BuyTog:0) \"200$\"", Panel(s, "SectionGunPanel"));
		Assert.Contains("popup \"购买成功\"", s);
		Assert.Equal(100, Player.player.Money);
	}
}
