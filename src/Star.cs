/*
 * Animates one level button's star rating and its unlock effect. PlayStarSpecial and JustPlayStar
 * make the stars transparent and enlarged, and Update then reveals them one at a time: alpha rises
 * past 0.95, scale eases back to 1, then the next star starts. When the last star of the newest
 * cleared level finishes, Player's MaxLevelID advances. The next button in SetionSelect then plays
 * PlayFlagSpecial, fading in as it drops from 35 units above, and SetFlag refreshes the map.
 */
using UnityEngine;

public class Star : MonoBehaviour {
	public GameObject[] star;
	public int StarNum = 0;//生成几个星星

    /// <summary>
    /// Index of the star being revealed; reset to 0 once all StarNum stars are done.
    /// </summary>
    public int CurrentPlayNum = 0;//当前播放停留到哪个星星
    /// <summary>
    /// True while the current star fades in, false while it shrinks back.
    /// </summary>
    bool isStarSpeIndex = true;
    public bool isPlayStarSpe = false;

    bool isFlagSpeIndex = true;
    public bool isPlayFlagSpe = false;

    public Vector3 OrV3; //开始按钮的位置
    public Vector3 airV3;

    bool IsNextFlag = false; //判断是否需要启动下一个关卡
	// Use this for initialization
	void Start () {
        airV3 = new Vector3();
	}
	
	// Update is called once per frame
	void Update () {
        if (isPlayStarSpe)
        {
            //先透明度逐渐变大直到完全可见
            if (isStarSpeIndex)
            {
                // Starting from alpha 0 and adding 0.05 per frame, it takes about 20 frames to
                // pass 0.95.
                Color tempC = star[CurrentPlayNum].transform.renderer.material.color;
                star[CurrentPlayNum].transform.renderer.material.color = new Color(tempC.r, tempC.g, tempC.b, tempC.a + 0.05f);
                if (star[CurrentPlayNum].transform.renderer.material.color.a > 0.95f)
                {
                    isStarSpeIndex = false;
                }
            }
            else
            {
                //全部可见后再将其大小还原
                airV3.Set(1, 1, 1);
                star[CurrentPlayNum].transform.localScale = Vector3.Lerp(star[CurrentPlayNum].transform.localScale, airV3, 0.1f);
                // Lerping 10% of the way per frame takes the excess scale of 0.2 (from 1.2) below
                // 0.1 in 7 frames; from 1.3 it takes 11 frames.
                if (star[CurrentPlayNum].transform.localScale.x - 1 <= 0.1f)
                {
                    CurrentPlayNum++;
                    isStarSpeIndex = true;
                    if (CurrentPlayNum == StarNum)
                    {
                        isPlayStarSpe = false;
                        CurrentPlayNum = 0;

                        // The next level unlocks only after the full reveal. The check against
                        // ButSpe.Length keeps the last level from indexing past the buttons.
                        if (IsNextFlag)
                        {
                            IsNextFlag = false;
                            Player.GetPlayer().SetMaxLevelID(Player.GetPlayer().MaxLevelID + 1);
                            if (Player.GetPlayer().MaxLevelID < SetionSelect.GetSetion().ButSpe.Length)
                            {
                                SetionSelect.GetSetion().ButSpe[Player.GetPlayer().MaxLevelID].PlayFlagSpecial();
                                SetionSelect.GetSetion().SetFlag();
                            }
                        }
                    }
                    else
                    {
                        // The pop sound plays for each following star; only JustPlayStar plays one
                        // for the first star.
                        MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("星星_弹出声效");
                    }
                }
            }
        }

        //按钮生成动画.
        if (isPlayFlagSpe)
        {
            //先透明度逐渐变大直到完全可见
            if (isFlagSpeIndex)
            {
                Color tempC = transform.renderer.material.color;
                transform.renderer.material.color = new Color(tempC.r, tempC.g, tempC.b, tempC.a + 0.05f);
                if (transform.renderer.material.color.a > 0.95f)
                {
                    isFlagSpeIndex = false;
                }
            }
            else
            {
                // The button moves 90% of the remaining distance each frame, so a 35-unit drop is
                // within 1 unit after two frames (35 to 3.5 to 0.35).
                transform.localPosition = Vector3.Lerp(transform.localPosition, OrV3, 0.9f);
                if (transform.localPosition.y - OrV3.y < 1)
                {
                    MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("地图");
                    isPlayFlagSpe = false;
                    isFlagSpeIndex = true;
                }
            }
        }
    }

    //声明一个, 设置关卡的星级的方法.
    public void SetStarNum(int Num)
    {
		StarNum = Num;
        for (int i = 0; i < star.Length; i++)
        {
            // Stars past Num are deactivated; a Num larger than the array shows them all.
            if (i < Num)
            {
                star[i].active = true;
            }
            else
            {
                star[i].active = false;
            }
        }
    }

    //执行一个,设置关卡的星级的方法但带有延迟的.
    public void PlayStarSpecial(int Num, int LevelID)
    {
        SetStarNum(Num);

        //先设置为透明
        for (int i = 0; i < star.Length; i++)
        {
            Color tempC = star[i].transform.renderer.material.color;
            star[i].transform.renderer.material.color = new Color(tempC.r, tempC.g, tempC.b, 0);
            airV3.Set(1.2f, 1.2f, 1.2f);
            star[i].transform.localScale = airV3;
        }
        isPlayStarSpe = true;

        //当刚刚通关时
        //执行一个具有反馈动作的页面
        if ((LevelID == Player.GetPlayer().MaxLevelID) && (LevelID != Player.GetPlayer().LevelDif.Length))
        {
            IsNextFlag = true;
        }
    }

    //方法，仅将星级渲染出来
    public void JustPlayStar(int Num)
    {
        MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("星星_弹出声效");
        SetStarNum(Num);

        //设置为透明
        for (int i = 0; i < star.Length; i++)
        {
            Color tempC = star[i].transform.renderer.material.color;
            star[i].transform.renderer.material.color = new Color(tempC.r, tempC.g, tempC.b, 0);
            airV3.Set(1.3f, 1.3f, 1.3f);
            star[i].transform.localScale = airV3;
        }
        isPlayStarSpe = true;
    }

    //方法，播放关卡按钮的特效
    public void PlayFlagSpecial()
    {
        gameObject.active = true;
        // Sets the newly reached level's difficulty to 0 and shows that state on the toggle.
        Player.GetPlayer().SetLevelDif(Player.GetPlayer().MaxLevelID, 0);
        GetComponent<UIStateToggleBtn>().SetState(Player.GetPlayer().LevelDif[Player.GetPlayer().MaxLevelID]);

        Color tempC = transform.renderer.material.color;
        transform.renderer.material.color = new Color(tempC.r, tempC.g, tempC.b, 0);
        // The current position is the resting spot; the button starts 35 units higher and drops
        // back to it.
        OrV3 = transform.localPosition;
        airV3.Set(OrV3.x, OrV3.y + 35, OrV3.z);
        transform.localPosition = airV3;
        isPlayFlagSpe = true;
    }

    //方法，用于使星星的大小恢复原样.
    public void Restore()
    {
        // Invoked 0.2 seconds after a click by SetionSelect.Listener. It resets the scale, reads
        // the single character at index 11 of the name ("SectionBut_02" gives 0) and passes it to
        // SectiongButSpe, which opens the SetionGun panel.
        airV3.Set(1, 1, 1);
        transform.localScale = airV3;
        //【重要】位置传递 ==> 参数的主要作用 ==> 根据ID直接赋值一个关卡场景名字.
        SetionSelect.GetSetion().SectiongButSpe(int.Parse(name.Substring(11, 1)));
    }
}
