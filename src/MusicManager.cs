/*
 * Plays audio through two sources set in the inspector. PlayBG loads a named clip from the
 * background folder in Resources and loops it on Audio_BG. PlaySpe plays one-shot effects on
 * Audio_Spe and caches each loaded clip by name, so repeat calls skip Resources.Load.
 */
using UnityEngine;
using System.Collections;

public class MusicManager : MonoSingletonDontDestroy<MusicManager>
{
    #region 变量初始化
    public AudioSource Audio_BG;
    private AudioClip Music_BG;
    public AudioSource Audio_Spe;
    /// <summary>
    /// SpeName and MusicSpe are parallel lists: the name at index i belongs to the clip at index i,
    /// so the two must always be added to together.
    /// </summary>
    private ArrayList SpeName = new ArrayList();
    private ArrayList MusicSpe = new ArrayList();
    #endregion
    #region Unity方法重载
    void Start()
    {
        SpeName = new ArrayList();
        MusicSpe = new ArrayList();
    }
    float mfps;
    int mfpsv;
    int pfps;

    void Update()
    {
    }
    #endregion
    #region 自定义方法
    //播放背景音效
    public void PlayBG(string MusicName)
    {
        //防止释放那些还在播放的音效
        Music_BG = null;
        Resources.UnloadAsset(Music_BG);
        Music_BG = Resources.Load("Music/背景音乐/" + MusicName) as AudioClip;
        Audio_BG.clip = Music_BG;
        Audio_BG.Play();
        Audio_BG.loop = true;
    }
    //memo：这个是游戏音效，为音效写的特殊的方法

    public void PlaySpe(string MusicName)
    {
        bool haveMusic = false;
        for (int i = 0; i < SpeName.Count; i++)
        {
            if ((string)SpeName[i] == MusicName)
            {
                haveMusic = true;
                Audio_Spe.PlayOneShot((AudioClip)MusicSpe[i]);
            }
        }
        // A name is added only when it is not found, so each name is cached once and a cache hit
        // plays a single clip.
        if (!haveMusic)
        {
            AudioClip sound = Resources.Load("Music/游戏音乐/" + MusicName) as AudioClip;
            MusicSpe.Add(sound);
            SpeName.Add(MusicName);
            Audio_Spe.PlayOneShot(sound);
        }
    }

    public void StopMusic()
    {
        Audio_BG.Stop();
        Audio_Spe.Stop();
    }

    #endregion
}
