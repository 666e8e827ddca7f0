using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class WordBehaviour : WordAbstractBehaviour
    {
        // Nothing to implement here.
    }
}
