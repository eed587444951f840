/*
 * Keeps one persistent instance of each subclass T: the first Awake claims the static slot, calls
 * Init and survives scene loads, and any later copy destroys its own GameObject.
 */
using UnityEngine;

public abstract class MonoSingletonDontDestroy<T> : MonoBehaviour where T : MonoSingletonDontDestroy<T>
{
    void Awake()
    {
        Application.runInBackground = true; //不关闭时，后台音乐始终播放
        if (instance == null)
        {
            instance = this as T;
            instance.Init();
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                // With no instance yet, a new GameObject named after T is built and given T, so
                // first access never returns null.
                instance = new GameObject(typeof(T).ToString()).AddComponent<T>();
            }
            return instance;
        }
    }
    public virtual bool Init()
    {
        return true;
    }
    public virtual void  Quit()
    {
    }

    void OnApplicationQuit()//游戏结束时执行
    {//为了防止意外出现，仅在游戏停止运行时才释放掉MonoSingleton
        if (instance != null)
        {
            instance.Quit();
        }
    }
}
