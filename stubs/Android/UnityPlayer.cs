// Stand-in for the Android side's Java class com.unity3d.player.UnityPlayer.
namespace com.unity3d.player
{
    public class UnityPlayer
    {
        /// <summary>Set by the host.</summary>
        public static object currentActivity;
    }
}
