// The gun table read through Resources and the JSON reader, the save kept across runs, billing answered unpaid.
using System.Collections;
using UnityEngine;
using Xunit;

public class CoreTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test here starts from
	/// PlaySession.Fresh().
	/// </summary>
	public CoreTests() { PlaySession.Fresh(); }

	[Fact]
	public void GunTableReadsAllRowsInOrderWithTheDefaultsOwned()
	{
		ArrayList all = LoadGunInfor.GetAllGun();
		// 62 rows whose IDs match their positions; on a fresh session guns 32 and 48 are already
		// owned, and gun 0 has 2.0 as its ReplaceSpeed.
		Assert.Equal(62, all.Count);
		for (int i = 0; i < all.Count; i++) Assert.Equal(i, ((GunInfor)all[i]).ID);
		GunInfor pp4 = (GunInfor)all[0];
		Assert.Equal("PP4", pp4.Name);
		Assert.Equal(1, pp4.Type);
		Assert.Equal(1, ((GunInfor)all[32]).isHave);
		Assert.Equal(1, ((GunInfor)all[48]).isHave);
		Assert.Equal("沙漠风暴", ((GunInfor)all[30]).Name);
		Assert.Equal(2.0f, ((GunInfor)all[0]).ReplaceSpeed);
	}

	[Fact]
	public void SelectGunListFiltersByTypeOwnedAndSold()
	{
		// (2, 1, -1) asks for owned guns of type 2, which is gun 48 alone; the loops below check
		// that a third argument of 1 gives only guns with a price, and (-1, 0, 0) only unowned
		// guns with Money 0.
		ArrayList ownedSnipers = LoadGunInfor.GetSelectGunListID(2, 1, -1);
		Assert.Single(ownedSnipers);
		Assert.Equal(48, ((GunInfor)ownedSnipers[0]).ID);
		foreach (GunInfor g in LoadGunInfor.GetSelectGunListID(0, -1, 1))
		{
			Assert.Equal(0, g.Type);
			Assert.NotEqual(0, g.Money);
		}
		foreach (GunInfor g in LoadGunInfor.GetSelectGunListID(-1, 0, 0))
		{
			Assert.Equal(0, g.Money);
			Assert.Equal(0, g.isHave);
		}
		// no owned rifle: the list still offers gun 0
		ArrayList rifles = LoadGunInfor.GetSelectGunListID(1, 1, -1);
		Assert.Single(rifles);
		Assert.Equal(0, ((GunInfor)rifles[0]).ID);
		// Once gun 5 is owned it heads the list, so gun 0 is offered only while the player owns no
		// rifle.
		Player.GetPlayer().SetGunIsHave(5, 1);
		Assert.Equal(5, ((GunInfor)LoadGunInfor.GetSelectGunListID(1, 1, -1)[0]).ID);
	}

	[Fact]
	public void SavedPlayerValuesAreThereForTheNextRun()
	{
		Player.GetPlayer().SetMoney(4321);
		Player.GetPlayer().SetSEDArmorID("Armor2");
		Player.GetPlayer().SetGunIsHave(9, 1);
		// Saving before PlaySession.Restart lets the next run read these values back; gun 10,
		// never set, is still unowned afterwards.
		PlayerPrefs.Save();
		PlaySession.Restart();
		Assert.Equal(4321, Player.GetPlayer().Money);
		Assert.Equal("Armor2", Player.GetPlayer().SelectedArmorID);
		Assert.Equal(1, ((GunInfor)LoadGunInfor.GetAllGun()[9]).isHave);
		Assert.Equal(0, ((GunInfor)LoadGunInfor.GetAllGun()[10]).isHave);
	}

	[Fact]
	public void BillingGunIsAnsweredUnpaidOnALaterFrame()
	{
		Player.GetPlayer().SetMoney(50000);
		// The first two screens, then the market's pistol tab and gun 30, whose name must appear
		// on screen.
		PlaySession.Run("tap NextBut", "tap NextBut", "tap MarketBut", "tap PistolTab", "tap 30");
		Assert.Contains("沙漠风暴", PlaySession.Screen());
		PlaySession.Find<Warning>().BuyYes.Tap();
		// Tapping yes starts a BUY_GUN_THREE billing request; two engine steps later it has been
		// answered unpaid, so gun 30 stays unowned and the 50000 coins are untouched.
		Assert.True(GlobeLoadData.isCurrentBilling);
		Assert.Equal(Billing.Billing_TYPE.BUY_GUN_THREE, Billing.GetBilling().BNum);
		Engine.Step();
		Engine.Step();
		Assert.False(GlobeLoadData.isCurrentBilling);
		Assert.Equal(0, ((GunInfor)LoadGunInfor.GetAllGun()[30]).isHave);
		Assert.Equal(50000, Player.GetPlayer().Money);
		Assert.Empty(Engine.Exceptions);
	}
}
