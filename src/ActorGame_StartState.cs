/*
 * Runs the ready and play phases of a round. Enter shows the ready panel unless the game is
 * resuming after a revival. While the game runs and no batch is pending, Execute waits until no
 * monster is left under MonsterFather. It then asks NextBatch whether another batch exists, and
 * either schedules CycleLoadMon one second later or declares the win. The HAVERELOAD message
 * switches the game into the running state.
 */
using UnityEngine;

///开始和进行中的状态: ready, go, 第一批怪; 场上清空后刷下一批, 全部清空则胜利
public class ActorGame_StartState : State<ActorGame>
{
	private static ActorGame_StartState instance;

	public static ActorGame_StartState Instance()
	{
		if (instance == null)
		{
			instance = new ActorGame_StartState();
		}
		return instance;
	}

	public override void Enter(ActorGame ga)
	{
		if (ga.GameState == G_ACTORSTATE.G_ACTORSTATE_GAME)
			return;//复活后继续游戏
		ga.GameState = G_ACTORSTATE.G_ACTORSTATE_START;
		ga.GameTime = (int)Time.time;
		ga.AllKillMon = Player.GetPlayer().AllKillMon;
		ga.WarnUIManager.BringIn("ReadyPanel");
		ga.Invoke("DismReady", 1.5f);
	}

	public override void Execute(ActorGame ga)
	{
		// isWaitLoadMon stops a second CycleLoadMon from being scheduled while the one-second
		// delay is pending.
		if (ga.GameState != G_ACTORSTATE.G_ACTORSTATE_GAME || ga.isWaitLoadMon)
			return;
		if (ga.MonsterFather.GetComponentsInChildren<ActorMonsters>().Length > 0)
			return;
		if (NextBatch(GameInfor.GetGameInfor()))
		{
			ga.isWaitLoadMon = true;
			ga.Invoke("CycleLoadMon", 1f);
		}
		else
		{
			//全部消灭: 胜利
			ga.isWin = true;
			ga.GameState = G_ACTORSTATE.G_ACTORSTATE_GAMEOVER;
			ActorRole.acRole.isStop = true;
			ActorRole.acRole.isFiring = false;
			ActorRole.acRole.JudgeWin();
			ga.WarnUIManager.BringIn("WinPanel");
			ga.GroupDikuan.begin();
			ga.Invoke("DismWin", 2f);
		}
	}

	//是否还有下一批怪; 生存模式一行用完换到下一行(LevelID..ModeUp)
	public static bool NextBatch(GameInfor gi)
	{
		// In survival mode, when the current row is used up (batch number at or past its length)
		// and LevelID is below ModeUp, play moves on to the next row at batch 0. With ModeUp 5,
		// row 5 is the last, and using it up means a win. This changes GameInfor, so the call is
		// not a pure check.
		if (GlobeLoadData.GameMode == MODE.MODE_BEING && gi.Game_CurrentBatchNum >= gi.Game_Monster[gi.Game_LevelID].Length && gi.Game_LevelID < gi.ModeUp)
		{
			gi.Game_LevelID++;
			gi.Game_CurrentBatchNum = 0;
		}
		return gi.Game_CurrentBatchNum < gi.Game_Monster[gi.Game_LevelID].Length;
	}

	public override void Exit(ActorGame ga)
	{
	}

	public override bool OnMessage(ActorGame ga, Telegram telegram)
	{
		if (telegram.Msg == (int)MSG.HAVERELOAD)
		{
			ga.GameState = G_ACTORSTATE.G_ACTORSTATE_GAME;
			ga.isLoad = true;
			return true;
		}
		return false;
	}
}
