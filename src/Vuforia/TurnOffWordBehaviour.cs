using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This implementation of the turn-off effect can be used with word objects
    /// instantiated by the TextReco API at runtime
    /// </summary>
    public class TurnOffWordBehaviour : MonoBehaviour
    {
        void Awake()
        {
            // When QCAR is off, the background and the text stay visible.
            if (QCARRuntimeUtilities.IsQCAREnabled())
            {
                // Disable the MeshRenderer for the background object of the word root
                MeshRenderer mr = GetComponent<MeshRenderer>();
                UnityEngine.Object.Destroy(mr);

                // Disable the Text object corresponding to the word mesh
                Transform textTransform = transform.FindChild("Text");
                // Only a direct child named exactly "Text" is found; without one, only the
                // renderer goes.
                if (textTransform != null)
                {
                    UnityEngine.Object.Destroy(textTransform.gameObject);
                }
            }
        }
    }
}
