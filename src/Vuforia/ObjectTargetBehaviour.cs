using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class ObjectTargetBehaviour : ObjectTargetAbstractBehaviour
    {
        // Nothing to implement here.
        //    See "ObjectTargetAbstractBehaviour" for implementation.
    }
}
