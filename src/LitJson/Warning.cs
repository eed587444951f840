/*
 * Runs the shop's confirmation dialogs: the buy or repair panel, a one-button notice panel and a
 * yes/no panel. Each Br method fills the panel's widgets, records what is on offer in BuyID and
 * BuyT, and brings in a panel. Listener then handles the button press by the button's name: it
 * charges the player's money and grants the item, or hands paid items to Billing.checkFee.
 * BillingBuyGun and BillingBuyArmor later finish those paid purchases by reading the same BuyID.
 * The file also declares the game's shared enums, the GunInfor record and LitJson's shared types.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;

public class Warning : MonoBehaviour {

	/// <summary>
	/// Start replaces this with the scene instance, so GetWarning returns the placed component once
	/// Start has run.
	/// </summary>
	public static Warning WarningManager;
	public UIPanelManager WarningUIM;
	/// <summary>
	/// Reused vector for setting BuyImage's scale; each Br method sets its own proportions before
	/// assigning it.
	/// </summary>
	Vector3 airV3;
	public SpriteText TitleTextBuy;
	public PackedSprite BuyImage;
	public SpriteText AboutInforValue;
	public SpriteText AmmoValue;
	public SpriteText AttackValue;
	public SpriteText FireSpeedValue;
	public SpriteText RecoilValue;
	public SpriteText isBuyText;
	/// <summary>
	/// The index of the offered item, read later by Listener and the Billing methods. For guns it
	/// indexes LoadGunInfor.GetAllGun(); for grenades it indexes GrenadeM; for armor, 0–4 are armor
	/// pieces and 5 is the drug item.
	/// </summary>
	public int BuyID;
	
	public UIStateToggleBtn AttackTog;
	public GameObject[] GunLevel;
	public BuyType BuyT;
	public UIButton BuyYes;
	public UIButton BuyNo;
	/// <summary>
	/// Set by BrBuyGun and turned opaque white after a gun purchase, so BrBuyGun must run before
	/// Listener or BillingBuyGun reaches that line.
	/// </summary>
	SimpleSprite gunHave;
	SimpleSprite armorHave;
	public SpriteText TitleText;
	public SpriteText InforText;
	public UIButton IKnowBut;
	public SpriteText YONTitle;
	public SpriteText YONInfor;
	public UIButton YONYes;
	public UIButton YONNo;
	/// <summary>
	/// Chosen by BrYON. A value of 0 makes YONYesBut reset the save; any other value quits the
	/// application.
	/// </summary>
	public int YONType;

	/// <summary>
	/// Rows of name and description. getIndexArrayText looks a row up by exact name, and the
	/// description replaces the price prompt when billing applies.
	/// </summary>
	public string[][] GunBillingText = new string[][]{
		new string[]{"双枪-金红双蝎","拥有极高命中率与攻击速度,具备冲锋枪扫射能力."},
		new string[]{"噬魂SKULL-1","拥有极强的伤害性和贯穿力,对敌人造成恐怖伤害."},
		new string[]{"沙漠风暴","具备瞄准镜和消音器功能,改进枪托使射击时更稳."},
		new string[]{"M4A1战龙","优秀的射速和穿透能力,使其成为战斗中的一把尖."},
		new string[]{"M16A4-S","稳定的命中率和独特点射,充分体现它火力强大的."},
		new string[]{"猎魂骑士EX","相比其他狙击枪此枪具有小巧,轻便,消音和爆发."},
		new string[]{"VSK94","极高的命中率和伤害,使其成为战场上的杀敌利器."},
	};

	public string[][] ArmorBillingText = new string[][]{
		new string[]{"美国队长便服","拥有防弹面积大,隐蔽性好,穿着舒适,自如活动特点."},
		new string[]{"蝙蝠侠战甲","弹内衣均用凯夫拉材料制成,有极强的耐磨损性和."},
		new string[]{"医疗包","立即补充您40点血量,使您化险为夷."},
	};

	public Warning(){
	}

	public static Warning GetWarning(){
		if(WarningManager == null){
			WarningManager = new Warning ();
		}
		return WarningManager;
	}

	/// <summary>
	/// Every button shares Listener, which switches on the GameObject name. The scene's buttons
	/// must therefore be named "YesBut", "NoBut", "IknowBut", "YONYesBut" and "YONNoBut". AttackTog
	/// is display-only; the Br methods set its state to 0 for guns and grenades and to 1 for armor.
	/// </summary>
	void Start () {
		airV3 = new Vector3();
		WarningManager = this;
		BuyYes.SetValueChangedDelegate(Listener);
		BuyNo.SetValueChangedDelegate(Listener);
		IKnowBut.SetValueChangedDelegate(Listener);
		YONYes.SetValueChangedDelegate(Listener);
		YONNo.SetValueChangedDelegate(Listener);
		AttackTog.controlIsEnabled = false;
	}
	void Update () {
	
	}

	/// <summary>
	/// The final Dismiss runs for success and for paid hand-offs. Failure branches break before it,
	/// because BrNotice has already swapped in the notice panel and a second Dismiss would close
	/// it.
	/// </summary>
	private void Listener(IUIObject obj){
		int needMoney;
		GunInfor thisGun;
		switch(obj.name){
		case "YesBut":
			// needMoney holds the player's current money, not a price.
			needMoney = Player.GetPlayer().Money;
			if(BuyT == BuyType.BuyType_Gun){
				thisGun = (GunInfor)LoadGunInfor.GetAllGun()[BuyID];
				// The coin purchase needs enough money and either billing off or no billing code
				// for this gun. For example, Money 500 and a price of 300 leave 200, so the
				// purchase proceeds.
				if(needMoney - thisGun.Money >= 0 && (!GlobeLoadData.isBilling || Billing.GetBilling().getBuyMoneyBilling(BuyID) <= 0)){
					MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");

					// BuyNum stops rising at 100. Achievement 24 is checked on each purchase once
					// the count passes 50.
					if(Player.GetPlayer().BuyNum < 100){
						Player.GetPlayer().SetBuyNum(Player.GetPlayer().BuyNum + 1);
					}

					if(Player.GetPlayer().BuyNum > 50){
						Achievement.JudgeAch(24);
					}

					Player.GetPlayer().SetMoney(needMoney - thisGun.Money);
					Player.GetPlayer().SetGunIsHave(thisGun.ID,1);
					Market.GetMarket().ReMoney();
					gunHave.Color = new Color(1,1,1,1);

					// On the first game only, the flag is cleared, the Back button is highlighted,
					// and an arrow is placed 60 units left of and 60 above it.
					if(Player.GetPlayer().isFirstGame){
						Player.GetPlayer().SetFirstGame(false);
						MainMenu.getMainMenu().BrHighlight(Market.GetMarket().Back.gameObject);
						MainMenu.getMainMenu().arr.Star(new Vector3(Market.GetMarket().Back.transform.position.x - 60,Market.GetMarket().Back.transform.position.y + 60, -64),false,ARROW_DIR.RIGHT_DWON);
					}

				}else {
					// A billing code of 2 or 3 starts the matching paid flow. Any other code means
					// the coins were short, so the notice is shown instead.
					if(Billing.GetBilling().getBuyMoneyBilling(BuyID) == 2){
						MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
						Billing.GetBilling().checkFee(Billing.Billing_TYPE.BUY_GUN_TWO);
					}else if(Billing.GetBilling().getBuyMoneyBilling(BuyID) == 3){
						MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
						Billing.GetBilling().checkFee(Billing.Billing_TYPE.BUY_GUN_THREE);
					}else{
						MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
						BrNotice("金额不足","亲，你的钱不够了去打几场游戏赚赚钱吧~~");
						break;
					}
				}
			}else if(BuyT == BuyType.BuyType_Grenade){
				// A grenade has no upper limit here; each success adds one to the stored count at
				// BuyID.
				if(needMoney - Market.GetMarket().GrenadeM[BuyID] >= 0){
					MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
					Player.GetPlayer().SetMoney(needMoney - Market.GetMarket().GrenadeM[BuyID]);
					Player.GetPlayer().SetGrenadeNum(BuyID,Player.GetPlayer().GrenadeNum[BuyID] + 1);
					Market.GetMarket().ReMoney();
				}else {
					MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
					BrNotice("金额不足","亲，你的钱不够了去打几场游戏赚赚钱吧~~");
					break;
				}
			}else if(BuyT == BuyType.BuyType_Armor){
				// IDs below 5 are armor pieces with ownership and durability. Higher IDs are
				// consumables.
				if(BuyID < 5){
					if(Player.GetPlayer().ArmorIsHave[BuyID] == 0 ){
						// An unowned piece is bought outright; an owned piece goes to the repair
						// branch below.
						if(needMoney - Market.GetMarket().ArmorMoney[BuyID] >= 0 && (!GlobeLoadData.isBilling || Billing.GetBilling().getBuyArmorMoneyBilling(BuyID) <= 0)){
							MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");

							if(BuyID == 4){
								Achievement.JudgeAch(19);
							}

							if(Player.GetPlayer().BuyNum < 100 && Player.GetPlayer().ArmorIsHave[BuyID] == 0){
								Player.GetPlayer().SetBuyNum(Player.GetPlayer().BuyNum + 1);
							}

							if(Player.GetPlayer().BuyNum > 50){
								Achievement.JudgeAch(24);
							}

							Player.GetPlayer().SetMoney(needMoney - Market.GetMarket().ArmorMoney[BuyID]);
							Player.GetPlayer().SetArmorIsHave(BuyID,1);
							Market.GetMarket().ReMoney();
						}else {
							// Billing codes 3 and 4 map to the two armor fee types. Only these
							// codes start a paid flow, and only while billing is on.
							if(GlobeLoadData.isBilling && Billing.GetBilling().getBuyArmorMoneyBilling(BuyID) == 3){
								MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
								Billing.GetBilling().checkFee(Billing.Billing_TYPE.BUY_ARMOR_THREE);
							}else if(GlobeLoadData.isBilling && Billing.GetBilling().getBuyArmorMoneyBilling(BuyID) == 4){
								MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
								Billing.GetBilling().checkFee(Billing.Billing_TYPE.BUY_ARMOR_FOUR);
							}else{
								MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
								BrNotice("金额不足","亲，你的钱不够了去打几场游戏赚赚钱吧~~");
								break;
							}
						}
					}else{
						// A repair costs a quarter of the price by integer division, so a price of
						// 400 costs 100 and 399 costs 99.
						if(needMoney - Market.GetMarket().ArmorMoney[BuyID]/4 >= 0){
							// A repair runs only when current durability is below its maximum, and
							// it restores durability to that maximum.
							if(Player.GetPlayer().ArmorCurV[BuyID] != Player.GetPlayer().ArmorV_Up[BuyID]){
							MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
							Player.GetPlayer().SetMoney(needMoney - Market.GetMarket().ArmorMoney[BuyID]/4);
							Player.GetPlayer().SetArmorCurV(BuyID,Player.GetPlayer().ArmorV_Up[BuyID]);
							Market.GetMarket().ReMoney();
							}else{
							MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
							BrNotice("提示","护甲完整如初，无须维修.");
							break;
							}
						}else {
							MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
							BrNotice("金额不足","亲，你的钱不够了去打几场游戏赚赚钱吧~~");
							break;
						}
					}
				}else{
					// With billing on, this branch is entered regardless of money, because the
					// drug is then paid through Billing. Only ID 5 is acted on; other IDs of 5 or
					// more just dismiss the panel.
					if((needMoney - Market.GetMarket().ArmorMoney[BuyID] >= 0 || GlobeLoadData.isBilling)){
						if(BuyID == 5){
							// The drug count is capped at DrugNumMax. At the cap, the notice names
							// the item from ArmorNameUse.
							if(Player.player.DrugNum < Player.player.DrugNumMax){
								if(GlobeLoadData.isBilling){
									MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
									Billing.GetBilling().checkFee(Billing.Billing_TYPE.FILL_BuyDrug);
								}else{

									if(Player.GetPlayer().BuyNum < 100){
										Player.GetPlayer().SetBuyNum(Player.GetPlayer().BuyNum + 1);
									}

									Player.GetPlayer().SetMoney(needMoney - Market.GetMarket().ArmorMoney[BuyID]);
									Player.player.SetDrugNum(Player.player.DrugNum + 1);
									Market.GetMarket().ReMoney();
								}
							}else {
								MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
								BrNotice("提示",Market.GetMarket().ArmorNameUse[BuyID] + "数量已到达上限.");
								break;
							}
						}
					}else{
						MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
						BrNotice("金额不足","亲，你的钱不够了去打几场游戏赚赚钱吧~~");
						break;
					}
				}

			}else if(BuyT == BuyType.BuyType_Specile){

			}
			WarningUIM.Dismiss();
			break;
		case "NoBut":
			WarningUIM.Dismiss();
			break;
		case "IknowBut":
			WarningUIM.Dismiss();
			break;
		// isUPBilling is read before DeleteAll wipes every PlayerPrefs key. It is then written
		// back and saved, so it is the one value that survives the reset.
		case "YONYesBut":
			if(YONType == 0){
				int tempBO = Player.player.isUPBilling;
				PlayerPrefs.DeleteAll();
				Player.player.SetIsUPBilling(tempBO);
				PlayerPrefs.Save();
				BrNotice("提示","请重新开始游戏，以完成重置存档！！");
			}else {
				Application.Quit();
			}
			break;
		case "YONNoBut":
			WarningUIM.Dismiss();
			break;
		}
	}

	/// <summary>
	/// aboutV sets how many level markers show. The icon is loaded from Resources by the gun's
	/// display name; Resources.Load returns null when nothing is found at that path. The prompt
	/// shows the billing description when this gun has a billing code above 0, and otherwise shows
	/// a coin prompt with the name and price wrapped in bracketed hex tags.
	/// </summary>
	public void BrBuyGun(int aboutV,int AttackV,int FireSV,int RecoilV,int GunBulletUP,int AmmoUP,string GunName,int BuyMoney,int buyID,SimpleSprite have){
		AttackTog.SetState(0);
		TitleTextBuy.Text = GunName;
		airV3.Set(1,1,1);
		BuyImage.transform.localScale = airV3;

		BuyImage.renderer.material.mainTexture = Resources.Load("GunImage/枪图标/" + GunName) as Texture2D;
		SetGunLevel(aboutV);
		AboutInforValue.Text = string.Empty;
		AttackValue.Text = AttackV.ToString();
		FireSpeedValue.Text = FireSV.ToString();
		RecoilValue.Text = RecoilV.ToString();
		AmmoValue.Text = GunBulletUP.ToString() + "/" + AmmoUP.ToString();
		if(GlobeLoadData.isBilling && Billing.GetBilling().getBuyMoneyBilling(buyID) > 0){
			isBuyText.Text = "\b\b" + getIndexArrayText(GunBillingText,GunName);
		}else{
			isBuyText.Text = "\b\b" + "购买[#FF7256]" + GunName + "[#]将花费[#FF7256]" + BuyMoney.ToString() + "[#]金币,确定购买？";
		}
		BuyID = buyID;
		BuyT = BuyType.BuyType_Gun;
		gunHave = have;
		WarningUIM.BringIn("BuyPanel");
	}

	/// <summary>
	/// Grenade 0 shows a fixed attack of 300, and every other stat shows a dash. The ammo field
	/// shows the owned count against Player.GrenadeUp.
	/// </summary>
	public void BrBuyGrenade(string GrenadeName,int BuyMoney,int buyID){
		AttackTog.SetState(0);
		TitleTextBuy.Text = GrenadeName;
		airV3.Set(0.38f,0.76f,1);
		BuyImage.transform.localScale = airV3;
		BuyImage.renderer.material.mainTexture = Resources.Load("GunImage/枪图标/" + GrenadeName) as Texture2D;
		SetGunLevel(0);
		AboutInforValue.Text = " - ";
		if(buyID == 0){
			AttackValue.Text = "300";
		}else{
			AttackValue.Text = " - ";
		}
		FireSpeedValue.Text = " - ";
		RecoilValue.Text = " - ";
		AmmoValue.Text = Player.GetPlayer().GrenadeNum[buyID] + "/" + Player.GrenadeUp;
		isBuyText.Text = "\b\b" + "购买[#FF7256]" + GrenadeName + "[#]将花费[#FF7256]" + BuyMoney.ToString() + "[#]金币，确定购买？";
		BuyID = buyID;
		BuyT = BuyType.BuyType_Grenade;
		WarningUIM.BringIn("BuyPanel");
	}

	/// <summary>
	/// The icon path uses Market.ArmorName[buyID], not the ArmorName argument. For pieces 0–4, the
	/// attack field shows durability: maximum over maximum when the piece is unowned, otherwise
	/// current over maximum. An owned piece gets a repair prompt. The prompt shows BuyMoney as
	/// passed, while Listener charges ArmorMoney[BuyID]/4 for a repair.
	/// </summary>
	public void BrBuyArmor(string ArmorName,int BuyMoney,int buyID,SimpleSprite have){
		AttackTog.SetState(1);
		TitleTextBuy.Text = ArmorName;
		airV3.Set(0.7f,1,1);
		BuyImage.transform.localScale = airV3;
		BuyImage.renderer.material.mainTexture = Resources.Load("GunImage/枪图标/" + Market.GetMarket().ArmorName[buyID]) as Texture2D;
		SetGunLevel(0);
		AboutInforValue.Text = " - ";
		if(buyID < 5){
			if(Player.GetPlayer().ArmorIsHave[buyID] == 0 ){
				AttackValue.Text = Player.GetPlayer().ArmorV_Up[buyID] + "/" + Player.GetPlayer().ArmorV_Up[buyID];
			}else{
				AttackValue.Text = Player.GetPlayer().ArmorCurV[buyID] + "/" + Player.GetPlayer().ArmorV_Up[buyID];
			}
		}else{
			AttackValue.Text = " - ";
		}
		FireSpeedValue.Text = " - ";
		RecoilValue.Text = " - ";
		if(buyID < 5){
			AmmoValue.Text = " - ";
			if(Player.GetPlayer().ArmorIsHave[buyID] == 0 ){
				Debug.Log("getBuyArmorMoneyBilling" + Billing.GetBilling().getBuyArmorMoneyBilling(buyID));
				if(GlobeLoadData.isBilling && Billing.GetBilling().getBuyArmorMoneyBilling(buyID) > 0){
					isBuyText.Text = "\b\b" + getIndexArrayText(ArmorBillingText,ArmorName);
				}else{
					isBuyText.Text = "\b\b" + "购买[#FF7256]" + ArmorName + "[#]将花费[#FF7256]" + BuyMoney.ToString() + "[#]金币，确定购买？";
				}
			}else{
				isBuyText.Text = "\b\b" + "维修[#FF7256]" + ArmorName + "[#]将花费[#FF7256]" + BuyMoney.ToString() + "[#]金币，确定维修？";	
			}
		}else {
			// For items 5 and above, the ammo field shows drug count against DrugNumMax.
			AmmoValue.Text = Player.GetPlayer().DrugNum + "/" + Player.GetPlayer().DrugNumMax;
			if(GlobeLoadData.isBilling && Billing.GetBilling().getBuyArmorMoneyBilling(buyID) > 0){
				isBuyText.Text = "\b\b" + getIndexArrayText(ArmorBillingText,ArmorName);
			}else{
				isBuyText.Text = "\b\b" + "购买[#FF7256]" + ArmorName + "[#]将花费[#FF7256]" + BuyMoney.ToString() + "[#]金币，确定购买？";
			}
		}

		BuyID = buyID;
		BuyT = BuyType.BuyType_Armor;
		armorHave = have;
		WarningUIM.BringIn("BuyPanel");
	}

	/// <summary>
	/// Dismissing before BringIn replaces whichever panel is open. Listener's failure branches rely
	/// on this to swap the buy panel for the notice.
	/// </summary>
	public void BrNotice(string Title,string Infor){
		TitleText.Text = Title;
		InforText.Text = Infor;
		WarningUIM.Dismiss();
		WarningUIM.BringIn("NoticePanel");
	}

	/// <summary>
	/// The stored type decides what YONYesBut does, so it is set before the panel appears.
	/// </summary>
	public void BrYON(string Title,string Infor,int Type){
		YONType = Type;
		YONTitle.Text = Title;
		YONInfor.Text = Infor;
		WarningUIM.Dismiss();
		WarningUIM.BringIn("YesOrNoWarn");
	}

	/// <summary>
	/// Marker i is active when i is less than num. With five markers and num 3, markers 0–2 show; 0
	/// hides all of them, and any num at or above the array length shows all.
	/// </summary>
	public void SetGunLevel(int num){
		for(int i=0;i<GunLevel.Length;i++){
			if(num > i){
				GunLevel[i].active = true;
			}else{
				GunLevel[i].active = false;
			}
		}
	}

	/// <summary>
	/// Grants the gun without touching money and passes BuyID itself as the gun ID. Listener
	/// instead uses GetAllGun()[BuyID].ID.
	/// </summary>
	public void BillingBuyGun(){
		if(Player.GetPlayer().BuyNum < 100){
			Player.GetPlayer().SetBuyNum(Player.GetPlayer().BuyNum + 1);
		}
		
		if(Player.GetPlayer().BuyNum > 50){
			Achievement.JudgeAch(24);
		}

		Player.GetPlayer().SetGunIsHave(BuyID,1);
		gunHave.Color = new Color(1,1,1,1);
	}

	/// <summary>
	/// Grants the armor piece at BuyID, with the same counters and achievements as a coin purchase.
	/// It leaves money unchanged and does not call ReMoney.
	/// </summary>
	public void BillingBuyArmor(){
		if(BuyID == 4){
			Achievement.JudgeAch(19);
		}

		if(Player.GetPlayer().BuyNum < 100 && Player.GetPlayer().ArmorIsHave[BuyID] == 0){
			Player.GetPlayer().SetBuyNum(Player.GetPlayer().BuyNum + 1);
		}

		if(Player.GetPlayer().BuyNum > 50){
			Achievement.JudgeAch(24);
		}
		Player.GetPlayer().SetArmorIsHave(BuyID,1);
	}

	/// <summary>
	/// Grants up to two guns from each of three lists from GetSelectGunListID, then refreshes the
	/// market list.
	/// </summary>
	public void GunBilling(){
		int tempNum = 2;
		GetGuns(LoadGunInfor.GetSelectGunListID(0,0,1),tempNum);
		GetGuns(LoadGunInfor.GetSelectGunListID(1,0,1),tempNum);
		GetGuns(LoadGunInfor.GetSelectGunListID(2,0,1),tempNum);
		Market.GetMarket().ReList();
	}

	/// <summary>
	/// The loop stops at the smaller of list.Count and Numbs. A five-entry list with Numbs 2 grants
	/// the first two guns, and an empty list grants none. Each element is unboxed to GunInfor for
	/// its ID.
	/// </summary>
	public void GetGuns(ArrayList list ,int Numbs){

		for(int i = 0;i < (list.Count < Numbs ? list.Count : Numbs);i ++){
			Player.player.SetGunIsHave(((GunInfor)list[i]).ID,1);
		}
	}

	/// <summary>
	/// Marks every slot of ArmorIsHave as owned, drug slots included if the array has them.
	/// </summary>
	public void ArmorBilling(){
		for(int i = 0;i < Player.player.ArmorIsHave.Length;i++){
			Player.player.SetArmorIsHave(i,1);
		}
	}

	/// <summary>
	/// Scans every row, so the last match wins; with no match it returns an empty string. Each row
	/// needs at least two entries, and a null index throws on Equals.
	/// </summary>
	public string getIndexArrayText(string[][] arr ,string index){
		string ResultStr = string.Empty;
		for(int i = 0;i < arr.Length ;i ++){
			if(index.Equals(arr[i][0])){
				ResultStr = arr[i][1];
			}
		}
		return ResultStr;
	}
}
public enum ACTORROLE_STATE{
	ACTORROLE_IDLESTATE,
	ACTORROLE_FIRESTATE,
	ACTORROLE_FIREINTHEHOLESTATE,
	ACTORROLE_RELOADINGSTATE,
	ACTORROLE_STOPSTATE,
}
public enum ACTOR_ID{
	ACTOR_ID_GAME,
	ACTOR_ID_TEACHING,
	ACTOR_ID_ROLE,
}
public enum ARROW_DIR{
	LEFT_UP,
	RIGHT_UP,
	LEFT_DWON,
	RIGHT_DWON
}
/// <summary>
/// Numbering starts at 5, so A_MSG_ADDINTEGRAL is 6 and A_MSG_CONTINUE is 7.
/// </summary>
public enum A_MSG{
	A_MSG_HPREDUCE = 5,
	A_MSG_ADDINTEGRAL,
	A_MSG_CONTINUE
}
public enum BEING_MODE_ID{
	BEING_MODE_SHAMO,
	BEING_MODE_HUOCHE,
	BEING_MODE_HAIAN,
	BEING_MODE_GONGCHANG,
	BEING_MODE_DUSHI,
}
/// <summary>
/// The explicit values fix each member's number regardless of declaration order.
/// </summary>
internal enum BattleLayerUsage {
	GUI = 0,
	Effect = 16,
	ForeBackground = 17,
	Character = 18,
	Background = 19,
}
public enum BuyType{
	BuyType_Gun,
	BuyType_Grenade,
	BuyType_Armor,
	BuyType_Specile,
}
public enum EQUIP_TYPE{
	EQUIP_TYPE_SMG,
	EQUIP_TYPE_PISTOL,
	EQUIP_TYPE_GRENADE,
	EQUIP_TYPE_SNIPE,
	EQUIP_TYPE_ARMOR,
}
public enum GRENAD_TYPE{
	GRENAD_TYPE_GRENAD,
	GRENAD_TYPE_SMOKE,
	GRENAD_TYPE_FLASH,
}
public enum GUN_ID{
	Gun_Rifle_AK47_A,
	Gun_Pistol_Anaconda,
	Gun_Snipe_AWM,
}
public enum GUN_TYPE{
	GUN_TYPE_PISTOL,
	GUN_TYPE_RIFLE,
	GUN_TYPE_SNIPE
}
public enum G_ACTORSTATE{
	G_ACTORSTATE_START,//准备界面
	G_ACTORSTATE_GAME,//游戏状态
	G_ACTORSTATE_LOADMONSTER,//加载怪物
	G_ACTORSTATE_TEACHING,//教学状态
	G_ACTORSTATE_STOP,//暂停状态
	G_ACTORSTATE_GAMEOVER//游戏结束
}
/// <summary>
/// Numbering starts at 6, so G_MSG_TEACHING is 7 and G_MSG_ALLMONCONTINUE is 13. The A_, G_ and M_
/// message values overlap, so a raw number alone does not tell which enum it came from.
/// </summary>
public enum G_MSG{
	G_MSG_CONTINUE = 6,
	G_MSG_TEACHING,
	G_MSG_SKIP,
	G_MSG_KILLUP,
	G_MSG_HEADSHOTUP,
	G_MSG_CLEARALLMON,
	G_MSG_ALLMONTOTEACHING,
	G_MSG_ALLMONCONTINUE,
}
/// <summary>
/// A value type. Casting an ArrayList element to it unboxes a copy, so changing a local such as
/// thisGun in Listener leaves the list's entry unchanged.
/// </summary>
public struct GunInfor{
	public int ID;
	public int Type;
	public string Name;
	public int MC_up;
	public int MC_spare;
	public int MC_spare_up;
	public float ReplaceSpeed;
	public int Recoil;
	public float RateOfFire;
	public int Damage;
	public int SightType;
	public float MoveSpeed;
	public float FireRange;
	public int ImgWidth;
	public int ImgHeight;
	public float SightY;
	public int Level;
	public int Money;
	public int DropLv;
	public float PassDamage;
	public int isHave;
	public string MusicName;
}
public enum MODE{
	MODE_BATTLE_OF,
	MODE_BEING,
}
public enum M_ACTORSTATE{
	M_ACTORSTATE_IDLE,
	M_ACTORSTATE_FIRE,
	M_ACTORSTATE_FIREWAIT,
	M_ACTORSTATE_STOP,
	M_ACTORSTATE_MOVE,
	M_ACTORSTATE_DEAD,
	M_ACTORSTATE_TEACHING
}
/// <summary>
/// Numbering starts at 1, so the last member is 5.
/// </summary>
public enum M_FIREMUSIC{
	M_FIREMUSIC_1 = 1,
	M_FIREMUSIC_2,
	M_FIREMUSIC_3,
	M_FIREMUSIC_4,
	M_FIREMUSIC_5
}
/// <summary>
/// Numbering starts at 7, so M_MSG_HEADSHOT is 9.
/// </summary>
public enum M_MSG{
	M_MSG_HPREDUCE = 7,
	M_MSG_CONTINUE,
	M_MSG_HEADSHOT
}
public enum M_SEX{
	M_SEX_BOY,
	M_SEX_GIRL,
	M_SEX_NEUTRAL
}
public enum M_TYPE{
	M_TYPE_GENERAL,
	M_TYPE_BOSS,
	M_TYPE_TEACHING,
	M_TYPE_BARREL,
	M_TYPE_NOMOVE1
}
public enum T_ACTORSTATE{
	T_ACTORSTATE_IDLESTATE,
	T_ACTORSTATE_RELOADING,
	T_ACTORSTATE_HP,
	T_ACTORSTATE_DRUG,
	T_ACTORSTATE_FIRE,
	T_ACTORSTATE_GRENADE,
	T_ACTORSTATE_REPLACEGUN
}
public enum T_MSG{
	T_MSG_RELOADING_One,
	T_MSG_RELOADING_Two,
	T_MSG_FIRE_One,
	T_MSG_FIRE_Two,
	T_MSG_DRUG,
}
namespace LitJson
{
    /// <summary>
    /// Context states a JSON writer can be in when checking whether the next write is allowed.
    /// </summary>
    internal enum Condition {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }

    /// <summary>
    /// Converts a value to JSON by writing it to the writer. The generic form is the typed version.
    /// </summary>
    internal delegate void ExporterFunc (object obj, JsonWriter writer);
	public delegate void ExporterFunc<T> (T obj, JsonWriter writer);

    /// <summary>
    /// A mutable JSON value that acts as list, dictionary or scalar. The Is flags and GetJsonType
    /// tell which role it holds.
    /// </summary>
    public interface IJsonWrapper : IList, ICollection, IDictionary,
                                    IEnumerable, IOrderedDictionary
    {
        bool IsArray      { get; }
        bool IsBoolean    { get; }
        bool IsDouble     { get; }
        bool IsInt        { get; }
        bool IsLong       { get; }
        bool IsObject     { get; }
        bool IsString     { get; }

        bool    GetBoolean ();
        double  GetDouble  ();
        int     GetInt     ();
        JsonType GetJsonType ();
        long    GetLong    ();
        string  GetString  ();

        void    SetBoolean (bool val);
        void    SetDouble  (double val);
        void    SetInt     (int val);
        void    SetJsonType (JsonType type);
        void    SetLong    (long val);
        void    SetString  (string val);

        string  ToJson     ();
        void    ToJson     (JsonWriter writer);
    }

    /// <summary>
    /// Converts an already-read value into another type. The generic form is the typed version.
    /// </summary>
    internal delegate object ImporterFunc (object input);
	public delegate TValue ImporterFunc<TJson, TValue> (TJson input);

    /// <summary>
    /// Units a reader reports while walking JSON. Int, Long, Double, String, Boolean and Null carry
    /// values; the others mark structure.
    /// </summary>
    public enum JsonToken {
        None,

        ObjectStart,
        PropertyName,
        ObjectEnd,
        ArrayStart,
        ArrayEnd,

        Int,
        Long,
        Double,
        String,
        Boolean,
        Null
    }

    /// <summary>
    /// The kind of value an IJsonWrapper holds; None means it is not yet set.
    /// </summary>
    public enum JsonType {
        None,

        Object,
        Array,
        String,
        Int,
        Long,
        Double,
        Boolean
    }

    /// <summary>
    /// Starting at Char.MaxValue + 1, which is 65536, keeps every token above all char values, so
    /// one int can hold either a character or a token. Number is then 65537.
    /// </summary>
    internal enum ParserToken {
        // Parser Stuff
        None            = System.Char.MaxValue + 1,
        Number,
        True,
        False,
        Null,
        CharSeq,
        Char,
        Text,
        Object,
        ObjectPrime,
        Pair,
        PairRest,
        Array,
        ArrayPrime,
        Value,
        ValueRest,
        String,

        // Lexer Stuff
        End,
        Epsilon
    }

    /// <summary>
    /// Describes one member found by reflection. IsField tells whether Info refers to a field or a
    /// property, and Type is that member's type.
    /// </summary>
    internal struct PropertyMetadata {
        public MemberInfo Info;
        public bool       IsField;
        public Type       Type;
    }

    /// <summary>
    /// Creates empty IJsonWrapper instances to fill while reading JSON.
    /// </summary>
    public delegate IJsonWrapper WrapperFactory ();
}
