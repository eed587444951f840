/*
 * Reads the weapon table from the GunInfor JSON text asset in Resources into a static list of
 * GunInfor that is shared by all instances. The list is loaded lazily: the constructor, GetAllGun
 * and GetSelectGunListID each load it when it is empty. Loading also sorts guns into four
 * drop-level lists and reads each gun's owned flag from PlayerPrefs. Callers then fetch one gun by
 * list position, the whole list, or a filtered list in which -1 ignores a criterion.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class LoadGunInfor
{

    /// <summary>
    /// 初始化GunInfo的信息。在游戏一开始启动加载一次。
    /// </summary>
    public GunInfor guninfor;
    /// <summary>
    /// Filled once and kept for the process lifetime. If the asset yields no objects it stays
    /// empty, and the next entry point loads it again.
    /// </summary>
    public static ArrayList listArrays = new ArrayList();//存储从预设表里读出来的信息的容器
    public static ArrayList DropLV_one;
    public static ArrayList DropLV_two;
    public static ArrayList DropLV_three;
    public static ArrayList DropLV_four;
    public LoadGunInfor()
    {
        guninfor = default(GunInfor);
		// The drop lists are recreated just before each load, so they hold only the guns from that
		// one load.
		if (listArrays.Count == 0 )
		{
            DropLV_one = new ArrayList();
            DropLV_two = new ArrayList();
            DropLV_three = new ArrayList();
            DropLV_four = new ArrayList();
            loadAllResources("GunInfor", listArrays);
		}
    }
    /// <summary>
    /// 通过Type值获取武器。非静态
    /// </summary>
    /// <param name="type">Type.</param>
    public GunInfor GetGunInfor(int type)
    {
        // type is used as a list position, not compared with GunInfor.ID. An out-of-range value
        // throws ArgumentOutOfRangeException from the ArrayList indexer.
        guninfor = (GunInfor)listArrays[type];
        return guninfor;
    }
    /// <summary>
    /// 获取枪的数据集合
    /// </summary>
    public static ArrayList GetAllGun()
    {
		if (listArrays.Count == 0 )
		{
            DropLV_one = new ArrayList();
            DropLV_two = new ArrayList();
            DropLV_three = new ArrayList();
            DropLV_four = new ArrayList();
            loadAllResources("GunInfor", listArrays);
		}
        return listArrays;
    }
    //(-1 不作为查询条件)
    public static ArrayList GetSelectGunListID(int GunType, int isHave, int GetType)
    {
		if (listArrays.Count == 0 )
		{
            DropLV_one = new ArrayList();
            DropLV_two = new ArrayList();
            DropLV_three = new ArrayList();
            DropLV_four = new ArrayList();
            loadAllResources("GunInfor", listArrays);
		}
        //筛选结果的链表
        ArrayList tempListArrays = new ArrayList();
        for (int i = 0; i < listArrays.Count; i++)
        {
            GunInfor temp = (GunInfor)listArrays[i];
            //通过枪的类型筛选
            if (GunType != -1)
            {
                if (temp.Type != GunType)
                {
                    continue;
                }
            }
            //通过是否拥有筛选
            if (isHave != -1)
            {
                if (temp.isHave != isHave)
                {
                    continue;
                }
            }
            // Money 0 counts as the "not dropped" kind (0). Every other price, including -1,
            // counts as 1.
            int getType = temp.Money == 0 ? 0 : 1;
            //通过怪物获得方式    0怪物不掉   1怪物掉落
            if (GetType != -1)
            {
                if (getType != GetType)
                {
                    continue;
                }
            }
            tempListArrays.Add(temp);
        }
        // For gun type 1 an empty result is replaced by the table's first gun, so callers asking
        // for that type get at least one entry whenever the table has any.
        if (GunType == 1)
        {
            if (tempListArrays.Count == 0)
            {
                tempListArrays.Add(listArrays[0]);
            }
        }
        return tempListArrays;
    }

    /// <summary>
    /// 将表的信息写入存储容器中。只在一开始启动加载一次。
    /// </summary>
    /// <param name="filename">Resources下要读取的文件名(不需要后缀名)</param>
    /// <param name="listArrays">存储所有值的容器</param>
	public static void loadAllResources(string filename, ArrayList listArrays)
	{
        ArrayList list = new ArrayList();

        //获取表的数据
		TextAsset Gungo = Resources.Load(filename) as TextAsset;

        // If the asset is missing, Resources.Load returns null and reading .text throws.
        JsonReader reader = new JsonReader(Gungo.text);//自带去除头尾的[]
        list.Clear();
        bool isArrays = false;
        while (reader.Read())
        {

            // Each object is flattened into list in token order. Property names are dropped and
            // scalar values are kept. Array elements are inlined, because ArrayStart turns on
            // isArrays only after its own check and ArrayEnd turns it off before its check, so
            // neither bracket token is added.
            if (reader.Token != JsonToken.ObjectStart && reader.Token != JsonToken.ObjectEnd)
            {
                if (reader.Token == JsonToken.ArrayEnd)
                {
                    isArrays = false;
                }

                if (isArrays)
                {
                    list.Add(reader.Value);
                }
                else if (reader.Token != JsonToken.PropertyName && reader.Token != JsonToken.ArrayEnd && reader.Token != JsonToken.ArrayStart)
                {
                    list.Add(reader.Value);

                }

                if (reader.Token == JsonToken.ArrayStart)
                {
                    isArrays = true;
                }
            }
            if (reader.Token == JsonToken.ObjectEnd)
            {
                
                GunInfor p = new GunInfor();

                //获取该类型对应值
                p.ID = int.Parse(list[0].ToString());
                p.Type = int.Parse(list[1].ToString());
                p.Name = list[2].ToString();
                p.MC_up = int.Parse(list[3].ToString());
                p.MC_spare = int.Parse(list[4].ToString());
                p.MC_spare_up = int.Parse(list[5].ToString());
                p.ReplaceSpeed = float.Parse(list[6].ToString());
                p.Recoil = int.Parse(list[7].ToString());
                p.RateOfFire = float.Parse(list[8].ToString());
                p.Damage = int.Parse(list[9].ToString());
                p.SightType = int.Parse(list[10].ToString());
                p.MoveSpeed = float.Parse(list[11].ToString());
                p.FireRange = float.Parse(list[12].ToString());
                p.ImgWidth = int.Parse(list[13].ToString());
                p.ImgHeight = int.Parse(list[14].ToString());
                p.SightY = float.Parse(list[15].ToString());
                p.Level = int.Parse(list[16].ToString());
                p.Money = int.Parse(list[17].ToString());
                p.DropLv = int.Parse(list[18].ToString());
                p.PassDamage = float.Parse(list[19].ToString());
                p.MusicName = list[20].ToString();

                // The PlayerPrefs key is "GunIsHave" plus the ID (for example "GunIsHave3"). Guns
                // priced -1 default to owned and all others default to not owned, until a stored
                // value overrides the default.
                if (p.Money == -1)
                {//默认拥有
                    //GunIsHavePassword  游戏里还没获得但是已经解锁的枪   PP4的ID=0
                    p.isHave = PlayerPrefs.GetInt("GunIsHave" + p.ID, 1);
                }
                else
                {//默认没拥有    获取是否已经解锁，Password 初始化为0
                    p.isHave = PlayerPrefs.GetInt("GunIsHave" + p.ID, 0);
                }
                //追加进表 唯一持久性变量
                switch (p.DropLv)
                {
                    case -1:
                        break;
                    case 1:
                        DropLV_one.Add(p);
                        break;
                    case 2:
                        DropLV_two.Add(p);
                        break;
                    case 3:
                        DropLV_three.Add(p);
                        break;
                    case 4:
                        DropLV_four.Add(p);
                        break;
                }

                listArrays.Add(p);
                // Clearing here makes the next object's values start again at index 0.
                list.Clear();//必须清空
            }
        }
        reader.Close();
	}
	
    #region  忽略
    /// <summary>字符串转bool
    /// 
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public bool GetBool(string s)
    {
        // Returns true only for the number 1. Non-numeric input throws FormatException.
        if (int.Parse(s) == 1)
        {
            return true;
        }
        else
            return false;
    }

    #endregion
}
