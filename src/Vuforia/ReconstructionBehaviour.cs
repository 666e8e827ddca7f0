using UnityEngine;


namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class ReconstructionBehaviour : ReconstructionAbstractBehaviour
    {
        // Nothing to implement here.
        //    See "ReconstructionAbstractBehaviour" for implementation.
    }
}
