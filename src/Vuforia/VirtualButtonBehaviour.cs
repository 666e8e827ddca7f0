using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
    {
        // Nothing to implement here.
        //    See "VirtualButtonAbstractBehaviour" for implementation.
    }
}
