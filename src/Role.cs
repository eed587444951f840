/*
 * Holds the main character's battle state as one static instance. GetRole builds it on first use,
 * or NewRole rebuilds it; either way it copies ammo, medkits, grenades and armor from Player and
 * the backup-ammo caps from gun slots 1 and 2. Gun.NewGun must have run before, or reading those
 * null slots throws.
 */
using UnityEngine;

///战斗中的主角数据: 由Player和Gun初始化
public class Role
{
	public static Role role;

	public int PistolCurrentBullet;//弹夹中的子弹
	public int RifleCurrentBullet;
	public int SnipeCurrentBullet;
	public int PistolBullet;//备用子弹
	public int RifleBullet;
	public int SnipeBullet;
	public int RifleBullet_up;//备用子弹上限
	public int SnipeBullet_up;
	public int Drug;//医疗包
	public int[] Grenade = new int[3];//携带的各类手雷
	public int RoleArmor;//护甲
	public int RoleHP = 100;
	public int Integral;//积分

	public static Role GetRole()
	{
		if (role == null)
		{
			NewRole();
		}
		return role;
	}

	public static void NewRole()
	{
		Player p = Player.GetPlayer();
		role = new Role();
		role.PistolCurrentBullet = p.CurBullet[0];
		role.RifleCurrentBullet = p.CurBullet[1];
		role.SnipeCurrentBullet = p.CurBullet[2];
		role.PistolBullet = p.BackUpBullet[0];
		role.RifleBullet = p.BackUpBullet[1];
		role.SnipeBullet = p.BackUpBullet[2];
		role.RifleBullet_up = Gun.gunInstance[1].GetGunMC_spare_up();
		role.SnipeBullet_up = Gun.gunInstance[2].GetGunMC_spare_up();
		role.Drug = p.DrugNum;
		for (int i = 0; i < role.Grenade.Length; i++)
		{
			// A grenade slot is stocked only when its selection flag is 1; e.g. flags {1,0,1} with
			// counts {3,5,2} give {3,0,2}.
			role.Grenade[i] = p.SelectedGrenadeID[i] == 1 ? p.GrenadeNum[i] : 0;
		}
		//选择的护甲 "ArmorN"
		if (p.SelectedArmorID.StartsWith("Armor"))
		{
			role.RoleArmor = p.ArmorCurV[int.Parse(p.SelectedArmorID.Substring(5))];
		}
	}
}
