using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class PropBehaviour : PropAbstractBehaviour
    {
        // Nothing to implement here.
        //    See "PropAbstractBehaviour" for implementation.
    }
}
