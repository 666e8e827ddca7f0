using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Unity adds a QCARBehaviour automatically when this component is attached without one.
    /// </summary>
    [RequireComponent(typeof(QCARBehaviour))]
    public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
    {
        // Nothing to implement here.
        //    See "KeepAliveAbstractBehaviour" for implementation.
    }
}
