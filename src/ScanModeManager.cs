/*
 * Lets the user switch between an AR camera and a manual camera that they drive by touch, keeping
 * the current mode in the PlayerPrefs key "modeVR". OnGUI draws the two mode buttons. Entering
 * manual mode looks up the model named by the PlayerPrefs key "nameModel" and saves its rotation.
 * While the manual camera is enabled, Update turns a two-finger pinch into zoom and a one-finger
 * horizontal drag into model rotation. Leaving manual mode restores the saved rotation and hides
 * the model unless "trackStatus" reads "TRACKED".
 */
using UnityEngine;

public class ScanModeManager : MonoBehaviour
{
    /// <summary>
    /// camAR is the scene object "Camera" and cam is "CameraVR"; each mode switch enables one and
    /// disables the other.
    /// </summary>
    private Camera camAR, cam;
    private GameObject model;
    /// <summary>
    /// Rotation captured on entering manual mode and written back on leaving, so drag rotations do
    /// not carry over into AR view.
    /// </summary>
    private Quaternion rotation;
    private Texture2D arMode, vrMode;
    private float perspectiveZoomSpeed = 0.5f;
    private float orthoZoomSpeed = 0.5f;
    private float rotationRate = 1f;
    /// <summary>
    /// Holds the fingerId of the touch that began the current drag; -1 means no finger is being
    /// followed.
    /// </summary>
    private int ScrollTouchID = -1;

    void Start()
    {
        // Resets to AR mode on every start, so a "modeVR" value left from an earlier run cannot
        // open the scene in manual mode.
        PlayerPrefs.SetInt("modeVR", 0);
        camAR = GameObject.Find("Camera").GetComponent<Camera>();
        cam = GameObject.Find("CameraVR").GetComponent<Camera>();
        cam.enabled = false;
        // Resource names come from the Traduction dictionary, so the system language selects which
        // button images load.
        arMode = Resources.Load(Traduction.Instance.dico["imageAR"]) as Texture2D;
        vrMode = Resources.Load(Traduction.Instance.dico["imageVR"]) as Texture2D;
        Resources.UnloadUnusedAssets();
        HideModel();
    }

    void Update()
    {
        // Escape is the Android back key; it calls "closeActivity" on the current Unity activity
        // through the Java bridge.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AndroidJavaObject unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            unityActivity.Call("closeActivity");
        }

        // If there are two touches on the device...
        if (Input.touchCount == 2)
        {
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Positive when the fingers move closer, which enlarges the view. For example, a gap
            // going from 300 to 250 pixels gives 50, which adds 25 degrees of field of view.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            if (cam.enabled)
            {
                if (cam.orthographic)
                {
                    cam.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
                    cam.orthographicSize = Mathf.Max(cam.orthographicSize, 0.1f);
                }
                else
                {
                    cam.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
                    cam.fieldOfView = Mathf.Clamp(cam.fieldOfView, 0.1f, 179.9f);
                }
            }

        }
        else if (cam.enabled && Input.touchCount == 1)
        {
            Touch touch1 = Input.GetTouch(0);
            // A new finger is taken as the drag finger only when no other finger is already being
            // followed.
            if (touch1.phase == TouchPhase.Began && ScrollTouchID == -1)
            {
                ScrollTouchID = touch1.fingerId;
            }
            if (touch1.phase == TouchPhase.Ended || touch1.phase == TouchPhase.Canceled)
            {
                ScrollTouchID = -1;
            }
            if (touch1.phase == TouchPhase.Moved && touch1.fingerId == ScrollTouchID)
            {
                // Only horizontal movement counts: a 10-pixel move turns the model 10 degrees
                // about its own Y axis.
                model.transform.Rotate(0, touch1.deltaPosition.x * rotationRate, 0, Space.Self);
            }
        }
    }

    void OnGUI()
    {
        // Buttons are centred vertically at Screen.height/2 - 64, one on each screen edge.
        int heightBtn = 128, widthBtn = 250;
        GUI.enabled = true;

        if (PlayerPrefs.GetInt("modeVR") == 1)
        {

            if (GUI.Button(new Rect(0, Screen.height / 2 - heightBtn / 2, widthBtn, heightBtn), arMode))
            {
                PlayerPrefs.SetInt("modeVR", 0);
                cam.enabled = false;
                model.transform.rotation = rotation;

                // If the marker is still tracked, the model stays visible in AR view.
                if (PlayerPrefs.GetString("trackStatus") != "TRACKED")
                {
                    HideModel();
                }

                camAR.enabled = true;
            }
            // The button for the current mode is drawn disabled as a greyed indicator; GUI.enabled
            // is set back to true at the start of each OnGUI call.
            GUI.enabled = false;
            GUI.Button(new Rect(Screen.width - widthBtn, Screen.height / 2 - heightBtn / 2, widthBtn, heightBtn), vrMode);
        }
        else if (PlayerPrefs.GetString("nameModel") != string.Empty)
        {

            if (GUI.Button(new Rect(Screen.width - widthBtn, Screen.height / 2 - heightBtn / 2, widthBtn, heightBtn), vrMode))
            {
                PlayerPrefs.SetInt("modeVR", 1);
                camAR.enabled = false;
                cam.enabled = true;
                model = GameObject.Find(PlayerPrefs.GetString("nameModel"));
                rotation = model.transform.rotation;
            }

            GUI.enabled = false;
            GUI.Button(new Rect(0, Screen.height / 2 - heightBtn / 2, widthBtn, heightBtn), arMode);
        }
    }

    void HideModel()
    {
        if (model != null)
        {
            // Disables every renderer in the hierarchy, the root's own included.
            Renderer[] rl = model.GetComponentsInChildren<Renderer>();
            foreach (Renderer r in rl)
            {
                r.enabled = false;
            }
        }
    }
}
