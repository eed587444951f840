// Stand-in for the Unity engine (UnityEngine): Debug, Screen, SleepTimeout, Touch, RuntimePlatform and AudioSource.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { System.Console.Out.WriteLine(message); }
        public static void LogWarning(object message) { System.Console.Out.WriteLine("Warning: " + message); }
        public static void LogError(object message) { System.Console.Out.WriteLine("Error: " + message); }
    }

    public static class Screen { public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting; }
    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public struct Touch { public int fingerId; public Vector3 position; }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// PlayOneShot does nothing here: it plays no sound and leaves isPlaying unchanged, whereas
        /// Unity plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot) { }
    }
}
