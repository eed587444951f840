/*
 * Runs the settings panel. Start restores vibration and volume from Player into the toggles, bars
 * and MusicManager audio sources. Listener handles navigation, vibration and reset clicks, and
 * SpeListener steps the music and sound volumes while the plus and minus buttons are pressed. Each
 * change is written straight back to Player, and the static isShock, MusicV and SoundV hold the
 * current values. On the first display with billing active, the music setting read from
 * CmBillingAndroid overrides both stored volumes before they are loaded. BrSite picks a new random
 * character picture each time the panel is shown.
 */
using UnityEngine;
using System;

public class Site : MonoBehaviour
{

    public static Site site = null; //本脚本的静态变量

    public UIPanelManager MenuUIManager = null; //设置菜单面板管理器的声明
    
    public SimpleSprite RoleImg = null;//角色简画

    public UIStateToggleBtn ShockTrue = null;//是否震动

    public UIStateToggleBtn ShockFalse = null;//是否震动

    public UIStateToggleBtn ShockBut = null;//是否震动

    /// <summary>
    /// Static, so the current vibration flag can be read without a Site instance.
    /// </summary>
    public static bool isShock = false;
    
    public UIStateToggleBtn MusicTog = null;
    public UIButton MusicAdd = null;
    public UIButton MusicRed = null;
    public UIProgressBar MusicBar = null;
    /// <summary>
    /// Current music volume in the range 0 to 1, kept equal to MusicBar, the background audio
    /// source and Player.MusicV.
    /// </summary>
    public static float MusicV = 0f;

    public UIStateToggleBtn SoundTog = null;
    public UIButton SoundAdd = null;
    public UIButton SoundRed = null;
    public UIProgressBar SoundBar = null;
    /// <summary>
    /// Current effect-sound volume, kept in step with SoundBar, Audio_Spe and Player.SoundV.
    /// </summary>
    public static float SoundV = 0f;

    public SpriteText WarnText = null;

    public Vector3 airV3;

    public static Site getSite() //定义本类的接口函数
    {
        if (site == null)
        {
            site = (Site)FindObjectOfType(typeof(Site));
        }
        return site;
    }

    void Start() //在游戏一开始就执行
    {
        site = this; //指向此脚本自身

        airV3 = new Vector3();

        // Every button and toggle below the panel reports clicks to Listener.
        UIButton[] all = GetComponentsInChildren<UIButton>();

        foreach (UIButton but in all)
            but.SetValueChangedDelegate(Listener);

        UIStateToggleBtn[] alltog = GetComponentsInChildren<UIStateToggleBtn>();
        for (int i = 0; i < alltog.Length; i++)
        {
            alltog[i].SetState(alltog[i].defaultState);
            alltog[i].SetValueChangedDelegate(Listener);
        }

        // The plus and minus buttons also get an input delegate that receives pointer events, so
        // SpeListener can act while the pointer is active and reset the display when it is not.
        MusicAdd.SetInputDelegate(SpeListener);
        MusicRed.SetInputDelegate(SpeListener);
        SoundAdd.SetInputDelegate(SpeListener);
        SoundRed.SetInputDelegate(SpeListener);

        MusicTog.SetState(MusicTog.defaultState);
        // These toggles only display state: SpeListener sets 1 while plus is pressed, 2 while
        // minus is pressed and 0 otherwise.
        MusicTog.controlIsEnabled = false;

        SoundTog.SetState(SoundTog.defaultState);
        SoundTog.controlIsEnabled = false;

        RandomRoleImage(); //随机出来角色图像

        // The three vibration toggles mirror one flag. When it is on, ShockBut shows 0, ShockTrue
        // 1 and ShockFalse 0; when it is off, the states are reversed.
        isShock = Player.GetPlayer().isShock;
        ShockBut.SetState(ShockBut.defaultState);
        ShockTrue.SetState(ShockTrue.defaultState);
        ShockFalse.SetState(ShockFalse.defaultState);
        if (isShock)
        {
            ShockBut.SetState(0);
            ShockTrue.SetState(1);
            ShockFalse.SetState(0);
        }
        else
        {
            ShockBut.SetState(1);
            ShockTrue.SetState(0);
            ShockFalse.SetState(1);
        }

        WarnText.Text = "[#FFD700]注意:重置存档将会清除你的全部游戏进度![#]";

        // Runs only while isFirstBrGame is still true, since Start clears it at the end. The
        // billing setting forces both volumes to 1 or 0 and saves them to Player, and the lines
        // below then load those saved values.
        if (GlobeLoadData.isFirstBrGame && GlobeLoadData.isBilling) //已经加载过了 && 给了计费 ==> 
        {
            if (CmBillingAndroid.Instance.IsMusicEnabled())
            {
                MonoSingletonDontDestroy<MusicManager>.Instance.Audio_BG.volume = 1;
                Player.player.SetMusicV(1);
                MonoSingletonDontDestroy<MusicManager>.Instance.Audio_Spe.volume = 1;
                Player.player.SetSoundV(1);
            }
            else
            {
                MonoSingletonDontDestroy<MusicManager>.Instance.Audio_BG.volume = 0;
                Player.player.SetMusicV(0);
                MonoSingletonDontDestroy<MusicManager>.Instance.Audio_Spe.volume = 0;
                Player.player.SetSoundV(0);
            }
        }

        // Loaded after the override above, so the bars and sources match what Player holds.
        MusicV = Player.GetPlayer().MusicV;
        MonoSingletonDontDestroy<MusicManager>.Instance.Audio_BG.volume = MusicV;
        MusicBar.Value = MusicV;

        SoundV = Player.GetPlayer().SoundV;
        MonoSingletonDontDestroy<MusicManager>.Instance.Audio_Spe.volume = SoundV;
        SoundBar.Value = SoundV;

        GlobeLoadData.isFirstBrGame = false;
    }

    void Update()
    {

    }

    void Listener(IUIObject obj)
    {
        MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
        switch (obj.name)
        {
            case "BackBut":
                // During a game, Back returns to GameMenu; otherwise it returns to the main menu.
                if (GlobeLoadData.isGame)
                {
                    MenuUIManager.BringIn("GameMenu"); //在本页关闭的同时让游戏主菜单面板呈现		
                }
                else
                {
                    MainMenu.getMainMenu().BrMainMenu(); //在设置菜单关闭的同时让总菜单的关卡面板呈现
                }
                break;
            // SwitchTog flips the flag, while isShockFlase and isShockTrue set it directly. Each
            // case updates all three toggles and saves the result to Player.
            case "SwitchTog":
                if (isShock)
                {
                    ShockFalse.SetState(1);
                    ShockTrue.SetState(0);
                    ShockBut.SetState(1);
                    isShock = false;
                }
                else
                {
                    ShockFalse.SetState(0);
                    ShockTrue.SetState(1);
                    ShockBut.SetState(0);
                    isShock = true;
                }
                Player.GetPlayer().SetIsShock(isShock);
                break;
            case "isShockFlase":
                ShockFalse.SetState(1);
                ShockTrue.SetState(0);
                ShockBut.SetState(1);
                isShock = false;
                Player.GetPlayer().SetIsShock(isShock);
                break;
            case "isShockTrue":
                ShockFalse.SetState(0);
                ShockTrue.SetState(1);
                ShockBut.SetState(0);
                isShock = true;
                Player.GetPlayer().SetIsShock(isShock);
                break;
            case "ResetBut":
                // Inside a game the confirmation uses GameMenu's YONWarn panel; from the menu it
                // goes through Warning.BrYON.
                if (GlobeLoadData.isGame)
                {
                    GameMenu.GetGameMenu().WarnUIM.BringIn("YONWarn");
                }
                else
                {
                    //执行警告模块的YON函数
                    Warning.GetWarning().BrYON("警告", "确定要重置存档？？", 0);
                }
                break;
        }
    }

    void SpeListener(ref POINTER_INFO ptr)
    {
        switch (ptr.targetObj.name)
        {
            case "MusicAdd":
                // Each pointer event with active set raises the volume by 0.015. Values at or
                // above 0.985 snap to 1, so 0.98 becomes 0.995 and 0.99 becomes 1.
                if (ptr.active)
                {
                    MusicTog.SetState(1);
                    if (MusicV < 1 - 0.015f)
                    {
                        MusicV += 0.015f;
                        MusicBar.Value = MusicV;

                        MonoSingletonDontDestroy<MusicManager>.Instance.Audio_BG.volume = MusicV;
                    }
                    else
                    {
                        MusicV = 1f;
                        MusicBar.Value = MusicV;

                        MonoSingletonDontDestroy<MusicManager>.Instance.Audio_BG.volume = MusicV;
                    }
                    // The value is saved to Player on every step, not just on release.
                    Player.GetPlayer().SetMusicV(MusicV);
                }
                else
                {
                    MusicTog.SetState(0);
                }
                break;
            case "MusicRed":
                // Lowering mirrors raising: above 0.015 it subtracts 0.015, otherwise it snaps to
                // 0, so 0.01 becomes 0.
                if (ptr.active)//被按下了
                {
                    MusicTog.SetState(2);
                    if (MusicV > 0.015f)
                    {
                        MusicV -= 0.015f;
                        MusicBar.Value = MusicV;

                        MonoSingletonDontDestroy<MusicManager>.Instance.Audio_BG.volume = MusicV;
                    }
                    else
                    {
                        MusicV = 0f;
                        MusicBar.Value = MusicV;

                        MonoSingletonDontDestroy<MusicManager>.Instance.Audio_BG.volume = MusicV;
                    }
                    Player.GetPlayer().SetMusicV(MusicV);
                }
                else
                {
                    MusicTog.SetState(0);
                }
                break;
            // The sound cases repeat the music logic using SoundV, SoundBar and Audio_Spe.
            case "SoundAdd":
                if (ptr.active)
                {
                    SoundTog.SetState(1);
                    if (SoundV < 1 - 0.015f)
                    {
                        SoundV += 0.015f;
                        SoundBar.Value = SoundV;

                        MonoSingletonDontDestroy<MusicManager>.Instance.Audio_Spe.volume = SoundV;
                    }
                    else
                    {
                        SoundV = 1;
                        SoundBar.Value = SoundV;

                        MonoSingletonDontDestroy<MusicManager>.Instance.Audio_Spe.volume = SoundV;
                    }
                    Player.GetPlayer().SetSoundV(SoundV);
                }
                else
                {
                    SoundTog.SetState(0);
                }
                break;
            case "SoundRed":
                if (ptr.active)
                {
                    SoundTog.SetState(2);
                    if (SoundV > 0.015f)
                    {
                        SoundV -= 0.015f;
                        SoundBar.Value = SoundV;

                        MonoSingletonDontDestroy<MusicManager>.Instance.Audio_Spe.volume = SoundV;
                    }
                    else
                    {
                        SoundV = 0f;
                        SoundBar.Value = SoundV;

                        MonoSingletonDontDestroy<MusicManager>.Instance.Audio_Spe.volume = SoundV;
                    }
                    Player.GetPlayer().SetSoundV(SoundV);
                }
                else
                {
                    SoundTog.SetState(0);
                }
                break;
        }
    }

    void RandomRoleImage()
    {
        // Integer Range excludes the upper bound, so random is 0 to 3. It selects one of four
        // textures and the matching row in RoleImageX_Y.
        int random = UnityEngine.Random.Range(0, 4);
        Texture2D roleImage = Resources.Load( "GameMenu/RoleImage_" + random) as Texture2D;
        RoleImg.transform.renderer.material.mainTexture = roleImage;
        roleImage = null;
        Resources.UnloadAsset(roleImage);
        // The scale is the table size divided by the sprite's width and height, so the scaled
        // picture matches the size listed for that texture.
        airV3.Set(GameGlobalInfor.RoleImageX_Y[random, 0] / RoleImg.width, GameGlobalInfor.RoleImageX_Y[random, 1] / RoleImg.height,1);
        RoleImg.transform.localScale = airV3;
    }

    /// <summary>
    /// Picks a new picture before showing the panel, so each visit may show a different character.
    /// </summary>
    public void BrSite()
    {
        RandomRoleImage();
        MenuUIManager.BringIn("SitePanel");
    }
}
