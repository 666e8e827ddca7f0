// Stand-in for the Vuforia AR SDK's component bases: empty behaviours, but for the mask material,
// the Unity player that QCARBehaviour picks, and the trackable's status and handlers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Each of these bases has an empty body here. Adding one gives only a bare component that the
    /// code can find by type, while the SDK's own classes do camera, tracking or rendering work.
    /// </summary>
    public class KeepAliveAbstractBehaviour : MonoBehaviour { }
    public class MarkerAbstractBehaviour : MonoBehaviour { }
    public class MultiTargetAbstractBehaviour : MonoBehaviour { }
    public class ObjectTargetAbstractBehaviour : MonoBehaviour { }
    public class PropAbstractBehaviour : MonoBehaviour { }
    public class ReconstructionAbstractBehaviour : MonoBehaviour { }
    public class ReconstructionFromTargetAbstractBehaviour : MonoBehaviour { }
    public class SmartTerrainTrackerAbstractBehaviour : MonoBehaviour { }
    public class SurfaceAbstractBehaviour : MonoBehaviour { }
    public class TextRecoAbstractBehaviour : MonoBehaviour { }
    public class TurnOffAbstractBehaviour : MonoBehaviour { }
    public class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour { }
    public class VideoBackgroundAbstractBehaviour : MonoBehaviour { }
    public class VideoTextureRendererAbstractBehaviour : MonoBehaviour { }
    public class VirtualButtonAbstractBehaviour : MonoBehaviour { }
    public class WebCamAbstractBehaviour : MonoBehaviour { }
    public class WordAbstractBehaviour : MonoBehaviour { }
    public class ComponentFactoryStarterBehaviour : MonoBehaviour { }
    public class WireframeBehaviour : MonoBehaviour { }

    public class MaskOutAbstractBehaviour : MonoBehaviour
    {
        public Material maskMaterial;
    }

    public interface IUnityPlayer { }
    public class NullUnityPlayer : IUnityPlayer { }
    public class AndroidUnityPlayer : IUnityPlayer { }
    public class IOSUnityPlayer : IUnityPlayer { }
    public class PlayModeUnityPlayer : IUnityPlayer { }

    public class QCARAbstractBehaviour : MonoBehaviour
    {
        /// <summary>The player kept, for the host to read.</summary>
        public IUnityPlayer unityPlayer { get; private set; }

        public void SetUnityPlayerImplementation(IUnityPlayer implementation)
        {
            unityPlayer = implementation;
        }
    }

    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status
        {
            NOT_FOUND,
            DETECTED,
            TRACKED,
            EXTENDED_TRACKED
        }

        private readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
        private Status status;

        public string TrackableName { get; set; }

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
        {
            handlers.Add(handler);
        }

        /// <summary>The host's call: the camera finds or loses the target.</summary>
        public void SetStatus(Status newStatus)
        {
            Status previousStatus = status;
            status = newStatus;
            foreach (var handler in handlers.ToList())
            {
                handler.OnTrackableStateChanged(previousStatus, newStatus);
            }
        }
    }

    public class ImageTargetBehaviour : TrackableBehaviour { }
}
