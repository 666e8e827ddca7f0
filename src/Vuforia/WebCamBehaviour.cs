using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class WebCamBehaviour : WebCamAbstractBehaviour
    {
        // Nothing to implement here.
        //    See "WebCamAbstractBehaviour" for implementation.
    }
}
