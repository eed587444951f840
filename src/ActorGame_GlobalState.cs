/*
 * Handles game-wide messages from monsters and menus. Kills and headshots raise the counters and
 * check achievements, and the other messages call ActorGame's clear, freeze and resume methods. A
 * handled message returns true and any other returns false.
 */
using UnityEngine;

///游戏的全局状态: 击杀/爆头计数, 清怪, 怪物静止与继续
public class ActorGame_GlobalState : State<ActorGame>
{
	private static ActorGame_GlobalState instance;

	public static ActorGame_GlobalState Instance()
	{
		if (instance == null)
		{
			instance = new ActorGame_GlobalState();
		}
		return instance;
	}

	public override void Enter(ActorGame ga)
	{
	}

	public override void Execute(ActorGame ga)
	{
	}

	public override void Exit(ActorGame ga)
	{
	}

	public override bool OnMessage(ActorGame ga, Telegram telegram)
	{
		switch (telegram.Msg)
		{
			case (int)G_MSG.G_MSG_KILLUP:
				ga.KillNum++;
				ga.AllKillMon++;
				// AllKillMon starts from the player's saved total in StartState.Enter, so the kill
				// achievement sees the overall count and not just this round's.
				Achievement.JudgeAchKillMon(ga.AllKillMon);
				return true;
			case (int)G_MSG.G_MSG_HEADSHOTUP:
				ga.HeadshotNum++;
				Achievement.JudgeAch(7);//弱点击破
				return true;
			case (int)G_MSG.G_MSG_CLEARALLMON:
				ga.ClearAllMon();
				return true;
			case (int)G_MSG.G_MSG_ALLMONTOTEACHING:
				ga.AllMonToTeaching();
				return true;
			case (int)G_MSG.G_MSG_ALLMONCONTINUE:
			// Both messages resume all monsters the same way.
			case (int)G_MSG.G_MSG_CONTINUE://游戏菜单的继续游戏
				ga.AllMonContinue();
				return true;
		}
		return false;
	}
}
