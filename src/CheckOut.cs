/*
 * Shows a level's result. BrCheckOut writes the figures and stars, adds the won money to the
 * player, stores the star level and survival win in GlobeLoadData, stops the role and brings the
 * panel in. The next button then returns to the menu's section-select panel, either at once or
 * after Billing.
 */
using UnityEngine;

///结算界面: 用时, 击杀, 爆头, 积分, 评星, 金币; 下一步回到地图
public class CheckOut : MonoBehaviour
{
	public static CheckOut checkOut;
	public SpriteText ResultText;
	public SpriteText TimeText;
	public SpriteText KillText;
	public SpriteText HeadshotText;
	public SpriteText ScoreText;
	public SpriteText MoneyText;
	public GameObject[] Stars;
	public UIButton NextBut;

	public static CheckOut GetCheckOut()
	{
		// Falls back to a scene search when this is called before this component's Start has set
		// checkOut.
		if (checkOut == null)
		{
			checkOut = (CheckOut)FindObjectOfType(typeof(CheckOut));
		}
		return checkOut;
	}

	void Start()
	{
		checkOut = this;
		NextBut.SetValueChangedDelegate(Listener);
	}

	public void BrCheckOut(int time, int kill, int headshot, int score, int allScore, int star, int money, int allMoney, bool isWin)
	{
		ResultText.Text = isWin ? "任务成功" : "任务失败";
		// time is in seconds: 125 gives 2分5秒.
		TimeText.Text = "用时 " + time / 60 + "分" + time % 60 + "秒";
		KillText.Text = "击杀 " + kill;
		HeadshotText.Text = "爆头 " + headshot;
		ScoreText.Text = "积分 " + score + "/" + allScore;
		MoneyText.Text = "金币 +" + money + "/" + allMoney;
		for (int i = 0; i < Stars.Length; i++)
			Stars[i].active = isWin && i < star;
		Player.GetPlayer().SetMoney(Player.GetPlayer().Money + money);
		GlobeLoadData.StarLevel = isWin ? star : 0;
		GlobeLoadData.isLifeWin = isWin && GlobeLoadData.GameMode == MODE.MODE_BEING;
		if (ActorRole.acRole != null)
			ActorRole.acRole.isStop = true;
		GetComponent<UIPanel>().BringIn();
	}

	void Listener(IUIObject obj)
	{
		MusicManager.Instance.PlaySpe("按键_响应声效");
		//未激活且第3关以后: 先请求激活, 计费的回应再调用NextButEvent
		if (GlobeLoadData.isBilling && Player.GetPlayer().isUPBilling == 0 && GlobeLoadData.LevelID >= 3)
			Billing.GetBilling().checkFee(Billing.Billing_TYPE.JIHUO);
		else
			NextButEvent();
	}

	public void NextButEvent()
	{
		GlobeLoadData.BrPanelName = "SectionSelectPanel";
		GlobeLoadData.LoadToMenu();
	}
}
