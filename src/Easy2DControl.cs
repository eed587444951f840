/*
 * Spawns monsters. It reads birth and firing points from the children of two layout objects held
 * by the game menu. InstantiateNpc0 then loads a random monster prefab listed for the current
 * level and parents it under MonsterFather. Finally it starts that monster walking from the given
 * birth point to its firing point.
 */
using UnityEngine;

///怪物生成: 关卡的出生点和射击点, 按ID在出生点生成怪物
public class Easy2DControl : MonoBehaviour
{
	public Transform[] BirthPoint = new Transform[0];
	public Transform[] FiringPoint = new Transform[0];
	public GameObject MonsterFather;

	void Start()
	{
		LoadPoint();
	}

	//从GameInfor生成的出生点/射击点布局中取出各点
	public void LoadPoint()
	{
		GameInfor.GetGameInfor();
		BirthPoint = Points(GameMenu.GetGameMenu().BirthPointF.transform.Find("BirthPoint"));
		FiringPoint = Points(GameMenu.GetGameMenu().FiringPointF.transform.Find("FiringPoint"));
	}

	static Transform[] Points(Transform layout)
	{
		Transform[] p = new Transform[layout.childCount];
		for (int i = 0; i < p.Length; i++)
			p[i] = layout.GetChild(i);
		return p;
	}

	//生成一个本关的怪物: id为实体ID, point为出生点序号(也是它的射击点)
	public void InstantiateNpc0(int id, int point, int difficulty)
	{
		// Points are loaded on demand when a spawn comes before Start has run.
		if (BirthPoint.Length == 0)
			LoadPoint();
		GameInfor gi = GameInfor.GetGameInfor();
		string[] names = gi.Game_MonsterName[gi.Game_LevelID];
		GameObject mon = (GameObject)Instantiate(Resources.Load("Prefab/Monster/" + names[Random.Range(0, names.Length)]));
		mon.transform.parent = MonsterFather.transform;
		// The firing index wraps with modulo, so with 6 birth points and 4 firing points, point 5
		// fires from firing point 1.
		mon.GetComponent<ActorMonsters>().Init(id, BirthPoint[point].position, FiringPoint[point % FiringPoint.Length].position, difficulty);
	}
}
