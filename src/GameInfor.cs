/*
 * Holds the battle setup for one level and the static tutorial tables, and is built through
 * GetGameInfor. The constructor copies the level and difficulty from GlobeLoadData and starts the
 * battle music. It then instantiates the scene, birth point and firing point prefabs, chosen by
 * level band, under their parent objects. Last, it totals the monster count and the wave count
 * from Game_Monster. SetNull drops the instance, so the next GetGameInfor call rebuilds everything
 * from the current GlobeLoadData values. GetNotRepeatedInt is a standalone helper that draws
 * distinct random indices.
 */
using UnityEngine;
using System.Collections;

public class GameInfor {
	
	public static GameInfor gameInfor;
	/// <summary>
	/// Set only in MODE_BEING, to LevelID+4, which is the last Game_Monster row added into the
	/// totals.
	/// </summary>
	public int ModeUp;
	public int Game_LevelID;//当前关卡ID
	public bool Game_isBoss;//是否是Boss关
	public int[] GunIDIndex;//当前关可使用的枪支枪
	public int Game_BossMon;//Boss怪物ID
	public int Game_MonsterNum;//怪物个数
	public int Game_AllMonster;
	public int Game_CurrentBatchNum;//当前波数
	public int Game_BatchNum;
	public int Game_Difficulty;//记录上次选择难度
	public int TeachingHitNum;
	public MODE GameMode;//模式
	public int Game_CurrentMonsterNum=1;//当前是第几个怪物
	/// <summary>
	/// There is one row per level ID. The constructor adds up a row for the monster total and
	/// counts its nonzero entries as waves: level 2's row {1,2,1,4} gives 8 monsters in 4 waves.
	/// </summary>
	public int[][] Game_Monster={
		new int[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
			new int[]{3,1,1,1,1,1,2,3,1,1,1,2,3,1,1,2,3,2,1,2},
			new int[]{1,2,1,4},
			new int[]{2,3,2,1,2,5},
			new int[]{3,2,1,3,2,2,3,2,1,2,2,2,6},
			new int[]{2,3,4,2,5,2,1,2,3,5,1,3,2,7},
			new int[]{4,2,3,5,1,2,3,4,2,2,1,4,2,2,6},
			new int[]{2,3,4,2,2,3,5,4,2,2,3,3,4,2,6},
			new int[]{2,3,4,2,5,2,1,2,3,5,2,4,2,3,1,7},
			new int[]{2,3,4,2,5,2,1,2,3,5,2,4,3,2,1,1,7},
			new int[]{1,2,4,2,1,2,1,3,5,2,1,2,3,2,2,1,3,6},
			new int[]{3,2,1,3,3,4,5,2,2,4,3,3,2,3,4,1,2,2,6},
			new int[]{2,3,4,2,5,2,1,2,3,5,2,4,1,2,3,3,2,1,2,7},
			new int[]{2,3,2,4,2,5,2,1,2,3,2,3,2,3,2,2,3,3,2,5},
			new int[]{3,2,1,3,3,4,5,2,2,4,3,3,2,3,4,1,2,2,2,6},
			new int[]{3,2,2,3,3,4,5,3,2,4,3,3,2,3,4,1,2,2,2,6},
			new int[]{3,3,1,3,3,4,5,2,2,4,3,3,2,3,4,1,2,3,2,6},
			new int[]{1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,2,1,3,6},
			new int[]{2,3,4,2,2,3,5,4,2,2,3,3,1,2,3,2,3,4,2,6},
			new int[]{1,1,2,1,2,2,1,1,3,2,1,1,3,1,2,3,1,3,1,5},
			new int[]{1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,2,1,3,6},
			new int[]{2,3,4,2,2,3,5,4,2,2,3,3,1,2,3,2,3,4,2,6},
			new int[]{1,1,2,1,2,2,1,1,3,2,1,1,3,1,2,3,1,3,1,5},
			new int[]{1,2,1,2,2,1,2,2,1,2,2,2,3,2,2,3,2,2,3,2},
			new int[]{2,3,4,2,2,3,5,4,2,2,3,3,1,2,3,2,3,4,2,6},
			new int[]{4,2,3,5,1,2,3,4,2,2,1,4,3,2,3,2,4,2,2,6},
			new int[]{4,3,3,5,2,2,3,4,2,5,3,4,3,2,3,2,5,2,3,6}
	};
	/// <summary>
	/// Holds one row of monster names per level, 27 rows, the same count as Game_Monster.
	/// </summary>
	public string[][] Game_MonsterName=new string[][]{
		new string[]{"TeachingNPC_0","TeachingNPC_1"},
		new string[]{"Npc19"},
		new string[]{"New_Npc01","New_Npc02","New_Npc03"},
		new string[]{"New_Npc01","New_Npc02","New_Npc03"},
		new string[]{"New_Npc01","New_Npc02","New_Npc03"},
		new string[]{"New_Npc02","New_Npc03","New_Npc04"},
		new string[]{"New_Npc02","New_Npc03","New_Npc04"},
		new string[]{"New_Npc02","New_Npc03","New_Npc04"},
		new string[]{"New_Npc02","New_Npc03","New_Npc04"},
		new string[]{"New_Npc03","New_Npc04","New_Npc05"},
		new string[]{"New_Npc03","New_Npc04","New_Npc05"},
		new string[]{"New_Npc03","New_Npc04","New_Npc05","New_Npc01"},
		new string[]{"New_Npc03","New_Npc04","New_Npc05","New_Npc02"},		
		new string[]{"New_Npc03","New_Npc04","New_Npc05","New_Npc06"},
		new string[]{"New_Npc04","New_Npc05","New_Npc06","New_Npc07"},
		new string[]{"New_Npc04","New_Npc05","New_Npc06","New_Npc07"},
		new string[]{"New_Npc04","New_Npc05","New_Npc06","New_Npc03"},
		new string[]{"New_Npc04","New_Npc05","New_Npc06","New_Npc02"},
		new string[]{"New_Npc04","New_Npc05","New_Npc06","New_Npc01"},
		new string[]{"New_Npc04","New_Npc05","New_Npc06","New_Npc02"},
		new string[]{"New_Npc05","New_Npc06","New_Npc07","New_Npc03"},
		new string[]{"New_Npc05","New_Npc06","New_Npc07","New_Npc04"},
		new string[]{"New_Npc05","New_Npc06","New_Npc07","New_Npc01"},
		new string[]{"New_Npc05","New_Npc06","New_Npc07","New_Npc02"},
		new string[]{"New_Npc05","New_Npc06","New_Npc07","New_Npc03"},
		new string[]{"New_Npc05","New_Npc06","New_Npc07","New_Npc04"},
		new string[]{"New_Npc05","New_Npc06","New_Npc07","New_Npc03"}
		};
	public string[]DropString=new string[]{"护甲包","弹夹","急救包","手雷"};//掉落物名称

	/// <summary>
	/// Holds two rows of codes from 0 to 2; row 0 has 35 entries and row 1 has 9.
	/// </summary>
	public int[][] TeachingIndex=new int[][]{
		new int[]{0,1,0,1,0,1,1,0,1,1,1,0,1,0,1,1,0,1,0,0,1,0,1,0,1,0,0,2,0,1,2,0,2,0,0},
		new int[]{0,0,2,1,1,1,0,2,0}
	};
	/// <summary>
	/// Holds the tutorial dialogue, one row per tutorial: 17 lines in row 0 and 4 in row 1.
	/// </summary>
	public string[][] TeachingText=new string[][]{
		new string[]{
			"\u0008\u0008在执行任务前,先让我们做个简单的训练.首先,先了解一下界面操作.",
			"\u0008\u0008针头图标对应的红色剂量条显示当前生命值.当血线降低为0时,即判定死亡,任务执行失败;游戏中可通过使用购买或击杀怪物时所掉落的急救箱进行恢复.",
			"\u0008\u0008绿叶图标对应的剂量条为主角的护甲值.根据当前所装备的防弹衣属性提升护甲;游戏中每1点护甲值可抵消1点受到的伤害.",
			"\u0008\u0008徽章图标和骷髅图标对应的底框显示当前剩余怪物数与战斗积分.",
			"\u0008\u0008红色/绿色/黄色手雷图标依次对应高爆手雷、烟雾弹、闪光弹,改面版显示当前各类手雷的剩余数量.",
			"\u0008\u0008点击方向箭头或在此区域按住向左/右单方向进行短距离拖动,即可切换当前使用的手雷.",
			"\u0008\u0008该面版统计子弹与急救箱的剩余数量.当子弹剩余数为0时,即再无法进行射击;当急救箱剩余数为0时,即再无法进行恢复.",
			"\u0008\u0008点击方向箭头或在此区域按住向左/右单方向进行短距离拖动,即可切换当前使用的枪支.",
			"\u0008\u0008悟性不错嘛!下面让我们来进行一次简单的实战模拟演练.在战斗开始前,先让我带你了解一下战斗所涉及到的一些操作按键.",
			"\u0008\u0008弹夹图标按键为装弹键,按下该键即可重新填充弹夹.",
			"\u0008\u0008手雷图标按键为投掷键,按下该键即可对准星点投掷手雷.",
			"\u0008\u0008靶星图标按键为射击键,按住该键即可进行连续射击.考虑到不同的枪支拥有不同的后坐力属性,所以还是要根据实际情况,不要一味的按住不动哦!",
			"\u0008\u0008好了!下面战斗开始!!",
			"\u0008\u0008敌人已经出现!在他进行攻击前,通过对界面左下方空白区域点击移动,来迅速调整准星位置瞄准敌人.",
			"\u0008\u0008现在准星已对准敌人的头部,快按下射击键将其击杀.",
			"\u0008\u0008漂亮的爆头!!在游戏中,除了枪支拥有不同强度的杀伤力之外.针对敌人身体不同位置射击,所造成的伤害也会不同.其中命中头部的伤害最为可观.",
			"\u0008\u0008现在给你一项简单的战斗任务.在接下来出现的30个人型靶中,命中其中20个即可完成任务.那么,准备开始战斗吧!!"
			},
		new string[]{
			"\u0008\u0008你已熟练的掌握了定位靶的射击要领.但在实际的战斗中,敌人数量会倍增许多,并且其不可能停留在一处被动挨打,那么你就要迅速的调整准镜在其移动的过程中将其击杀.",
			"\u0008\u0008接下来的训练项目即是移动靶的射击.",
			"\u0008\u0008注意传送带上出现的木桶,观察其出现顺序及移动速度,依次进行瞄准射击.",
			"\u0008\u0008不错!现在继续做一个简单的战斗任务.在接下来出现的30个木桶中,达到60%以上的命中率即算任务完成.那么,准备开始战斗吧!!"
		}
	};

	/// <summary>
	/// Row 0 has 15 points and row 1 has 3. ArrowSlide has the same row lengths, so both arrays can
	/// be read with one index.
	/// </summary>
	public Vector3[][] ArrowV3=new Vector3[][]{
		new Vector3[]{new Vector3(-185,210,-64),new Vector3(-190,170,-64),new Vector3(-235,-200,-64),new Vector3(-70,-200,-64),
					  new Vector3(-87,220,-64),new Vector3(-11,220,-64),new Vector3(70,220,-64),new Vector3(10,180,-64),
					  new Vector3(200,220,-64),new Vector3(345,220,-64),new Vector3(203,180,-64),new Vector3(390,-56,-64),new Vector3(390,-165,-64),new Vector3(270,-165,-64),new Vector3(140,-70,-64)},		
		new Vector3[]{new Vector3(-200,60,-64),new Vector3(220,105,-64),new Vector3(-85,150,-64)}
		};
	public bool[][] ArrowSlide=new bool[][]{
		new bool[]{false,false,false,true,false,true,true,false,false,true,false,false,false,false,false},
		new bool[]{false,true,true}
	};
	/// <summary>
	/// Everything is read from GlobeLoadData, so LevelID, Difficulty and GameMode have to be set
	/// before the first GetGameInfor call after SetNull.
	/// </summary>
	public GameInfor(){
		Game_LevelID=GlobeLoadData.LevelID;//赋值当前关卡ID
		Debug.Log("Game_LevelID"+Game_LevelID);
		Game_Difficulty=GlobeLoadData.Difficulty;
		MusicManager.Instance.PlayBG("战斗_背景音乐");
		// The prefab is built only when no child named Scenes exists. Renaming the clone to Scenes
		// makes later constructions find it and skip the load instead of stacking copies.
		if(GameMenu.GetGameMenu().GameUIManager.transform.Find("Scenes")==null){
			GameObject Scene;
			// Level bands: IDs 0 and 1 load their own prefab, 2–6 share Level1, 7–11 Level2, 12–16
			// Level3, 17–21 Level4 and 22 up Level5. For example, level 9 loads GameSence_Level2.
			if(Game_LevelID<2){
				Scene=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/GameScenes/GameScenes_"+Game_LevelID));
			}else if(Game_LevelID<7){
				Scene=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/GameScenes/GameSence_Level1"));
			}else if(Game_LevelID<12){
				Scene=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/GameScenes/GameSence_Level2"));
			}else if(Game_LevelID<17){
				Scene=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/GameScenes/GameSence_Level3"));
			}else if(Game_LevelID<22){
				Scene=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/GameScenes/GameSence_Level4"));
			}else{
				Scene=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/GameScenes/GameSence_Level5"));
			}
			Scene.transform.parent=GameMenu.GetGameMenu().GameUIManager.transform;
			Scene.transform.name="Scenes";
		}
		if(GameMenu.GetGameMenu().BirthPointF.transform.Find("BirthPoint")==null){
			GameObject BirthPoint;
			// Uses the same bands as the scene, but numbered one higher: IDs 2–6 take BirthPoint2,
			// up to BirthPoint6 for 22 and above. Level 9 takes BirthPoint3.
			if(Game_LevelID<2){
				BirthPoint=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/BirthPoint/BirthPoint"+Game_LevelID));
			}else if(Game_LevelID<7){
				BirthPoint=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/BirthPoint/BirthPoint2"));
			}else if(Game_LevelID<12){
				BirthPoint=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/BirthPoint/BirthPoint3"));
			}else if(Game_LevelID<17){
				BirthPoint=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/BirthPoint/BirthPoint4"));
			}else if(Game_LevelID<22){
				BirthPoint=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/BirthPoint/BirthPoint5"));
			}else{
				BirthPoint=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/BirthPoint/BirthPoint6"));
			}
			BirthPoint.transform.parent=GameMenu.GetGameMenu().BirthPointF.transform;
			BirthPoint.transform.name="BirthPoint";
		}
		// Uses the same guard-and-rename step and the same numbering as the birth points, under
		// FiringPointF.
		if(GameMenu.GetGameMenu().FiringPointF.transform.Find("FiringPoint")==null){
			GameObject FiringPoint;
			if(Game_LevelID<2){
				FiringPoint=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/FiringPoint/FiringPoint"+Game_LevelID));
			}else if(Game_LevelID<7){
				FiringPoint=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/FiringPoint/FiringPoint2"));
			}else if(Game_LevelID<12){
				FiringPoint=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/FiringPoint/FiringPoint3"));
			}else if(Game_LevelID<17){
				FiringPoint=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/FiringPoint/FiringPoint4"));
			}else if(Game_LevelID<22){
				FiringPoint=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/FiringPoint/FiringPoint5"));
			}else{
				FiringPoint=GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/FiringPoint/FiringPoint6"));
			}
			FiringPoint.transform.parent=GameMenu.GetGameMenu().FiringPointF.transform;
			FiringPoint.transform.name="FiringPoint";		
		}
		// MODE_BEING sums five rows in a row, LevelID through LevelID+4 inclusive, so that range
		// has to stay inside Game_Monster's 27 rows. LevelID 3 covers rows 3 to 7.
		if(GlobeLoadData.GameMode==MODE.MODE_BEING){
			ModeUp=GlobeLoadData.LevelID+4;
			for(int NumMode=GlobeLoadData.LevelID;NumMode<ModeUp+1;NumMode++){
				for(int i=0;i<Game_Monster[NumMode].Length;i++){
					Game_MonsterNum+=Game_Monster[NumMode][i];
					// Only nonzero entries count as waves, so a 0 adds neither monsters nor a
					// wave.
					if(Game_Monster[NumMode][i]!=0)
						Game_BatchNum++;
				}				
			}
			// Both counters start equal; Game_AllMonster keeps the level's full starting total.
			Game_AllMonster=Game_MonsterNum;
		}
		else{
		for(int i=0;i<Game_Monster[Game_LevelID].Length;i++){
			Game_MonsterNum+=Game_Monster[Game_LevelID][i];
			if(Game_Monster[Game_LevelID][i]!=0)
				Game_BatchNum++;
		}
		Game_AllMonster=Game_MonsterNum;
		}
	}
	/// <summary>
	/// This is a lazy singleton: the first call after SetNull runs the constructor, with all its
	/// prefab loading and the music start.
	/// </summary>
	public static GameInfor GetGameInfor(){
		if(gameInfor==null){
			gameInfor=new GameInfor();
		}
		return gameInfor;
	}
	public static void SetNull(){
		gameInfor=null;
	}
	/// <summary>
	/// Returns Num distinct ints from 0 to Max-1 in random order. It fills a list with 0..Max-1 and
	/// removes each value once drawn. Num 3 with Max 5 might give {4,0,2}, and Num equal to Max
	/// gives a shuffle of all of them.
	/// </summary>
	public static int[] GetNotRepeatedInt(int Num,int Max){
		if(Num>Max){
			Debug.LogError("获取个数不能大于最大个数。。");
		}
		int[]OorderNum=new int[Num];
		ArrayList array=new ArrayList();
		for(int i=0;i<Max;i++){
			array.Add(i);
		}
		for(int i=0;i<OorderNum.Length;i++){
			int index=Random.Range(0,array.Count);
			// The ArrayList stores boxed ints; ToString and Parse turn each one back into an int.
			OorderNum[i]=int.Parse(array[index].ToString());
			array.RemoveAt(index);
		}
		return OorderNum;
	}

}
