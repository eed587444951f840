/*
 * Handles the player's death. On entry it stops the player and either pauses for a paid revival
 * when billing is on, or ends the round as a loss. GameOver counts the loss and shows the lose
 * panel, while RebirthBilling refills health and returns to the start state.
 */
using UnityEngine;

///主角血量为0: 计费复活, 未付费则游戏失败
public class ActorGame_GameOverState : State<ActorGame>
{
	private static ActorGame_GameOverState instance;

	public static ActorGame_GameOverState Instance()
	{
		if (instance == null)
		{
			instance = new ActorGame_GameOverState();
		}
		return instance;
	}

	public override void Enter(ActorGame ga)
	{
		// Setting GAMEOVER first also hides the battle panel, since GameUIControl hides it in this
		// state.
		ga.GameState = G_ACTORSTATE.G_ACTORSTATE_GAMEOVER;
		ActorRole.acRole.isStop = true;
		ActorRole.acRole.isFiring = false;
		if (GlobeLoadData.isBilling)
		{
			GameMenu.GetGameMenu().BrBG();
			Billing.GetBilling().checkFee(Billing.Billing_TYPE.FUHUO);
		}
		else
		{
			GameOver(ga);
		}
	}

	//失败: 结算
	public void GameOver(ActorGame ga)
	{
		ga.isWin = false;
		Player p = Player.GetPlayer();
		// LostNum is a running total kept on the player, so the check below fires on the tenth
		// loss counted there.
		p.SetLostNum(p.LostNum + 1);
		if (p.LostNum >= 10)
			Achievement.JudgeAch(13);
		ga.WarnUIManager.BringIn("LosePanel");
		ga.GroupDikuan.begin();
		ga.Invoke("DismWin", 2f);
	}

	//复活: 血量回满, 继续游戏
	public void RebirthBilling(ActorGame ga)
	{
		Role.GetRole().RoleHP = 100;
		GameMenu.GetGameMenu().DismBG();
		ActorRole.acRole.isStop = false;
		// Set to GAME before the state change so StartState.Enter returns early and does not
		// replay the ready panel or reset the game timer.
		ga.GameState = G_ACTORSTATE.G_ACTORSTATE_GAME;
		ga.GetFSM().ChangeState(ActorGame_StartState.Instance());
	}

	public override void Execute(ActorGame ga)
	{
	}

	public override void Exit(ActorGame ga)
	{
	}

	public override bool OnMessage(ActorGame ga, Telegram telegram)
	{
		return false;
	}
}
