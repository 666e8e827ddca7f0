/*
 * When QCAR is enabled, Awake destroys this object's MeshRenderer and MeshFilter, so its mesh is
 * not drawn at runtime.
 */
using UnityEngine;

namespace Vuforia
{
    public class TurnOffBehaviour : TurnOffAbstractBehaviour
    {
        void Awake()
        {
            if (QCARRuntimeUtilities.IsQCAREnabled())
            {
                MeshRenderer mr = GetComponent<MeshRenderer>();
                UnityEngine.Object.Destroy(mr);

                MeshFilter mf = GetComponent<MeshFilter>();
                UnityEngine.Object.Destroy(mf);
            }
        }
    }
}
