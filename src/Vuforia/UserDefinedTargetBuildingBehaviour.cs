using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class UserDefinedTargetBuildingBehaviour : UserDefinedTargetBuildingAbstractBehaviour
    {
        // Nothing to implement here, see "UserDefinedTargetBuildingAbstractBehaviour" for implementation.
    }
}
