using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class VideoTextureRenderer : VideoTextureRendererAbstractBehaviour 
    {
        // Nothing to implement here.
        //    See "VideoTextureRendererAbstractBehaviour" for implementation.
    }
}
