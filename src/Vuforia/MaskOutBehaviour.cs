using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Swaps every material slot for maskMaterial, but only while QCAR is enabled.
    /// </summary>
    public class MaskOutBehaviour : MaskOutAbstractBehaviour
    {
        void Start()
        {
            if (QCARRuntimeUtilities.IsQCAREnabled())
            {
                // Replace the shader used for mask out rendering with the
                // one specified in the inspector:
                Renderer renderer = GetComponent<Renderer>();

                // The count decides whether one slot or the whole array is assigned.
                int numMaterials = renderer.materials.Length;

                if (numMaterials == 1)
                {
                    renderer.sharedMaterial = maskMaterial;
                }
                else
                {
                    // Replace each instance individually in the array,
                    //    to ensure we don't break
                    //    any custom effects:
                    Material[] newMaterials = new Material[numMaterials];

                    // Every slot gets the same mask material, so each submesh is masked.
                    for (int materialIdx = 0; materialIdx < numMaterials; ++materialIdx)
                    {
                        newMaterials[materialIdx] = maskMaterial;
                    }

                    // The array must be assigned as a whole; editing elements in place does not
                    // update the renderer.
                    renderer.sharedMaterials = newMaterials;
                }
            }
        }
    }
}
