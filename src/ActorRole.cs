/*
 * The player's entity. It fires, reloads, switches guns, throws grenades and heals, reading and
 * writing ammo, health and stocks on the shared Role object. Update finishes timed reloads and
 * keeps calling Fire while the fire button is held, and Fire applies the rate of fire itself.
 * Actions work only while not paused and while the game entity is running. Damage arrives as
 * messages, and death moves the game to the game-over state.
 */
using UnityEngine;

///主角: 开枪, 换弹, 换枪, 投雷, 用药; 受到伤害先扣护甲再扣血
public class ActorRole : BaseGameEntity
{
	public static ActorRole acRole;
	public bool isStop;//暂停, 怪物也停下
	public GameUIControl GuiC;
	public GUN_TYPE CurGun = GUN_TYPE.GUN_TYPE_RIFLE;
	public GRENAD_TYPE CurGrenade = GRENAD_TYPE.GRENAD_TYPE_GRENAD;
	public ACTORROLE_STATE RoleState = ACTORROLE_STATE.ACTORROLE_IDLESTATE;
	public Vector3 Sight;//准星位置
	public bool isFiring;//射击键按住
	public int FireNum;//开枪数
	public int HitNum;//命中数
	public bool[] UsedGun = new bool[3];//用过的枪种
	float NextFireTime;
	float ReloadEnd;

	public const int HeadshotTimes = 4;//爆头伤害倍数
	public const int GrenadeDamage = 300;
	public const float GrenadeRange = 150;//手雷/烟雾弹范围
	public const float SmokeTime = 6;
	public const float FlashTime = 4;

	void Awake()
	{
		// Set in Awake as well, so scripts whose Start runs before this one's can already find
		// acRole.
		acRole = this;
	}

	void Start()
	{
		acRole = this;
		// Monsters address their damage messages to this fixed role ID.
		SetID((int)ACTOR_ID.ACTOR_ID_ROLE);
		EntityManager.Instance().RegisterEntity(this);
	}

	void Update()
	{
		// The reload completes on the first frame at or after ReloadEnd, and firing stays blocked
		// until then.
		if (RoleState == ACTORROLE_STATE.ACTORROLE_RELOADINGSTATE && Time.time >= ReloadEnd)
			FinishReload();
		if (isFiring)
			Fire();
	}

	ActorGame Game()
	{
		return (ActorGame)EntityManager.Instance().GetEntityFromID((int)ACTOR_ID.ACTOR_ID_GAME);
	}

	bool CanAct()
	{
		ActorGame ga = Game();
		// Game() is null when no game entity is registered, so every action is refused then too.
		return !isStop && ga != null && ga.GameState == G_ACTORSTATE.G_ACTORSTATE_GAME;
	}

	public static GunInfor Info(GUN_TYPE t)
	{
		return Gun.gunInstance[(int)t].gunInfor;
	}

	//弹夹中的子弹
	public int GetCur(GUN_TYPE t)
	{
		Role r = Role.GetRole();
		// Any type that is not pistol or rifle is treated as the sniper rifle.
		return t == GUN_TYPE.GUN_TYPE_PISTOL ? r.PistolCurrentBullet : (t == GUN_TYPE.GUN_TYPE_RIFLE ? r.RifleCurrentBullet : r.SnipeCurrentBullet);
	}

	void SetCur(GUN_TYPE t, int v)
	{
		Role r = Role.GetRole();
		if (t == GUN_TYPE.GUN_TYPE_PISTOL) r.PistolCurrentBullet = v;
		else if (t == GUN_TYPE.GUN_TYPE_RIFLE) r.RifleCurrentBullet = v;
		else r.SnipeCurrentBullet = v;
	}

	//备用子弹 (手枪不限)
	public int GetSpare(GUN_TYPE t)
	{
		Role r = Role.GetRole();
		return t == GUN_TYPE.GUN_TYPE_PISTOL ? r.PistolBullet : (t == GUN_TYPE.GUN_TYPE_RIFLE ? r.RifleBullet : r.SnipeBullet);
	}

	void SetSpare(GUN_TYPE t, int v)
	{
		Role r = Role.GetRole();
		// Pistol spare ammo is never written, which matches FinishReload never drawing from it.
		if (t == GUN_TYPE.GUN_TYPE_RIFLE) r.RifleBullet = v;
		else if (t == GUN_TYPE.GUN_TYPE_SNIPE) r.SnipeBullet = v;
	}

	//开枪: 准星处射线, 打头爆头, 打身体按枪的伤害
	public void Fire()
	{
		if (!CanAct() || RoleState == ACTORROLE_STATE.ACTORROLE_RELOADINGSTATE || Time.time < NextFireTime)
			return;
		// With an empty magazine the shot becomes a reload attempt.
		if (GetCur(CurGun) <= 0)
		{
			Reload();
			return;
		}
		GunInfor g = Info(CurGun);
		SetCur(CurGun, GetCur(CurGun) - 1);
		// RateOfFire is the delay in seconds before the next shot. Update calls Fire every frame
		// while held, but shots only go out once this time has passed.
		NextFireTime = Time.time + g.RateOfFire;
		FireNum++;
		// Records each gun type fired, for the single-gun check in JudgeWin.
		UsedGun[(int)CurGun] = true;
		RoleState = ACTORROLE_STATE.ACTORROLE_FIRESTATE;
		MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe(g.MusicName);
		RaycastHit hit;
		// Sight is used as the screen point for the ray. A hit on an object named "Head" is
		// credited to its parent's ActorMonsters and deals four times the damage, so 25 becomes
		// 100.
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Sight), out hit, 2000))
		{
			bool head = hit.transform.name == "Head";
			ActorMonsters m = (head ? hit.transform.parent : hit.transform).GetComponent<ActorMonsters>();
			if (m != null)
			{
				HitNum++;
				MessageDispatcher.Instance().DispatchMessage(0, ID(), m.ID, head ? (int)M_MSG.M_MSG_HEADSHOT : (int)M_MSG.M_MSG_HPREDUCE, this, head ? g.Damage * HeadshotTimes : g.Damage);
			}
		}
	}

	//换弹: 从备用子弹补满弹夹, 用时ReplaceSpeed
	public void Reload()
	{
		// No reload when one is already running or the magazine is already at MC_up.
		if (!CanAct() || RoleState == ACTORROLE_STATE.ACTORROLE_RELOADINGSTATE || GetCur(CurGun) >= Info(CurGun).MC_up)
			return;
		// Without spare rifle or sniper ammo, an empty gun goes to OutOfBullets, while a partly
		// filled one just keeps its rounds.
		if (CurGun != GUN_TYPE.GUN_TYPE_PISTOL && GetSpare(CurGun) <= 0)
		{
			if (GetCur(CurGun) <= 0)
				OutOfBullets();
			return;
		}
		RoleState = ACTORROLE_STATE.ACTORROLE_RELOADINGSTATE;
		// Ammo moves only in FinishReload. ChangeGun resets the state to idle, which ends a
		// pending reload without moving any rounds.
		ReloadEnd = Time.time + Info(CurGun).ReplaceSpeed;
		Player p = Player.GetPlayer();
		p.SetReLoadingNum(p.ReLoadingNum + 1);
		if (p.ReLoadingNum >= 10)
			Achievement.JudgeAch(15);
	}

	void FinishReload()
	{
		RoleState = ACTORROLE_STATE.ACTORROLE_IDLESTATE;
		// For example, with MC_up 30, 12 in the magazine and 10 spare, need 18 is capped to 10,
		// leaving 22 loaded and 0 spare. The pistol always fills completely.
		int need = Info(CurGun).MC_up - GetCur(CurGun);
		if (CurGun != GUN_TYPE.GUN_TYPE_PISTOL)
		{
			need = System.Math.Min(need, GetSpare(CurGun));
			SetSpare(CurGun, GetSpare(CurGun) - need);
		}
		SetCur(CurGun, GetCur(CurGun) + need);
	}

	//当前步枪/狙击枪打空: 另一把还有子弹就换过去, 都没有了则提示购买(计费)或换手枪
	void OutOfBullets()
	{
		// Chooses only between rifle and sniper, since this is reached only when one of them runs
		// dry.
		GUN_TYPE other = CurGun == GUN_TYPE.GUN_TYPE_RIFLE ? GUN_TYPE.GUN_TYPE_SNIPE : GUN_TYPE.GUN_TYPE_RIFLE;
		if (GetCur(other) + GetSpare(other) > 0)
			ChangeGun(other);
		else if (GlobeLoadData.isBilling)
		{
			Pause();
			GameMenu.GetGameMenu().BrToMenuWarn("提示", "\u0008\u0008步枪和狙击枪的子弹已用完,是否购买弹药补给?", 1);
		}
		else
			ChangePistol();
	}

	public void ChangeGun(GUN_TYPE t)
	{
		if (t == CurGun)
			return;
		CurGun = t;
		RoleState = ACTORROLE_STATE.ACTORROLE_IDLESTATE;
	}

	public void ChangePistol()
	{
		ChangeGun(GUN_TYPE.GUN_TYPE_PISTOL);
	}

	//暂停: 怪物停下, 打开游戏菜单背景
	public void Pause()
	{
		isStop = true;
		isFiring = false;
		GameMenu.GetGameMenu().BrBG();
	}

	public void NextGrenade()
	{
		// Cycles the grenade type through 0, 1, 2 and back to 0.
		CurGrenade = (GRENAD_TYPE)(((int)CurGrenade + 1) % 3);
	}

	//向准星投掷选中的手雷: 高爆手雷伤害范围内的怪, 烟雾弹使范围内的怪停下, 闪光弹使全部怪停下
	public void ThrowGrenade()
	{
		if (!CanAct())
			return;
		Role r = Role.GetRole();
		int k = (int)CurGrenade;
		// From the selected type, steps to the next type with stock, up to one full lap. For
		// example, selected 1 with stock {2, 0, 0} ends on 0.
		for (int i = 0; i < 3 && r.Grenade[k] <= 0; i++)
			k = (k + 1) % 3;
		if (r.Grenade[k] <= 0)
		{
			if (GlobeLoadData.isBilling)
			{
				Pause();
				GameMenu.GetGameMenu().BrToMenuWarn("提示", "\u0008\u0008手雷已用完,是否购买手雷补给?", 2);
			}
			return;
		}
		CurGrenade = (GRENAD_TYPE)k;
		r.Grenade[k]--;
		Player p = Player.GetPlayer();
		p.SetUseGrenadeNum(p.UseGrenadeNum + 1);
		if (p.UseGrenadeNum >= 150)
			Achievement.JudgeAch(23);//爆破艺术: 三种手雷各50枚
		// Blast and smoke are centred on Sight and measured in x and y only. A monster 90 to the
		// right and 120 up is exactly 150 away, so it is in range.
		ActorMonsters[] list = Game().MonsterFather.GetComponentsInChildren<ActorMonsters>();
		for (int i = 0; i < list.Length; i++)
		{
			Vector3 d = list[i].transform.position - Sight;
			bool near = d.x * d.x + d.y * d.y <= GrenadeRange * GrenadeRange;
			if (CurGrenade == GRENAD_TYPE.GRENAD_TYPE_GRENAD && near)
			{
				MessageDispatcher.Instance().DispatchMessage(0, ID(), list[i].ID, (int)M_MSG.M_MSG_HPREDUCE, this, GrenadeDamage);
				if (list[i].MonState == M_ACTORSTATE.M_ACTORSTATE_DEAD && GlobeLoadData.Difficulty >= 1)
					Achievement.JudgeAch(20);//致命轰炸
			}
			else if (CurGrenade == GRENAD_TYPE.GRENAD_TYPE_SMOKE && near)
				list[i].StopTime = SmokeTime;
			else if (CurGrenade == GRENAD_TYPE.GRENAD_TYPE_FLASH)
				list[i].StopTime = FlashTime;
		}
		GuiC.ReGrenadeNum();
	}

	//使用医疗包: 补充40点血量
	public void UseDrug()
	{
		if (!CanAct())
			return;
		Role r = Role.GetRole();
		if (r.Drug <= 0 || r.RoleHP >= 100)
		{
			GuiC.ShowTip(r.Drug <= 0 ? "医疗包已用完." : "生命值已满.");
			return;
		}
		// The low-health check uses HP before healing.
		if (r.RoleHP < 40)
			Achievement.JudgeAch(14);
		r.Drug--;
		// Heals 40, capped at 100, so 75 becomes 100 and 30 becomes 70.
		r.RoleHP = System.Math.Min(100, r.RoleHP + 40);
		Warning w = Warning.GetWarning();
		GuiC.ShowTip("医疗包: " + w.getIndexArrayText(w.ArmorBillingText, "医疗包"));
		GuiC.ReDrugNum();
	}

	//受到伤害: 先扣护甲, 再扣血, 血为0游戏结束
	public void Hurt(int damage)
	{
		ActorGame ga = Game();
		// Damage outside the running state is ignored, so shots arriving after game over leave
		// health alone.
		if (ga == null || ga.GameState != G_ACTORSTATE.G_ACTORSTATE_GAME)
			return;
		Role r = Role.GetRole();
		// Armor soaks up as much of the hit as it has. Armor 5 against damage 8 leaves armor 0 and
		// takes 3 HP.
		int a = System.Math.Min(r.RoleArmor, damage);
		r.RoleArmor -= a;
		r.RoleHP -= damage - a;
		// Bleed is the red overlay's alpha. GameUIControl lowers it by deltaTime, so it fades in
		// about one second.
		GuiC.Bleed = 1;
		GuiC.Refresh();
		if (r.RoleHP <= 0)
		{
			r.RoleHP = 0;
			isFiring = false;
			ga.GetFSM().ChangeState(ActorGame_GameOverState.Instance());
		}
	}

	public override bool HandleMessage(Telegram telegram)
	{
		switch (telegram.Msg)
		{
			case (int)A_MSG.A_MSG_HPREDUCE:
				Hurt((int)telegram.ExtraInfo);
				return true;
			case (int)A_MSG.A_MSG_ADDINTEGRAL:
				Role.GetRole().Integral += (int)telegram.ExtraInfo;
				return true;
			case (int)A_MSG.A_MSG_CONTINUE:
				// Clearing isStop also releases the monsters, since their IsStopped reads it.
				isStop = false;
				return true;
		}
		return false;
	}

	//计费购买弹药和手雷: 步枪和狙击枪补满, 携带的手雷补满
	public void GrenadeAndBulletBilling()
	{
		Role r = Role.GetRole();
		r.RifleBullet = r.RifleBullet_up;
		r.SnipeBullet = r.SnipeBullet_up;
		r.RifleCurrentBullet = Info(GUN_TYPE.GUN_TYPE_RIFLE).MC_up;
		r.SnipeCurrentBullet = Info(GUN_TYPE.GUN_TYPE_SNIPE).MC_up;
		for (int i = 0; i < r.Grenade.Length; i++)
		{
			// Only grenade types marked 1 in the player's selection are refilled, up to
			// Player.GrenadeUp.
			if (Player.GetPlayer().SelectedGrenadeID[i] == 1)
				r.Grenade[i] = Player.GrenadeUp;
		}
		GuiC.ReSparebullets();
		GuiC.ReGrenadeNum();
	}

	//胜利时的成就: 命中率, 只用一种枪
	public void JudgeWin()
	{
		// Accuracy is only judged when at least one shot was fired.
		if (FireNum > 0)
			Achievement.JudgeHit(FireNum, HitNum);
		int used = 0, type = 0;
		for (int i = 0; i < UsedGun.Length; i++)
		{
			if (UsedGun[i])
			{
				used++;
				type = i;
			}
		}
		// type holds the last used index, which is the only used gun when the count is 1.
		if (used == 1)
			Achievement.JudgeOnceGun(type);
	}
}
