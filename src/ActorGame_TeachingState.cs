/*
 * Runs the level's tutorial pages. Enter hooks the Next button and shows page 0. Each press plays
 * a sound and advances a page, moving or hiding the guide arrow. After the last page the machine
 * changes to the start state, and Exit unhooks the button and hides the tutorial and arrow.
 */
using UnityEngine;

///教学状态(第0,1关): 逐页显示本关的教学字幕, 最后一页之后进入开始状态
public class ActorGame_TeachingState : State<ActorGame>
{
	private static ActorGame_TeachingState instance;
	ActorGame game;
	TeachingControl tc;
	int page;

	public static ActorGame_TeachingState Instance()
	{
		if (instance == null)
		{
			instance = new ActorGame_TeachingState();
		}
		return instance;
	}

	public override void Enter(ActorGame ga)
	{
		game = ga;
		page = 0;
		ga.GameState = G_ACTORSTATE.G_ACTORSTATE_TEACHING;
		tc = ga.GetComponentInChildren<TeachingControl>();
		tc.NextBut.SetValueChangedDelegate(Next);
		ShowPage();
	}

	void ShowPage()
	{
		GameInfor gi = GameInfor.GetGameInfor();
		int lv = gi.Game_LevelID;
		tc.BrTeaching(true, gi.TeachingText[lv][page]);
		// A page past the end of this level's ArrowV3 row shows no arrow, so a level can have
		// fewer arrow positions than text pages.
		if (page < gi.ArrowV3[lv].Length)
			game.arrow.Star(gi.ArrowV3[lv][page], gi.ArrowSlide[lv][page], ARROW_DIR.LEFT_UP);
		else
			game.arrow.End();
	}

	void Next(IUIObject obj)
	{
		MusicManager.Instance.PlaySpe("按键_响应声效");
		page++;
		if (page < GameInfor.GetGameInfor().TeachingText[GameInfor.GetGameInfor().Game_LevelID].Length)
			ShowPage();
		else
			game.GetFSM().ChangeState(ActorGame_StartState.Instance());
	}

	public override void Execute(ActorGame ga)
	{
	}

	public override void Exit(ActorGame ga)
	{
		tc.NextBut.RemoveValueChangedDelegate(Next);
		tc.DisTeaching();
		ga.arrow.End();
		// Exit sets START before StartState.Enter runs, so its early return for a running game
		// does not fire and the ready sequence plays.
		ga.GameState = G_ACTORSTATE.G_ACTORSTATE_START;
	}

	public override bool OnMessage(ActorGame ga, Telegram telegram)
	{
		return false;
	}
}
