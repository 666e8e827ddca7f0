using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class ReconstructionFromTargetBehaviour : ReconstructionFromTargetAbstractBehaviour
    {
        // Nothing to implement here, see "ReconstructionFromTargetAbstractBehaviour" for implementation.
    }
}
