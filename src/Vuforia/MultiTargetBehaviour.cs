using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class MultiTargetBehaviour : MultiTargetAbstractBehaviour
    {
        // Nothing to implement here.
        //    See "MultiTargetAbstractBehaviour" for implementation.
    }
}
