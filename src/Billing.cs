/*
 * Forwards in-game purchases to a native billing singleton and applies the outcome when a result
 * string comes back. checkFee records the requested type in BNum, sends the matching code with
 * OnBillingResult named as the callback, and raises the shared GlobeLoadData.isCurrentBilling
 * flag; OnBillingResult clears that flag and uses BNum to decide what to grant or how to recover.
 * Since only one BNum is stored, the flag stops a second request from going out until the first
 * result arrives. Two lookup methods read per-id values from the gun and armor tables.
 */
using UnityEngine;


public class Billing : MonoBehaviour {

    public enum Billing_TYPE
    {
        JIHUO = 0,
        FUHUO = 1,
        FILL_BaG_B = 2,
        FILL_BaG_G = 3,
        FILL_BuyAmmunition = 4,
        FILL_BuyGrenade = 5,
        FILL_BuyDrug = 6,
        BUY_GUN_TWO = 7,
        BUY_GUN_THREE = 8,
        BUY_ARMOR_THREE = 9,
        BUY_ARMOR_FOUR = 10
    }

    /// <summary>
    /// Rows of {gun id, value}; getBuyMoneyBilling matches column 0 and returns column 1.
    /// </summary>
    public int[,] BillingGunIDaMoney = { 
                                        {27,3},
                                        {28,3},
                                        {30,3},
                                        {46,2},
                                        {47,2},
                                        {59,2},
                                        {61,2},
                                        };

    /// <summary>
    /// Same row layout for armor ids, read by getBuyArmorMoneyBilling.
    /// </summary>
    public int[,] BillingArmorIDaMoney = {
                                            {3,3},
                                            {4,4},
                                            {5,1}
                                            };

    /// <summary>
    /// Type of the request in flight; OnBillingResult reads it, so it must stay unchanged between a
    /// request and its result.
    /// </summary>
    public Billing_TYPE BNum;
    public static Billing billing;//计费脚本实例

    /// <summary>
    /// Falls back to a scene search when called before Start has run; Start then stores this
    /// instance in the static.
    /// </summary>
    public static Billing GetBilling()
    {
        if (billing == null)
            billing = (Billing)FindObjectOfType(typeof(Billing));
        return billing;
    }

	// Use this for initialization
	void Awake () 
    {
        // Runs in Awake, ahead of any Start, and only when GlobeLoadData.isBilling is set.
        if (GlobeLoadData.isBilling)
        {
            CmBillingAndroid.Instance.InitializeApp();

        }
	}

    void Start()
    {
        billing = this;
    }


    /// <summary>
    /// 移动计费
    /// 参数bt为计费类型
    /// </summary>
    public void checkFee(Billing_TYPE bt)
    {
        // While a request is pending, nothing is sent and BNum keeps its value, so the pending
        // result is still matched to the original type.
        if (!GlobeLoadData.isCurrentBilling)
        {
            BNum = bt;
            switch (bt)
            {
                case Billing_TYPE.JIHUO:
                    // A request goes out only when GetActivateFlag returns false for this code.
                    if (!(CmBillingAndroid.Instance.GetActivateFlag("001")))
                    {
                        // The callback target is given only as strings, so renaming
                        // OnBillingResult would not be caught by the compiler.
                        CmBillingAndroid.Instance.DoBilling(true, false, "001", string.Empty, "Billing", "OnBillingResult");
                    }

                    break;

                case Billing_TYPE.BUY_GUN_TWO:

                    CmBillingAndroid.Instance.DoBilling(true, true, "005", string.Empty, "Billing", "OnBillingResult");

                    break;

                case Billing_TYPE.BUY_GUN_THREE:

                    CmBillingAndroid.Instance.DoBilling(true, true, "006", string.Empty, "Billing", "OnBillingResult");

                    break;

                case Billing_TYPE.BUY_ARMOR_THREE:

                    CmBillingAndroid.Instance.DoBilling(true, false, "007", string.Empty, "Billing", "OnBillingResult");

                    break;

                case Billing_TYPE.BUY_ARMOR_FOUR:

                    CmBillingAndroid.Instance.DoBilling(true, false, "008", string.Empty, "Billing", "OnBillingResult");

                    break;

                case Billing_TYPE.FILL_BuyDrug:

                    CmBillingAndroid.Instance.DoBilling(true, true, "004", string.Empty, "Billing", "OnBillingResult");

                    break;

                case Billing_TYPE.FUHUO:

                    CmBillingAndroid.Instance.DoBilling(true, true, "002", string.Empty, "Billing", "OnBillingResult");

                    break;

                case Billing_TYPE.FILL_BaG_G:

                    CmBillingAndroid.Instance.DoBilling(true, true, "003", string.Empty, "Billing", "OnBillingResult");

                    break;

                // These three types send the same code as FILL_BaG_G; the result handler still
                // tells them apart through BNum.
                case Billing_TYPE.FILL_BuyAmmunition:
                case Billing_TYPE.FILL_BuyGrenade:
                case Billing_TYPE.FILL_BaG_B:

                    CmBillingAndroid.Instance.DoBilling(true, true, "003", string.Empty, "Billing", "OnBillingResult");

                    break;
            }
        }
        // Set after every call, whether or not a request went out; only OnBillingResult clears it.
        GlobeLoadData.isCurrentBilling = true;
    }

    public void OnBillingResult(string result)
    {
        // Cleared first, so an exception later in this handler still lets the next checkFee
        // through.
        GlobeLoadData.isCurrentBilling = false;
        // The status is the second '|'-separated field; a string without a '|' throws
        // IndexOutOfRangeException at re[1], and a status other than 1, 2, 3 or 0 only clears the
        // flag.
        string[] re = result.Split('|');

        // Entity 0 is cast to ActorGame and entity 2 to ActorRole before the status is read, so
        // both lookups run for every result.
        ActorGame ga = (ActorGame)EntityManager.Instance().GetEntityFromID(0); ;
        ActorRole ar = (ActorRole)EntityManager.Instance().GetEntityFromID(2);

        //扣费成功
        if("1" == re[1])
        {
            // Both gun types share one success handler, as do both armor types and both bag
            // refills.
            switch (this.BNum)
            { 
                case Billing_TYPE.JIHUO:
                    Player.player.SetIsUPBilling(1);
                    break;
                case Billing_TYPE.BUY_GUN_TWO:
                    Warning.GetWarning().BillingBuyGun();
                    break;
                case Billing_TYPE.BUY_GUN_THREE:
                    Warning.GetWarning().BillingBuyGun();
                    break;
                case Billing_TYPE.BUY_ARMOR_THREE:
                    Warning.GetWarning().BillingBuyArmor();
                    break;
                case Billing_TYPE.BUY_ARMOR_FOUR:
                    Warning.GetWarning().BillingBuyArmor();
                    break;
                case Billing_TYPE.FILL_BuyAmmunition://购买子弹
                    GameMenu.GetGameMenu().AmmunitionBilling();
                    break;
                case Billing_TYPE.FILL_BuyDrug://购买药品
                    GameMenu.GetGameMenu().DrugBilling();
                    break;
                case Billing_TYPE.FILL_BuyGrenade://购买手雷
                    GameMenu.GetGameMenu().GrenadeBilling();
                    break; 
                case Billing_TYPE.FUHUO:
                    ActorGame_GameOverState.Instance().RebirthBilling(ga);
                    ActorRole.acRole.GuiC.SetBleedZero();
                    break;
                case Billing_TYPE.FILL_BaG_G:
                    ar.GrenadeAndBulletBilling();
                    GameMenu.GetGameMenu().ContinueGame();
                    break;
                case Billing_TYPE.FILL_BaG_B:
                    ar.GrenadeAndBulletBilling();
                    GameMenu.GetGameMenu().ContinueGame();
                    break;
            }
        }
        //扣费失败
        else if ("2" == re[1]) //网络
        {
            // The three failure statuses act the same per type: JIHUO calls NextButEvent only
            // while GlobeLoadData.isGame is set, FUHUO closes the menu and runs GameOver, the bag
            // refills resume play with FILL_BaG_B also calling ChangePistol, and the remaining
            // types do nothing.
            switch (this.BNum)
            { 
                case Billing_TYPE.JIHUO:
                    if (GlobeLoadData.isGame)
                    {
                        CheckOut.GetCheckOut().NextButEvent();
                    }
                    break;
                case Billing_TYPE.BUY_GUN_TWO:
                    break;
                case Billing_TYPE.BUY_GUN_THREE:
                    break;
                case Billing_TYPE.BUY_ARMOR_THREE:
                    break;
                case Billing_TYPE.BUY_ARMOR_FOUR:
                    break;
                case Billing_TYPE.FILL_BuyAmmunition://购买子弹
                    break;
                case Billing_TYPE.FILL_BuyDrug://购买药品
                    break;
                case Billing_TYPE.FILL_BuyGrenade://购买手雷
                    break;
                case Billing_TYPE.FUHUO://复活
                    GameMenu.GetGameMenu().DismBG();
                    GameMenu.GetGameMenu().MenuPanel.Dismiss();
                    ActorGame_GameOverState.Instance().GameOver(ga);
                    break;
                case Billing_TYPE.FILL_BaG_G:
                    GameMenu.GetGameMenu().ContinueGame();
                    break;
                case Billing_TYPE.FILL_BaG_B:
                    GameMenu.GetGameMenu().ContinueGame();
                    ar.ChangePistol();
                    break;
            }
        }else if( "3" == re[1]) //用户放弃扣费
        {
              switch (this.BNum)
            { 
                case Billing_TYPE.JIHUO:
                      if (GlobeLoadData.isGame)
                    {
                        CheckOut.GetCheckOut().NextButEvent();
                    }
                    break;
                case Billing_TYPE.BUY_GUN_TWO:
                    break;
                case Billing_TYPE.BUY_GUN_THREE:
                    break;
                case Billing_TYPE.BUY_ARMOR_THREE:
                    break;
                case Billing_TYPE.BUY_ARMOR_FOUR:
                    break;
                case Billing_TYPE.FILL_BuyAmmunition://购买子弹
                    break;
                case Billing_TYPE.FILL_BuyDrug://购买药品
                    break;
                case Billing_TYPE.FILL_BuyGrenade://购买手雷
                    break;
                case Billing_TYPE.FUHUO://复活
                    GameMenu.GetGameMenu().DismBG();
                    GameMenu.GetGameMenu().MenuPanel.Dismiss();
                    ActorGame_GameOverState.Instance().GameOver(ga);
                    break;
                case Billing_TYPE.FILL_BaG_G:
                    GameMenu.GetGameMenu().ContinueGame();
                    break;
                case Billing_TYPE.FILL_BaG_B:
                    GameMenu.GetGameMenu().ContinueGame();
                    ar.ChangePistol();
                    break;
            }
        }
        else if ("0" == re[1])//游戏内部发生的错误，例如服务器端返回的其他错误
        { 
            //计费返回结果为0的异常处理
            switch (this.BNum)
            { 
                case Billing_TYPE.JIHUO:
                    if (GlobeLoadData.isGame)
                    {
                        CheckOut.GetCheckOut().NextButEvent();
                    }
                    break;
                case Billing_TYPE.BUY_GUN_TWO:
                    break;
                case Billing_TYPE.BUY_GUN_THREE:
                    break;
                case Billing_TYPE.BUY_ARMOR_THREE:
                    break;
                case Billing_TYPE.BUY_ARMOR_FOUR:
                    break;
                case Billing_TYPE.FILL_BuyAmmunition://购买子弹
                    break;
                case Billing_TYPE.FILL_BuyDrug://购买药品
                    break;
                case Billing_TYPE.FILL_BuyGrenade://购买手雷
                    break;
                case Billing_TYPE.FUHUO://复活
                    GameMenu.GetGameMenu().DismBG();
                    GameMenu.GetGameMenu().MenuPanel.Dismiss();
                    ActorGame_GameOverState.Instance().GameOver(ga);
                    break;
                case Billing_TYPE.FILL_BaG_G:
                    GameMenu.GetGameMenu().ContinueGame();
                    break;
                case Billing_TYPE.FILL_BaG_B:
                    GameMenu.GetGameMenu().ContinueGame();
                    ar.ChangePistol();
                    break;
            }
        }
    }

    public void Exit(string result)
    {
        // int.Parse throws FormatException on non-numeric input; a result of 1 leaves
        // GlobeLoadData.isGameExit as it is, and any other number resets it to false.
        if (int.Parse(result) == 1)//退出游戏
        {
        }
        else
        { //用户点击取消
            GlobeLoadData.isGameExit = false;
        
        }
    }

    //通过枪械ID获得购买武器所需计费点
    public int getBuyMoneyBilling(int gunid)
    {
        // Returns 0 when gunid is absent; the loop does not stop at a match, so a duplicated id
        // would yield its last row. Example: 46 gives 2, 99 gives 0.
        int p = 0;
        for (int i = 0; i < BillingGunIDaMoney.GetLength(0); i++)
        {
            if (gunid == BillingGunIDaMoney[i, 0])
            {
                p = BillingGunIDaMoney[i, 1];
            }
        }
        return p;
    }

    //通过服装ID获得购买服装所需计费点
    public int getBuyArmorMoneyBilling(int armorid)
    {
        // Same scan over the armor table: 4 gives 4, and an unknown id gives 0.
        int p = 0;
        for (int i = 0; i < BillingArmorIDaMoney.GetLength(0); i++)
        {
            if (armorid == BillingArmorIDaMoney[i, 0])
            {
                p = BillingArmorIDaMoney[i, 1];
            }
        }
        return p;
    }
}
