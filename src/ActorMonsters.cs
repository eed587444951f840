/*
 * A monster entity. Init sets its stats from the difficulty, puts it at its birth point and
 * registers it for messages. Update walks it to its firing point, waits AimTime, then fires every
 * FireTime, with a hit chance set by difficulty, sending damage to the player. Messages lower its
 * HP or freeze and release it. Died reports the kill and score, then destroys the object.
 */
using UnityEngine;

///怪物: 从出生点走到射击点, 到位后隔一段时间向主角开枪
public class ActorMonsters : BaseGameEntity
{
	public int ID;//实体ID, ActorGame按它发消息
	public int HP = 50;
	public int HPMax = 50;
	public int Difficulty;
	public M_ACTORSTATE MonState = M_ACTORSTATE.M_ACTORSTATE_MOVE;
	public Vector3 BirthPos;
	public Vector3 FirePos;
	public float MoveTime = 1f;//走到射击点用时
	public float AimTime = 6f;//到位后瞄准多久才开第一枪
	public float FireTime = 3f;//两次开枪的间隔
	public bool isTeaching;//教学时静止
	public bool isHeadshot;//最后一击是否爆头
	public float StopTime;//烟雾弹/闪光弹造成的停顿
	float timer;

	//难度: 0简单 1普通 2困难
	public static int[] HPByDif = { 50, 100, 150 };
	public static int[] HitByDif = { 50, 60, 70 };//命中率(%)
	public static int[] DamageByDif = { 4, 6, 8 };
	public const int Score = 300;//击杀积分, 爆头多20%

	public void Init(int id, Vector3 birth, Vector3 fire, int difficulty)
	{
		ID = id;
		SetID(id);
		// Clamping to 0..2 keeps the by-difficulty arrays in range. For example, 5 becomes 2 and
		// gives 150 HP.
		Difficulty = difficulty < 0 ? 0 : (difficulty > 2 ? 2 : difficulty);
		HP = HPMax = HPByDif[Difficulty];
		BirthPos = birth;
		FirePos = fire;
		transform.position = birth;
		EntityManager.Instance().RegisterEntity(this);
	}

	void Update()
	{
		// While dead or stopped the timer is not advanced, so walking and aiming resume where they
		// left off.
		if (MonState == M_ACTORSTATE.M_ACTORSTATE_DEAD || IsStopped())
			return;
		// A smoke or flash pause counts down only while the monster is not otherwise stopped, and
		// the timer does not advance during it.
		if (StopTime > 0)
		{
			StopTime -= Time.deltaTime;
			return;
		}
		timer += Time.deltaTime;
		if (MonState == M_ACTORSTATE.M_ACTORSTATE_MOVE)
		{
			// Lerp clamps its fraction to 1, so the last walking frame lands on FirePos. With
			// MoveTime 1, after 0.5 s the monster is halfway.
			transform.position = Vector3.Lerp(BirthPos, FirePos, timer / MoveTime);
			if (timer >= MoveTime)
			{
				MonState = M_ACTORSTATE.M_ACTORSTATE_FIREWAIT;
				timer = 0;
			}
		}
		else if (timer >= (MonState == M_ACTORSTATE.M_ACTORSTATE_FIREWAIT ? AimTime : FireTime))
		{
			timer = 0;
			MonState = M_ACTORSTATE.M_ACTORSTATE_FIRE;
			// Range(0, 100) yields 0..99, so a hit rate of 60 hits on 60 of the 100 values.
			if (Random.Range(0, 100) < HitByDif[Difficulty])
				MessageDispatcher.Instance().DispatchMessage(0, ID, (int)ACTOR_ID.ACTOR_ID_ROLE, (int)A_MSG.A_MSG_HPREDUCE, this, DamageByDif[Difficulty]);
		}
	}

	//暂停, 教学或被烟雾弹/闪光弹干扰时不动
	public bool IsStopped()
	{
		return isTeaching || ActorRole.acRole == null || ActorRole.acRole.isStop;
	}

	public override bool HandleMessage(Telegram telegram)
	{
		switch (telegram.Msg)
		{
			case (int)M_MSG.M_MSG_HPREDUCE:
			case (int)M_MSG.M_MSG_HEADSHOT:
				if (MonState == M_ACTORSTATE.M_ACTORSTATE_DEAD)
					return true;
				// Only the latest hit sets the flag, so a kill counts as a headshot only when the
				// killing blow was one.
				isHeadshot = telegram.Msg == (int)M_MSG.M_MSG_HEADSHOT;
				HP -= (int)telegram.ExtraInfo;
				if (HP <= 0)
				{
					HP = 0;
					Died();
				}
				return true;
			case (int)MSG.HAVETEACHINGTOMON:
				isTeaching = true;
				return true;
			case (int)MSG.HAVECONTINUETOMON:
			case (int)M_MSG.M_MSG_CONTINUE:
				isTeaching = false;
				return true;
		}
		return false;
	}

	//死亡: 通知游戏(击杀/爆头)和主角(积分), 离开战场
	public void Died()
	{
		if (MonState == M_ACTORSTATE.M_ACTORSTATE_DEAD)
			return;
		MonState = M_ACTORSTATE.M_ACTORSTATE_DEAD;
		int game = (int)ACTOR_ID.ACTOR_ID_GAME;
		MessageDispatcher.Instance().DispatchMessage(0, ID, game, (int)G_MSG.G_MSG_KILLUP, this);
		if (isHeadshot)
			MessageDispatcher.Instance().DispatchMessage(0, ID, game, (int)G_MSG.G_MSG_HEADSHOTUP, this);
		// A headshot kill gives 300 * 6 / 5 = 360 points, and a normal kill gives 300.
		MessageDispatcher.Instance().DispatchMessage(0, ID, (int)ACTOR_ID.ACTOR_ID_ROLE, (int)A_MSG.A_MSG_ADDINTEGRAL, this, isHeadshot ? Score * 6 / 5 : Score);
		gameObject.active = false;
		Destroy(gameObject);
	}
}
