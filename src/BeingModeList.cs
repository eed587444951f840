/*
 * Lays out child objects as a carousel around a selected index and steps that index on mouse
 * drags. Start places every item at once: the current one at the origin at full size, up to MaxNum
 * - 1 neighbours fanned on both sides with wrap-around, and the rest parked out of the way. Update
 * arms a drag only when the press hits a child of this component, then compares the press and
 * release positions on release and moves CurrentIndex by one, wrapping at both ends. While isReach
 * is false, NextUp re-targets every item each frame. UpInItem and DownInItem pick an item's side,
 * and UpNum and DownNum give its step distance; the layout code calls a Num method only after the
 * matching InItem test passes.
 */
using UnityEngine;

//---------------------------------------------------------
//		                   功能：武器列表脚本
//---------------------------------------------------------    
public class BeingModeList : MonoBehaviour
{
    /// <summary>
    /// Scratch vector overwritten before each use in Start and NextUp; its value means nothing
    /// between calls.
    /// </summary>
    private Vector3 airV3;

    private Ray rayMainCamear;//摄像机屏幕射线

    private RaycastHit hit;
    public Vector3 InitialDown;//鼠标初始点
    public Vector3 FinalUp;//鼠标释放点
    /// <summary>
    /// Despite the name, used only as the y offset per step in horizontal mode: an item two steps
    /// from the centre sits at y = -50.
    /// </summary>
    private int UpSpeed = -25;//上方向  Y轴速度
    /// <summary>
    /// Every method assumes each slot is non-null and that CurrentIndex is a valid index into this
    /// array.
    /// </summary>
    public GameObject[] but = null;
    /// <summary>
    /// Never set to true in the shown code, so a release at exactly the press position is always
    /// ignored.
    /// </summary>
    private bool isButton = false;
    public bool isDirection = false;//false = y  true = x
    /// <summary>
    /// Also the drag threshold: a release must move more than Spacing / 2 pixels along the active
    /// axis to step the index.
    /// </summary>
    public float Spacing;//间距
    /// <summary>
    /// Total visible slots including the centre, split as Max - Max/2 - 1 on the up side and Max/2
    /// on the down side; Start caps it at 9.
    /// </summary>
    public int MaxNum = 0;
    /// <summary>
    /// Horizontal mode applies this reduction once to every visible neighbour; vertical mode
    /// multiplies it by the step distance.
    /// </summary>
    public float Zoom;//缩放大小比

    public int InitialIndex;//初始化列表位置
    /// <summary>
    /// Wrapped back into 0..but.Length-1 after each drag step.
    /// </summary>
    private int CurrentIndex;//当前列表位置ID
    private int TurnNum = 0;//选择数字    列表向上 UP 列表向下 DOWN
    /// <summary>
    /// Passed as the t of Vector3.Lerp, which clamps t to 0..1, so a value of 1 or more (the
    /// default 10) snaps items to their targets in one call; smaller values ease them in over
    /// several frames.
    /// </summary>
    public float speed = 10f;//移动速度

    /// <summary>
    /// While true, presses and releases are ignored; nothing in this class sets it.
    /// </summary>
    public bool isLocking = false;//是否在滚动

    private Vector3[] butV3;

	private bool isDrag = false;

	private bool TurnDire = false;//false = 左上 ture = 右下 

    private bool isAllowDrag;

    private Touch touch;
    /// <summary>
    /// False means the carousel is still settling and NextUp runs every frame; drag steps and
    /// SetBut clear it.
    /// </summary>
    private bool isReach = false;
    private bool isTurn = false;
    void Start()
    {
        airV3 = new Vector3();
        // Only logs; Start continues with the oversized MaxNum until the cap below.
        if (MaxNum > but.Length)
            Debug.LogError("最大显示数不正确，应小于列表长度 MaxNum == " + MaxNum + "  but.Length == " + but.Length);

        if (MaxNum > 9)
            MaxNum = 9;

        isReach = true;
        
        CurrentIndex = InitialIndex;

        if (isDirection)
        {
            // Park every item first (horizontal mode: y -200, 0.7 scale, z scale 0); the loops
            // below then overwrite only the items inside the visible window.
            for (int i = 0; i < but.Length; ++i)
            {
                airV3.Set(0, -200, 1);
                but[i].transform.localPosition = airV3;
                airV3.Set(0.7f, 0.7f, 0);
                but[i].transform.localScale = airV3;
                airV3.Set(0, 0, 0);
                but[i].transform.localRotation = Quaternion.Euler(airV3);
            }
            airV3.Set(0, 0, 0);
            but[InitialIndex].transform.localPosition = airV3;
            airV3.Set(1f, 1f, 1f);
            but[InitialIndex].transform.localScale = airV3;

            airV3.Set(0, 0, 0);
            but[InitialIndex].transform.localRotation = Quaternion.Euler(airV3);
            // Up-side neighbours go left: with Spacing 100, step 1 lands at (-100, -25, 0.1) and
            // step 2 at (-200, -50, 0.2), so the z offset pushes farther items back.
            for (int i = 0; i < but.Length; ++i)
            {
                if (UpInItem(i, MaxNum, CurrentIndex))
                {
                    airV3.Set(-Spacing * UpNum(i, MaxNum, CurrentIndex), UpSpeed * UpNum(i, MaxNum, CurrentIndex), 0.1f * UpNum(i, MaxNum, CurrentIndex));
                    but[i].transform.localPosition = airV3;
                    airV3.Set(1f - Zoom, 1f - Zoom, 1f);
                    but[i].transform.localScale = airV3;
                    // Alternating tilt: step 1 gets +5 degrees and step 2 gets -5; the down side
                    // mirrors this.
                    airV3.Set(0, 0, 5 * (UpNum(i, MaxNum, CurrentIndex) % 2 == 0 ? -1 : 1));
                    but[i].transform.localRotation = Quaternion.Euler(airV3);
                }
            }

            // Runs after the up loop, so when MaxNum exceeds the list and an item falls in both
            // windows, the down placement is the one kept.
            for (int i = 0; i < but.Length; ++i)
            {
                if (DownInItem(i, MaxNum, CurrentIndex))
                {
                    airV3.Set(Spacing * DownNum(i, MaxNum, CurrentIndex), UpSpeed * DownNum(i, MaxNum, CurrentIndex), 0.1f * DownNum(i, MaxNum, CurrentIndex));
                    but[i].transform.localPosition = airV3;
                    airV3.Set(1f - Zoom, 1f - Zoom, 1f);
                    but[i].transform.localScale = airV3;
                    airV3.Set(0, 0, 5 * (DownNum(i, MaxNum, CurrentIndex) % 2 == 0 ? 1 : -1));
                    but[i].transform.localRotation = Quaternion.Euler(airV3);
                }
            }
        }
        else
        {
            for (int i = 0; i < but.Length; ++i)
            {
                airV3.Set(0, 0, 1);
                but[i].transform.localPosition = airV3;
                airV3.Set(0.7f, 0.7f, 0);
                but[i].transform.localScale = airV3;
            }
            airV3.Set(0, 0, 0);
            but[InitialIndex].transform.localPosition = airV3;
            airV3.Set(1f, 1f, 1f);
            but[InitialIndex].transform.localScale = airV3;
            for (int i = 0; i < but.Length; ++i)
            {
                if (UpInItem(i, MaxNum, CurrentIndex))
                {
                    airV3.Set(0, -Spacing * UpNum(i, MaxNum, CurrentIndex), 0.1f * UpNum(i, MaxNum, CurrentIndex));
                    but[i].transform.localPosition = airV3;
                    // Scale shrinks with distance: with Zoom 0.1, step 1 is 0.9 and step 2 is 0.8.
                    airV3.Set(1f - Zoom * UpNum(i, MaxNum, CurrentIndex), 1f - Zoom * UpNum(i, MaxNum, CurrentIndex), 0);
                    but[i].transform.localScale = airV3;

                }
            }

            for (int i = 0; i < but.Length; ++i)
            {
                if (DownInItem(i, MaxNum, CurrentIndex))
                {
                    airV3.Set(0, Spacing * DownNum(i, MaxNum, CurrentIndex), 0.1f * DownNum(i, MaxNum, CurrentIndex));
                    but[i].transform.localPosition = airV3;
                    airV3.Set(1f - Zoom * DownNum(i, MaxNum, CurrentIndex), 1f - Zoom * DownNum(i, MaxNum, CurrentIndex), 0);
                    but[i].transform.localScale = airV3;
                }
            }
        }
    }

    void Update()
    {
        // A press arms a drag only if the ray, within 200 units, hits a collider whose direct
        // parent holds this very component, so other carousels in the scene ignore it.
        if (Input.GetMouseButtonDown(0) && !isLocking)//鼠标按下
        {
            rayMainCamear = Camera.main.ScreenPointToRay(Input.mousePosition);//屏幕射线
            if (Physics.Raycast(rayMainCamear, out hit, 200) )//发出射线碰撞  
            {
                
                if (hit.transform.parent != null)
                {
                    if (hit.transform.parent.GetComponent<BeingModeList>() == this)
                    {
                        InitialDown = Input.mousePosition;
                        isAllowDrag = true;
                        
                    }                    
                }
                
            }
        }


        if (!isDirection)
        {
            if (Input.GetMouseButtonUp(0) && !isLocking && isAllowDrag )//上下类型
            {

                // isAllowDrag is cleared below, so each armed press yields at most one step.
                FinalUp = Input.mousePosition; 
                
                if (InitialDown == FinalUp && isButton == false)
                {
                }
                else
                {
                    if (InitialDown != FinalUp)
                    {

                        // With Spacing 100, releasing 60 pixels above the press selects the next
                        // index, 60 below selects the previous one, and a 40 pixel move changes
                        // nothing.
                        if (FinalUp.y - InitialDown.y > Spacing / 2)//向上
                        {
                            isReach = false;
                            ++CurrentIndex;

                            // With 5 items, index 4 steps to 5 and is reset to 0.
                            if (CurrentIndex >= but.Length)
                                CurrentIndex -= but.Length;
                        }
                        else if (InitialDown.y - FinalUp.y > Spacing / 2)
                        {
                            isReach = false;
                            --CurrentIndex;

                            // Index 0 steps to -1 and becomes but.Length - 1.
                            if (CurrentIndex < 0)
                                CurrentIndex = but.Length + CurrentIndex;
                        }

                    }
                }
                
                isButton = false;
                isAllowDrag = false;
            }
        }
        else
        {
            if (isDirection == true)
            {
                if (Input.GetMouseButtonUp(0) && !isLocking && isAllowDrag)//左右类型
                {
                    FinalUp = Input.mousePosition;
                    if (InitialDown == FinalUp && isButton == false)
                    {
                    }
                    else
                    {
                        if (InitialDown != FinalUp)
                        {

                            if (FinalUp.x - InitialDown.x > Spacing / 2)
                            {
                                isReach = false;
                                ++CurrentIndex;
                                
                                // ReintId receives the stepped value before wrapping, so it can be
                                // but.Length or -1; ReGunImage below gets the wrapped index.
                                SetionGun.GetSetionGun().ReintId(CurrentIndex);

                                if (CurrentIndex >= but.Length)
                                    CurrentIndex -= but.Length;

                                SetionGun.GetSetionGun().ReGunImage(CurrentIndex);


                            }
                            else if (InitialDown.x - FinalUp.x > Spacing / 2)
                            {
                                isReach = false;
                                --CurrentIndex;

                                SetionGun.GetSetionGun().ReintId(CurrentIndex);

                                if (CurrentIndex < 0)
                                    CurrentIndex = but.Length + CurrentIndex;

                                SetionGun.GetSetionGun().ReGunImage(CurrentIndex);
                            }

                        }
                    }
                    isButton = false;
                    isAllowDrag = false;
                }
            }
        }



        //------------------------------单向点击滚动--------------------------

        //------滑动到位---------
        if (!isReach)
        {
                // The only call to NextUp, always with no offset.
                NextUp(0);
        }

        
    }
    /// <summary>
    /// 滑动改变条目
    /// </summary>
    /// <param name="MoveX">-1 向上滑动  1 向下滑动 0 不变</param>
    private void NextUp(float MoveX)//上滑向下  -1  下滑向上 1
    {
        if (isDirection)//左右
        {
            for (int i = 0; i < but.Length; ++i)
            {
                if (i == CurrentIndex)
                {
                    airV3.Set(0+MoveX, 0, 0);
                    but[i].transform.localPosition = Vector3.Lerp(but[i].transform.localPosition, airV3, speed);
                    // The && isReach makes this a running AND across items: one item still farther
                    // than 0.2 units leaves isReach false for the rest of the pass.
                    if (Vector3.Distance(airV3, but[i].transform.localPosition) < 0.2f && isReach)
                        isReach = true;
                    else
                        isReach = false;

                    airV3.Set(1f, 1f, 1f);
                    but[i].transform.localScale = Vector3.Lerp(but[i].transform.localScale, airV3, speed);
                    airV3.Set(0, 0, 0);
                    // Rotation is assigned directly rather than interpolated, so tilts switch at
                    // once while positions and scales ease.
                    but[i].transform.localRotation = Quaternion.Euler(airV3);
                }
                else
                {
                    if (UpInItem(i, MaxNum, CurrentIndex))
                    {
                        airV3.Set(-Spacing * UpNum(i, MaxNum, CurrentIndex)+MoveX, UpSpeed * UpNum(i, MaxNum, CurrentIndex), 0.1f * UpNum(i, MaxNum, CurrentIndex));
                        but[i].transform.localPosition = Vector3.Lerp(but[i].transform.localPosition, airV3, speed);

                        if (Vector3.Distance(airV3, but[i].transform.localPosition) < 0.2f && isReach)
                            isReach = true;
                        else
                            isReach = false;

                        airV3.Set(1f - Zoom, 1f - Zoom, 1f);
                        but[i].transform.localScale = Vector3.Lerp(but[i].transform.localScale, airV3, speed);
                        airV3.Set(0, 0, 5 * (UpNum(i, MaxNum, CurrentIndex) % 2 == 0 ? -1 : 1));
                        but[i].transform.localRotation = Quaternion.Euler(airV3);

                    }
                    else if (DownInItem(i, MaxNum, CurrentIndex))
                    {
                        airV3.Set(Spacing * DownNum(i, MaxNum, CurrentIndex) + MoveX, UpSpeed * DownNum(i, MaxNum, CurrentIndex), 0.1f * DownNum(i, MaxNum, CurrentIndex));
                        but[i].transform.localPosition = Vector3.Lerp(but[i].transform.localPosition, airV3, speed);

                        if (Vector3.Distance(airV3, but[i].transform.localPosition) < 0.2f && isReach)
                            isReach = true;
                        else
                            isReach = false;

                        airV3.Set(1f - Zoom, 1f - Zoom, 1f);
                        but[i].transform.localScale = Vector3.Lerp(but[i].transform.localScale, airV3, speed);
                        airV3.Set(0, 0, 5 * (DownNum(i, MaxNum, CurrentIndex) % 2 == 0 ? 1 : -1));
                        but[i].transform.localRotation = Quaternion.Euler(airV3);
                    }
                    else
                    {
                        // Items outside the visible window return to the parked spot and 0.7 scale
                        // that Start uses.
                        airV3.Set(0+MoveX, -200, 1);
                        but[i].transform.localPosition = Vector3.Lerp(but[i].transform.localPosition, airV3, speed);

                        if (Vector3.Distance(airV3, but[i].transform.localPosition) < 0.2f && isReach)
                            isReach = true;
                        else
                            isReach = false;

                        airV3.Set(0.7f, 0.7f, 0);
                        but[i].transform.localScale = Vector3.Lerp(but[i].transform.localScale, airV3, speed);
                        airV3.Set(0, 0, 0);
                        but[i].transform.localRotation = Quaternion.Euler(airV3);
                    }

                }

                
            }

        }
        else//上下
        {
            for (int i = 0; i < but.Length; ++i)
            {
                if (i == CurrentIndex)
                {
                    airV3.Set(0, 0 + MoveX, 0);
                    but[i].transform.localPosition = Vector3.Lerp(but[i].transform.localPosition, airV3, speed);


                    if (Vector3.Distance(airV3, but[i].transform.localPosition) < 0.2f && isReach)
                        isReach = true;
                    else
                        isReach = false;

                    airV3.Set(1f, 1f, 1f);
                    but[i].transform.localScale = Vector3.Lerp(but[i].transform.localScale, airV3, speed);
                }
                else
                {
                    if (UpInItem(i, MaxNum, CurrentIndex))
                    {
                        airV3.Set(0, UpNum(i, MaxNum, CurrentIndex) * -Spacing + MoveX, UpNum(i, MaxNum, CurrentIndex) * 0.1f);
                        but[i].transform.localPosition = Vector3.Lerp(but[i].transform.localPosition, airV3, speed);
                        if (Vector3.Distance(airV3, but[i].transform.localPosition) < 0.2f && isReach)
                            isReach = true;
                        else
                            isReach = false;

                        airV3.Set(1f - UpNum(i, MaxNum, CurrentIndex) * Zoom, 1f - UpNum(i, MaxNum, CurrentIndex) * Zoom, 1f);
                        but[i].transform.localScale = Vector3.Lerp(but[i].transform.localScale, airV3, speed);

                    }
                    else if (DownInItem(i, MaxNum, CurrentIndex))
                    {
                        airV3.Set(0, DownNum(i, MaxNum, CurrentIndex) * Spacing + MoveX, DownNum(i, MaxNum, CurrentIndex) * 0.1f);
                        but[i].transform.localPosition = Vector3.Lerp(but[i].transform.localPosition, airV3, speed);

                        if (Vector3.Distance(airV3, but[i].transform.localPosition) < 0.2f && isReach)
                            isReach = true;
                        else
                            isReach = false;

                        airV3.Set(1f - DownNum(i, MaxNum, CurrentIndex) * Zoom, 1f - DownNum(i, MaxNum, CurrentIndex) * Zoom, 1f);
                        but[i].transform.localScale = Vector3.Lerp(but[i].transform.localScale, airV3, speed);
                    }
                    else
                    {
                        airV3.Set(0, 0 + MoveX, 1);
                        but[i].transform.localPosition = Vector3.Lerp(but[i].transform.localPosition, airV3, speed);

                        if (Vector3.Distance(airV3, but[i].transform.localPosition) < 0.2f && isReach)
                            isReach = true;
                        else
                            isReach = false;

                        airV3.Set(0.7f, 0.7f, 0);
                        but[i].transform.localScale = Vector3.Lerp(but[i].transform.localScale, airV3, speed);

                    }
                }
                
                

            }
        }
    }



    //------------------------------复合任务-------------------------
    public bool UpInItem(int i, int Max, int index)//向上滑动的初始物体
    {
        // True when i is one of the Max - Max/2 - 1 indices just after index, wrapping past the
        // end. With 6 items and Max 5: index 1 accepts 2 and 3; index 5 reaches 7, so the wrap
        // branch rejects 2..5 and accepts 0 and 1.
        if (index + (Max - Max / 2 - 1) >= but.Length)
        {
            if (i > index + (Max - Max / 2 - 1) - but.Length && i <= index)
            {
                return false;
            }
            else
                return true;
        }
        else
        {
            if (i > index && i <= index + (Max - Max / 2 - 1))
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// True when i is one of the Max/2 indices just before index, wrapping below 0. With 6 items,
    /// Max 5 and index 0 the window starts at -2, so the wrap branch rejects 0..3 and accepts 4 and
    /// 5.
    /// </summary>
    public bool DownInItem(int i, int Max, int index)//向下滑动的初始物体
    {
        if (index - Max / 2 < 0)
        {
            if (i < but.Length + index - Max / 2 && i >= index)
                return false;
            else
                return true;
        }
        else
        {
            if (i < index && i >= index - Max / 2)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Steps after index, counted across the wrap: with 6 items, Max 5 and index 5, i 0 gives 6 + 0
    /// - 5 = 1 and i 1 gives 2. Items outside the window log and return 0.
    /// </summary>
    public int UpNum(int i, int Max, int index)//向上滑动的数字计数
    {
        int rs = 0;
        if (index + (Max - Max / 2 - 1) >= but.Length)
        {
            if (i > index)
            {
                rs = i - index;
                return rs;
            }
            else if (i <= index + (Max - Max / 2 - 1) - but.Length)
            {
                rs = but.Length + i - index;
                return rs;
            }

            Debug.Log("Up出错 : " + i);
            return rs;
        }
        else
        {
            if (i > index && i <= index + (Max - Max / 2 - 1))
            {
                rs = i - index;
                return rs;
            }

            Debug.Log("Up出错 : " + i);
            return rs;
        }
    }

    /// <summary>
    /// Steps before index: with 6 items, Max 5 and index 0, i 5 gives 0 - (5 - 6) = 1 and i 4 gives
    /// 2. In the wrap branch any i at or after index takes the second formula, so membership is
    /// decided by DownInItem alone.
    /// </summary>
    public int DownNum(int i, int Max, int index)//向下滑动的数字计数
    {
        int rs = 0;
        if (index - Max / 2 < 0)
        {
            if (i < index)
            {
                rs = index - i;
                return rs;
            }
            else if (i >= index - Max / 2)
            {
                rs = (index) - (i - but.Length);
                return rs;
            }

            Debug.Log("Down出错" + i);
            return rs;
        }
        else
        {
            if (i < index && i >= index - Max / 2)
            {
                rs = index - i;
                return rs;
            }

            Debug.Log("Down出错　：　" + i);
            return rs;
        }
    }

    //------------------------------info-------------------------
    
    public int GetUpMaxNum(int Max) { return Max - Max / 2 - 1; }//获得上方可显示的最大数

    /// <summary>
    /// Together with the up-side count this splits Max around the centre: Max 5 gives 2 and 2, Max
    /// 4 gives 1 and 2.
    /// </summary>
    public int GetDownMaxNum(int Max) { return Max / 2; }//获得下方可显示的最大数

    public int GetCurrentIndex() { return CurrentIndex; }//获取当前ID

    public void SetCurrentIndex(int id)
    {
        // isReach is left untouched, so items move to the new layout only after the next drag or
        // SetBut clears it.
        if (id < 0 || id >= but.Length)
        {
            Debug.LogError("设置id错误 ， 超出界限值");
        }

        CurrentIndex = id;
    }//设置当前ID



    public Vector3[] GetButV3()
    {
        // Returns world-space positions, unlike the local positions the layout code sets, in a new
        // array on each call.
        Vector3[] butv3 = new Vector3[but.Length];

        for (int i = 0; i < butv3.Length; ++i)
        {
            butv3[i] = but[i].transform.position;
        }
        return butv3;
    }

    public void SetBut(GameObject[] gob)
    {
        // Clearing isReach makes Update lay out the new items through NextUp on the following
        // frames.
        isReach = false;
        for(int i = 0; i < but.Length; ++i)
        {
            // Destroy takes effect at the end of the frame; CurrentIndex is kept as is for the new
            // array.
            Destroy(but[i]);
        }
        but = gob;
    }

    public GameObject[] GetBut()
    {
        return but;
    }
}
