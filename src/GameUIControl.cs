/*
 * The battle HUD. Start hooks every child button to one click handler and one input handler, and
 * both call into ActorRole. Update shows or hides the panel by pause and game-over state, and
 * moves the sight on screen taps. It also fades the hurt overlay, clears old tips, and redraws
 * every number through Refresh each frame.
 */
using UnityEngine;

///战斗界面: 战斗按键, 准星 (点击屏幕移动), 血量/护甲/子弹/手雷/医疗包/击杀/积分
public class GameUIControl : MonoBehaviour
{
	public GameObject Sight;//准星
	public SpriteText HPText;
	public SpriteText ArmorText;
	public SpriteText BulletText;
	public SpriteText GrenadeText;
	public SpriteText DrugText;
	public SpriteText KillText;
	public SpriteText ScoreText;
	public SpriteText TipText;
	public SimpleSprite BleedImage;//受伤红屏
	public float Bleed;
	float TipEnd;

	public static string[] GunTypeName = { "手枪", "步枪", "狙击枪" };
	public static string[] GrenadeName = { "高爆手雷", "烟雾弹", "闪光弹" };

	void Start()
	{
		// This runs once, so buttons added later are not hooked.
		UIButton[] buts = GetComponentsInChildren<UIButton>();
		for (int i = 0; i < buts.Length; i++)
		{
			buts[i].SetValueChangedDelegate(Listener);
			buts[i].SetInputDelegate(InputListener);
		}
		Refresh();
	}

	void Update()
	{
		ActorRole ar = ActorRole.acRole;
		ActorGame ga = (ActorGame)EntityManager.Instance().GetEntityFromID((int)ACTOR_ID.ACTOR_ID_GAME);
		if (ar == null || ga == null)
			return;
		//暂停和结束时收起战斗界面
		UIPanel panel = GetComponent<UIPanel>();
		// The panel is brought in or dismissed only when its shown state differs, so it is not
		// restarted every frame.
		bool show = !ar.isStop && ga.GameState != G_ACTORSTATE.G_ACTORSTATE_GAMEOVER;
		if (show && !panel.IsShown)
			panel.BringIn();
		else if (!show && panel.IsShown)
			panel.Dismiss();
		// The sight jumps on press and release of the left button, not while it is dragged.
		if (show && (Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0)))
			MoveSight(Input.mousePosition);
		if (Bleed > 0)
			Bleed -= Time.deltaTime;
		if (TipText.Text != "" && Time.time > TipEnd)
			TipText.Text = "";
		Refresh();
	}

	public void MoveSight(Vector3 p)
	{
		// Clamps to x -400..400 and y -240..240, so (500, -300) becomes (400, -240). The sight
		// object is drawn at z -10.
		float x = p.x < -400 ? -400 : (p.x > 400 ? 400 : p.x);
		float y = p.y < -240 ? -240 : (p.y > 240 ? 240 : p.y);
		ActorRole.acRole.Sight = new Vector3(x, y, 0);
		Sight.transform.position = new Vector3(x, y, -10);
	}

	//射击键按住时连续射击
	void InputListener(ref POINTER_INFO ptr)
	{
		if (ptr.targetObj.name == "FireBut" && ActorRole.acRole != null)
		{
			// isFiring follows the press, so it is true only while the fire button is held. The
			// first shot goes out at once instead of waiting for Update.
			ActorRole.acRole.isFiring = ptr.active;
			if (ptr.active)
				ActorRole.acRole.Fire();
		}
	}

	void Listener(IUIObject obj)
	{
		ActorRole ar = ActorRole.acRole;
		// Dispatch is by object name, so the buttons must keep these exact names.
		switch (obj.name)
		{
			case "ReloadBut":
				ar.Reload();
				break;
			case "GrenadeBut":
				ar.ThrowGrenade();
				break;
			case "GrenadeSelBut":
				ar.NextGrenade();
				break;
			case "DrugBut":
				ar.UseDrug();
				break;
			case "PistolBut":
				ar.ChangeGun(GUN_TYPE.GUN_TYPE_PISTOL);
				break;
			case "RifleBut":
				ar.ChangeGun(GUN_TYPE.GUN_TYPE_RIFLE);
				break;
			case "SnipeBut":
				ar.ChangeGun(GUN_TYPE.GUN_TYPE_SNIPE);
				break;
			case "PauseBut":
				MusicManager.Instance.PlaySpe("按键_响应声效");
				ar.Pause();
				GameMenu.GetGameMenu().MenuPanel.BringIn();
				break;
		}
		Refresh();
	}

	public void ShowTip(string text)
	{
		TipText.Text = text;
		// Tips last three seconds, after which Update clears the text.
		TipEnd = Time.time + 3;
	}

	//刷新界面上的数值
	public void Refresh()
	{
		ActorRole ar = ActorRole.acRole;
		// Nothing is drawn until the role exists and the first gun entry is loaded, because the
		// bullet text reads gun info.
		if (ar == null || Gun.gunInstance[0] == null)
			return;
		Role r = Role.GetRole();
		HPText.Text = "生命 " + r.RoleHP;
		ArmorText.Text = "护甲 " + r.RoleArmor;
		GUN_TYPE t = ar.CurGun;
		// The pistol's spare count always shows as infinity, and " 换弹中" is appended while a reload
		// runs.
		BulletText.Text = GunTypeName[(int)t] + " " + ActorRole.Info(t).Name + " " + ar.GetCur(t) + "/" + (t == GUN_TYPE.GUN_TYPE_PISTOL ? "∞" : ar.GetSpare(t).ToString())
			+ (ar.RoleState == ACTORROLE_STATE.ACTORROLE_RELOADINGSTATE ? " 换弹中" : "");
		GrenadeText.Text = GrenadeName[0] + " " + r.Grenade[0] + " " + GrenadeName[1] + " " + r.Grenade[1] + " " + GrenadeName[2] + " " + r.Grenade[2] + " 选中:" + GrenadeName[(int)ar.CurGrenade];
		DrugText.Text = "医疗包 " + r.Drug;
		ActorGame ga = (ActorGame)EntityManager.Instance().GetEntityFromID((int)ACTOR_ID.ACTOR_ID_GAME);
		// The kill text is left as it was when no game entity or game info exists.
		if (ga != null && GameInfor.gameInfor != null)
			KillText.Text = "击杀 " + ga.KillNum + "/" + GameInfor.gameInfor.Game_AllMonster;
		ScoreText.Text = "积分 " + r.Integral;
		// Bleed is used directly as alpha, and values below 0 left after fading are shown as 0.
		BleedImage.Color = new Color(1, 0, 0, Bleed > 0 ? Bleed : 0);
	}

	public void ReGrenadeNum()
	{
		Refresh();
	}

	public void ReSparebullets()
	{
		Refresh();
	}

	public void ReDrugNum()
	{
		Refresh();
	}

	//复活后去掉受伤红屏
	public void SetBleedZero()
	{
		Bleed = 0;
		Refresh();
	}
}
