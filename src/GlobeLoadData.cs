/*
 * Static state kept across scenes: the scene to load, level, difficulty, mode, chosen gun IDs and
 * billing flags. LoadToMenu leaves a battle by clearing entities and writing the player's bullets,
 * drugs, selected grenades and armor back from Role. It then opens the Loading scene, which loads
 * LoadName asynchronously.
 */
using UnityEngine;

public class GlobeLoadData  {
	public static string LoadName;//载入场景名
	public static bool isGame;//是否是游戏场景
	public static int LevelID;//关卡ID
	public static int Difficulty;//难度
	public static MODE GameMode;//模式
	public static int PistolID,SMGID,SnipeID;//枪支ID
	public static string BrPanelName;//记录打开panel名称
	public static int StarLevel;//关卡评星
	public static bool isBilling=true;//判断当前游戏是否可能打开支付
	public static bool isFirstBrGame=true;//是否使用支付
	public static bool isLifeWin;
	public static bool isGameExit;//判断游戏是否退出
	public static bool isCurrentBilling;//判断当前计费中
	public static void LoadToMenu(){
		EntityManager.Instance ().RmoveAllEntity ();
		Player.GetPlayer ().SetGunBullet ();
		Player.GetPlayer ().SetDrugNum (Role.GetRole ().Drug);
		for (int i = 0; i < Role.role.Grenade.Length; i++) {
			// Only grenade types marked 1 in SelectedGrenadeID are written back; the others are
			// skipped.
			if (Player.GetPlayer ().SelectedGrenadeID [i] == 1) {
				Player.GetPlayer ().SetGrenadeNum (i, Role.role.Grenade [i]);
			}
		}
		// Armor0 to Armor4 map to indices 0 to 4; any other ID writes no armor value.
		switch (Player.GetPlayer ().SelectedArmorID) {
		case "Armor0":
			Player.GetPlayer ().SetArmorCurV (0, Role.role.RoleArmor);
			break;
		case "Armor1":
			Player.GetPlayer ().SetArmorCurV (1, Role.role.RoleArmor);
			break;
		case "Armor2":
			Player.GetPlayer ().SetArmorCurV (2, Role.role.RoleArmor);
			break;
		case "Armor3":
			Player.GetPlayer ().SetArmorCurV (3, Role.role.RoleArmor);
			break;
		case "Armor4":
			Player.GetPlayer ().SetArmorCurV (4, Role.role.RoleArmor);
			break;
		}
		isGame=false;
		LoadName="Menu";
		// Goes through the Loading scene, which reads LoadName and so loads Menu.
		Application.LoadLevel("Loading");//加载主菜单
	}
}
