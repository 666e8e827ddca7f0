using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class MarkerBehaviour : MarkerAbstractBehaviour
    {
        // Nothing to implement here.
        //    See "MarkerAbstractBehaviour" for implementation.
    }
}
