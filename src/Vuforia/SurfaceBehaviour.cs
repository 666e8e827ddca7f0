using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class SurfaceBehaviour : SurfaceAbstractBehaviour
    {
        // Nothing to implement here, see "SurfaceAbstractBehaviour" for implementation.
    }
}
