/*
 * A guide arrow. Star places it at a point, sets a diagonal direction from ARROW_DIR and shows it.
 * Each frame Update then offsets it along that direction, either bobbing out and back or, for a
 * slide arrow, moving out and jumping back. End hides it, either on request or once MaxNum bounces
 * have passed.
 */
using UnityEngine;

///新手指引箭头: 在指定位置朝指定方向来回跳动
public class Arrow : MonoBehaviour
{
	public int MaxNum = -1;//跳动次数, -1为一直跳动
	public bool isStar;//是否在显示
	public float Amplitude = 10;//跳动幅度
	public float Speed = 2;//每秒跳动次数

	Vector3 StarV3;
	Vector3 DirV3;
	bool isSlide;
	float StarTime;

	public void Star(Vector3 pos, bool slide, ARROW_DIR dir)
	{
		StarV3 = pos;
		isSlide = slide;
		switch (dir)
		{
		case ARROW_DIR.LEFT_UP:
			DirV3 = new Vector3(-1, 1, 0);
			break;
		case ARROW_DIR.RIGHT_UP:
			DirV3 = new Vector3(1, 1, 0);
			break;
		case ARROW_DIR.LEFT_DWON:
			DirV3 = new Vector3(-1, -1, 0);
			break;
		case ARROW_DIR.RIGHT_DWON:
			DirV3 = new Vector3(1, -1, 0);
			break;
		}
		transform.position = pos;
		StarTime = Time.time;
		gameObject.active = true;
		isStar = true;
	}

	void Update()
	{
		if (!isStar)
			return;
		// t counts bounces. With Speed 2, one second after Star gives t = 2.
		float t = (Time.time - StarTime) * Speed;
		if (MaxNum != -1 && t >= MaxNum)
		{
			End();
			return;
		}
		//箭头指向目标, 沿方向来回跳动; 滑动箭头则沿方向一直移动
		float k = isSlide ? (t % 1) * 3 : (float)System.Math.Abs(System.Math.Sin(t * System.Math.PI));
		transform.position = StarV3 + DirV3 * (Amplitude * k);
	}

	public void End()
	{
		isStar = false;
		gameObject.active = false;
	}
}
