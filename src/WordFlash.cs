/*
 * Flashes an object's material repeatedly: Flash_A pulses the alpha, and Flash_RGB pulses all
 * three colour channels together. begin starts from transparent or from 0.2 grey, and Update
 * raises the value by speed each frame until it passes 0.9, then lowers it below 0.1, counting one
 * flash. After Num flashes it stops, with Flash_RGB settling at 0.5 grey. If isMain is set,
 * MainMenu.SpeListener then receives the parent's name.
 */
using UnityEngine;

public class WordFlash : MonoBehaviour
{

    public bool isBegin = false;
    /// <summary>
    /// -1 is never counted down, so the flashing never stops; 0 stops after the first flash, just
    /// like 1.
    /// </summary>
    public int Num = 0; //设置闪动次数，-1表示无限循环，有效参数>=1
    private int CurrentNum = 0; //记录闪动初始次数.

    bool isAppear = true;
    public string ButName = string.Empty;
    public float speed = 0.01f;//设置闪动速度

    public enum Flash_Type
    {
        Flash_A,
        Flash_RGB
    }

    public Flash_Type FT;//设置闪动类型,默认为按道具状态实现闪动

    public bool isMain = false; //是否物体用了主菜单的代码，也就是说，是否需要释放MainMenu中的代码来解除碰撞体的锁定状态

    // Use this for initialization
    void Start()
    {
        // Flash_A objects start hidden until begin fades them in.
        Color tempC = transform.renderer.material.color;
        if (FT == Flash_Type.Flash_A) ///刚开始时渐渐显示出来
        {
            transform.renderer.material.color = new Color(tempC.r, tempC.g, tempC.b, 0);
        }
        else
        {
        }

        ButName = transform.parent.name;
        CurrentNum = Num;
    }

    // Update is called once per frame
    void Update()
    {
        //产生闪灵效果
        if (isBegin)
        {
            if (isAppear) //true，变亮;flase变暗。
            {

                Color tempC = GetComponent<MeshRenderer>().material.color;
 
                float tempF = 0;
                if (FT == Flash_Type.Flash_A)
                {
                    tempF = tempC.a + speed;
                    transform.renderer.material.color = new Color(tempC.r, tempC.g, tempC.b, tempC.a + speed);
                }
                else
                {
                    tempF = tempC.r + speed;
                    transform.renderer.material.color = new Color(tempC.r + speed, tempC.g + speed, tempC.b + speed, tempC.a);
                }

                // In RGB mode the red channel alone decides when the direction turns.
                if (tempF > 0.9f)
                {
                    isAppear = false;
                }
            }
            else
            {
                Color tempC = GetComponent<MeshRenderer>().material.color;
                float tempF = 0;
                if (FT == Flash_Type.Flash_A)
                {
                    tempF = tempC.a - speed;
                    transform.renderer.material.color = new Color(tempC.r, tempC.g, tempC.b, tempC.a - speed);
                }
                else
                {
                    tempF = tempC.r - speed;
                    transform.renderer.material.color = new Color(tempC.r - speed, tempC.g - speed, tempC.b - speed, tempC.a);
                }
                if (tempF < 0.1f)
                {
                    // With Num 2, the first fall leaves CurrentNum at 1 and starts another rise;
                    // the second fall reaches 0 and the effect stops.
                    if (CurrentNum > 0)
                    {
                        CurrentNum--;
                    }

                    if (CurrentNum <= 0 && CurrentNum != -1) //【重要】让UI黑色透明，让图像恢复原样
                    { 
                        CurrentNum = Num; //恢复
                        isBegin = false;
                        isAppear = true;
                        // RGB mode ends at 0.5 grey, the shade SetFlag gives lit map images; alpha
                        // mode keeps its last faded value.
                        if (FT == Flash_Type.Flash_A)
                        {

                        }
                        else
                        {
                            //【重要】
                            //恢复1
                            transform.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
                        }
                        if (isMain == true)
                        {
                            MainMenu.getMainMenu().SpeListener(ButName);
                        }
                    }
                    else
                    {
                        isAppear = true;
                    }
                }
            }
        }
    }

    public void begin() //开始执行灵闪效果
    {
        isBegin = true;

        Color tempC = transform.renderer.material.color;

        if (FT == Flash_Type.Flash_A)
        {
            //设置为透明
            transform.renderer.material.color = new Color(tempC.r, tempC.g, tempC.b, 0);
        }
        else
        {
            // Starts from the same 0.2 grey that SetFlag uses for unlit map images, then brightens
            // from there.
            transform.renderer.material.color = new Color(0.2f, 0.2f, 0.2f, tempC.a);
        }
    }
}
