using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A concrete type so Unity can attach it as a component.
    /// </summary>
    public class SmartTerrainTrackerBehaviour : SmartTerrainTrackerAbstractBehaviour
    {
        // Nothing to implement here, see "SmartTerrainTrackerAbstractBehaviour" for implementation.
    }
}
