using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Unity adds a Camera automatically when this is attached without one.
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class VideoBackgroundBehaviour : VideoBackgroundAbstractBehaviour
    {
        // Nothing to implement here.
        //    See "VideoBackgroundAbstractBehaviour" for implementation.
    }
}
