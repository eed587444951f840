/*
 * Wraps a gun's GunInfor, looked up by ID, and keeps the three carried guns in a static array that
 * NewGun fills from the player's selections. Role.NewRole reads that array, so NewGun must run
 * first.
 */
using UnityEngine;

///当前携带的三把枪: 0手枪 1冲锋枪/步枪 2狙击枪
public class Gun
{
	public static Gun[] gunInstance = new Gun[3];
	public GunInfor gunInfor;

	public Gun(int id)
	{
		gunInfor = (GunInfor)LoadGunInfor.GetAllGun()[id];
	}

	//按玩家选择的枪初始化
	public static void NewGun()
	{
		gunInstance[0] = new Gun(Player.GetPlayer().SelectedPistolID);
		gunInstance[1] = new Gun(Player.GetPlayer().SelectedSMGID);
		gunInstance[2] = new Gun(Player.GetPlayer().SelectedSnipeID);
	}

	public int GetGunID()
	{
		return gunInfor.ID;
	}

	//弹夹容量
	public int GetGunMC()
	{
		return gunInfor.MC_up;
	}

	//备弹上限
	public int GetGunMC_spare_up()
	{
		return gunInfor.MC_spare_up;
	}
}
