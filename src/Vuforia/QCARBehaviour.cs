using UnityEngine;

namespace Vuforia
{
    public class QCARBehaviour : QCARAbstractBehaviour 
    {
        protected void Awake()
        {
            // Platforms that are not Android or iOS, outside play mode, keep this null player.
            IUnityPlayer unityPlayer = new NullUnityPlayer();

            if (Application.platform == RuntimePlatform.Android)
            {
                unityPlayer = new AndroidUnityPlayer();
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                unityPlayer = new IOSUnityPlayer();
            }
            // check if we should use PlayMode Unity Player
            // this must come after the standard platform checks as it may change
            // which unity player is being used.
            else if (QCARRuntimeUtilities.IsPlayMode())
            {
                unityPlayer = new PlayModeUnityPlayer();
            }

            // The platform player is set in Awake, before any Start runs.
            SetUnityPlayerImplementation(unityPlayer);

            gameObject.AddComponent<ComponentFactoryStarterBehaviour>();
        }
    }
}
