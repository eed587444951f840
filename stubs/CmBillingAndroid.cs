// Stand-in for the China Mobile billing SDK (CmBillingAndroid): answers every billing as unpaid.
using System.Collections.Generic;
using UnityEngine;

public class CmBillingAndroid
{
    static CmBillingAndroid instance;
    public static CmBillingAndroid Instance { get { if (instance == null) instance = new CmBillingAndroid(); return instance; } }

    public string Answer = "2";

    public void InitializeApp() { Debug.Log("CmBillingAndroid: InitializeApp"); }

    public bool GetActivateFlag(string billingIndex) { return false; }

    /// <summary>
    /// Unlike the SDK, this stub never takes payment: it only queues billingIndex + "|" + Answer
    /// for the named object's method, which is delivered a frame later.
    /// </summary>
    public void DoBilling(bool useSms, bool isRepeated, string billingIndex, string cpParam, string objectName, string methodName)
    {
        CmBillingAndroidCallback.Queue(objectName, methodName, billingIndex + "|" + Answer, false);
    }

    public void ExitWithUI(string objectName, string methodName)
    {
        CmBillingAndroidCallback.Queue(objectName, methodName, "1", true);
    }

    public void ShowMoreGames() { Debug.Log("CmBillingAndroid: ShowMoreGames"); }

    public bool IsMusicEnabled() { return true; }
}

// The SDK calls back into the game on a later frame; this hidden object delivers those calls.
public class CmBillingAndroidCallback : MonoBehaviour
{
    class Call { public int frame; public string objectName, methodName, message; public bool quit; }
    readonly List<Call> calls = new List<Call>();

    public static void Queue(string objectName, string methodName, string message, bool quit)
    {
        GameObject go = GameObject.Find("CmBillingAndroidCallback");
        CmBillingAndroidCallback cb = go != null ? go.GetComponent<CmBillingAndroidCallback>() : null;
        if (cb == null)
        {
            go = new GameObject("CmBillingAndroidCallback");
            Object.DontDestroyOnLoad(go);
            cb = go.AddComponent<CmBillingAndroidCallback>();
        }
        cb.calls.Add(new Call { frame = Time.frameCount, objectName = objectName, methodName = methodName, message = message, quit = quit });
    }

    void Update()
    {
        List<Call> due = calls.FindAll(c => c.frame < Time.frameCount);
        calls.RemoveAll(c => c.frame < Time.frameCount);
        foreach (Call c in due)
        {
            GameObject target = GameObject.Find(c.objectName);
            if (target != null) target.SendMessage(c.methodName, c.message);
            else Debug.Log("CmBillingAndroid: no object " + c.objectName + " for " + c.methodName + "(" + c.message + ")");
            if (c.quit) Application.Quit();
        }
    }
}
