// The market jobs, through the Menu scene that play/ builds and the commands a player types.
using UnityEngine;
using Xunit;

public class MarketTests : System.IDisposable
{
	/// <summary>
	/// Runs after each test; any exception the engine recorded fails it.
	/// </summary>
	public void Dispose() { Assert.Empty(Engine.Exceptions); }

	static string Run(params string[] c) { return PlaySession.Run(c); }
	static string Panel(string s, string name) { return PlaySession.Panel(s, name); }
	/// <summary>
	/// A key that was never saved reads as -1.
	/// </summary>
	static int Pref(string key) { return PlayerPrefs.GetInt(key, -1); }

	[Fact]
	public void CoinsBuyGunsGrenadesAndArmorRepairsOwnedArmorAndRefuseTheRest()
	{
		PlaySession.Saved("FirstGame=0 TeachingMain=0 Player_Money=2000 Player_Grenade0=8 Player_ArmorCurV0=10");
		string s = Run("tap MarketBut", "tap PistolTab");
		// Pistols come two to a row, each with its count; gun 32 starts owned.
		Assert.Contains("- 29 \"X1\" | 30 \"X5\"\n  - 31 \"X2\" | 32 (owned) \"X1\"", Panel(s, "PistolPanel"));
		Assert.Contains("- 烟雾弹 \"X0\" | 闪光弹 \"X0\"", Panel(s, "PistolPanel"));
		// Glock17 costs 800, so 2000 coins become 1200, gun 29 is saved owned and Player_BuyNum
		// counts 1.
		Assert.Contains("购买Glock17将花费800金币,确定购买？", Panel(Run("tap 29"), "BuyPanel"));
		s = Run("tap YesBut");
		Assert.Contains("BackBut \"1200\"", Panel(s, "MarketPanel"));
		Assert.Contains("29 (owned)", Panel(s, "PistolPanel"));
		Assert.Equal(1, Pref("GunIsHave29"));
		Assert.Equal(1, Pref("Player_BuyNum"));
		Assert.Contains("不可重复购买枪支！！", Panel(Run("tap 32"), "NoticePanel"));
		// Grenades stand at 8 of 9; one more costs 300 (1200 to 900) and reaches the limit, so the
		// next tap only shows a notice.
		Assert.Contains("\"8/9\"", Panel(Run("tap IknowBut", "tap 高爆手雷"), "BuyPanel"));
		s = Run("tap YesBut");
		Assert.Contains("\"900\"", Panel(s, "MarketPanel"));
		Assert.Equal(9, Pref("Player_Grenade0"));
		Assert.Contains("高爆手雷数量已到达上限！！", Panel(Run("tap 高爆手雷"), "NoticePanel"));
		s = Run("tap IknowBut", "tap SMGTab");
		Assert.Contains("- 59 \"X5\" | 61 \"X5\"", Panel(s, "SMGPanel"));
		Assert.Contains("48 (owned)", Panel(s, "SMGPanel"));
		// an owned armor: repaired at a quarter of its price, then whole
		s = Run("tap ArmorTab", "tap ArmorPanel/0");
		// Armor 0 is at 10 of 60; the repair costs 150, so 900 becomes 750 and the armor is back
		// at 60.
		Assert.Contains("\"10/60\"", Panel(s, "BuyPanel"));
		Assert.Contains("维修防弹背心将花费150金币", Panel(s, "BuyPanel"));
		s = Run("tap YesBut");
		Assert.Equal(750, Player.player.Money);
		Assert.Equal(60, Pref("Player_ArmorCurV0"));
		Assert.Contains("\"750\"", Panel(s, "MarketPanel")); // the coins shown follow the repair
		Assert.Contains("护甲完整如初，无须维修.", Panel(Run("tap ArmorPanel/0", "tap YesBut"), "NoticePanel"));
		// Armor 1 costs more than the 750 coins left and stays unowned; armor 6 is refused as a
		// repeat purchase.
		s = Run("tap IknowBut", "tap ArmorPanel/1", "tap YesBut");
		Assert.Contains("亲，你的钱不够了去打几场游戏赚赚钱吧~~", Panel(s, "NoticePanel"));
		Assert.Equal(0, Player.player.ArmorIsHave[1]);
		Assert.Contains("不可重复购买护目镜！！", Panel(Run("tap IknowBut", "tap ArmorPanel/6"), "NoticePanel"));
	}

	[Fact]
	public void BillingGoodsGoToBillingWhichAnswersUnpaid_BackReturnsToTheMap()
	{
		PlaySession.Saved("FirstGame=0 TeachingMain=0 FirstSelectMap=0 Player_Money=99999");
		Run("tap StartGameBut", "tap WarModeBut", "tap SectionSelectPanel/MarketBut", "tap PistolTab");
		// Six goods sold through billing, each paired with the billing type its YesBut must ask
		// for; the tabs are switched on the way.
		string[] goods = { "27", "SMGPanel/47", "SMGPanel/61", "ArmorPanel/3", "ArmorPanel/4", "ArmorPanel/5" };
		Billing.Billing_TYPE[] asked = { Billing.Billing_TYPE.BUY_GUN_THREE, Billing.Billing_TYPE.BUY_GUN_TWO, Billing.Billing_TYPE.BUY_GUN_TWO,
			Billing.Billing_TYPE.BUY_ARMOR_THREE, Billing.Billing_TYPE.BUY_ARMOR_FOUR, Billing.Billing_TYPE.FILL_BuyDrug };
		for (int i = 0; i < goods.Length; i++)
		{
			if (i == 1) Run("tap SMGTab");
			if (i == 3) Run("tap ArmorTab");
			string s = Run("tap " + goods[i]);
			// Their buy panel names no coin price.
			Assert.DoesNotContain("金币", Panel(s, "BuyPanel"));
			// BNum is reset to JIHUO before each YesBut, so a match below comes from that tap.
			Billing.billing.BNum = Billing.Billing_TYPE.JIHUO;
			s = Run("tap YesBut");
			Assert.Equal(asked[i], Billing.billing.BNum);
			Assert.False(GlobeLoadData.isCurrentBilling, "answered");
			Assert.Null(Panel(s, "BuyPanel"));
		}
		// The unpaid answers change nothing: coins, guns, armor and kits are as before.
		Assert.Equal(99999, Player.player.Money);
		foreach (int id in new[] { 27, 47, 61 }) Assert.Equal(0, ((GunInfor)LoadGunInfor.GetAllGun()[id]).isHave);
		Assert.Equal(new[] { 1, 0, 0, 0, 0 }, Player.player.ArmorIsHave);
		Assert.Equal(0, Player.player.DrugNum);
		string m = Run("tap MarketPanel/BackBut");
		Assert.Null(Panel(m, "MarketPanel"));
		Assert.Contains("SectionBut_02", Panel(m, "SectionSelectPanel"));
	}

	[Fact]
	public void FirstLaunchBuysTheHighlightedSmgThenPointsAtStartGameBut()
	{
		// Called here because this class has no constructor that starts a fresh session.
		PlaySession.Fresh();
		// A fresh player on the first screens is led into the market on the SMG tab with the first
		// item highlighted.
		string s = Run("tap NextBut", "tap NextBut", "tap MarketBut");
		Assert.Contains("SMGTab:on", Panel(s, "MarketPanel"));
		Assert.StartsWith("  - 0 \"X1\" | 1 \"X1\"", Panel(s, "SMGPanel"));
		Assert.Contains("highlight on Item_00", s);
		s = Run("tap SMGPanel/0");
		// The first gun, PP4, costs 1000: 1600 coins become 600, the highlight moves to BackBut,
		// and FirstGame is written as 0.
		Assert.Contains("购买PP4将花费1000金币", Panel(s, "BuyPanel"));
		Assert.Contains("highlight on BuyPanel", s);
		s = Run("tap YesBut");
		Assert.Contains("BackBut \"600\"", Panel(s, "MarketPanel"));
		Assert.StartsWith("  - 0 (owned)", Panel(s, "SMGPanel"));
		Assert.Contains("highlight on BackBut", s);
		Assert.Equal(0, Pref("FirstGame"));
		s = Run("tap MarketPanel/BackBut");
		// Back on the menu the tutorial points at StartGameBut: after NextBut the arrow is running
		// (isStar) and stands within 15 units of a point 80 right of and 60 above the button.
		Assert.Contains("开始我们的战斗之旅", Panel(s, "TeachingPanel"));
		Assert.Contains("StartGameBut", Panel(s, "MainMenu"));
		s = Run("tap NextBut");
		Assert.Null(Panel(s, "TeachingPanel"));
		Vector3 a = MainMenu.menu.arr.transform.position, b = GameObject.Find("StartGameBut").transform.position;
		Assert.True(MainMenu.menu.arr.isStar);
		Assert.InRange(Vector3.Distance(a, new Vector3(b.x + 80, b.y + 60, a.z)), 0, 15);
	}
}
