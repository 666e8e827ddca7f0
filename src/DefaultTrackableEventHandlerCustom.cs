/*
 * Shows or hides the models under an image target as tracking changes, and draws buttons that
 * switch which child model is active. Awake gathers the descendants tagged "3DRDC", "3DTOIT" and
 * "3D1" into fixed slots, and Start registers this handler and looks up the scene object named
 * "Camera". On each tracking change, OnTrackableStateChanged writes the status and the shown
 * model's name to PlayerPrefs. It toggles renderers and colliders only while that camera is
 * enabled, and it sets displayLevels, which OnGUI reads to decide whether to draw. _current is
 * shared by the callback and OnGUI as the index of the shown model.
 */
using UnityEngine;

/// <summary>
/// A custom handler that implements the ITrackableEventHandler interface.
/// </summary>
public class DefaultTrackableEventHandlerCustom : MonoBehaviour, 
Vuforia.ITrackableEventHandler
{

    #region PUBLIC_MEMBER_VARIABLES
    public Vuforia.TrackableBehaviour.Status trackStatus;
    #endregion // PUBLIC_MEMBER_VARIABLES


    #region PRIVATE_MEMBER_VARIABLES

    private Vuforia.TrackableBehaviour mTrackableBehaviour;
    /// <summary>
    /// Index into imageTargetsAugment of the shown model; it starts at 0, the "3DRDC" slot.
    /// </summary>
    int _current;

    /// <summary>
    /// Slot 0 holds "3DRDC", 1 "3DTOIT" and 2 "3D1"; the length is the number of descendants whose
    /// tag begins with "3D".
    /// </summary>
    private GameObject[] imageTargetsAugment;

    /// <summary>
    /// True only while the target is found and more than one slot exists; OnGUI draws nothing while
    /// it is false.
    /// </summary>
    private bool displayLevels;


    private Camera ARcam;


    void Awake()
    {


        //recup état d'origine de l'object (3D,esp_client etc...)
        Transform[] tabObject = GetComponentsInChildren<Transform>(true);
        // Passing true to GetComponentsInChildren includes inactive children and this object
        // itself, so models that start hidden are still counted.
        int sizeObjet = 0;

        //On compte le nb d'object 3D dans le prefab
        foreach (Transform elem in tabObject)
        {
            // Any tag with the "3D" prefix enlarges the array, but only the three exact tags below
            // fill a slot, so any other slot stays null.
            if (elem.gameObject.tag.StartsWith("3D"))
                sizeObjet++;
        }

        imageTargetsAugment = new GameObject[sizeObjet];

        //on recupère l'object correpondant a utilisation de la réalité augmentée
        foreach (Transform elem in tabObject)
        {
            // Slots are fixed by tag, not by hierarchy order; a prefab with only "3DRDC" and
            // "3DTOIT" gets length 2 with slots 0 and 1 filled.
            if (elem.gameObject.tag == "3DRDC")
                imageTargetsAugment.SetValue(elem.gameObject, 0);

            if (elem.gameObject.tag == "3DTOIT")
                imageTargetsAugment.SetValue(elem.gameObject, 1);

            if (elem.gameObject.tag == "3D1")
                imageTargetsAugment.SetValue(elem.gameObject, 2);

        }

        //fin recup état d'origine de l'object (3D,esp_client etc...)


    }
    #endregion // PRIVATE_MEMBER_VARIABLES



    #region UNTIY_MONOBEHAVIOUR_METHODS

    void Start()
    {
        //Recup de l'object Image Target pour event Handler
        mTrackableBehaviour = GetComponent<Vuforia.ImageTargetBehaviour>();
        // Without an ImageTargetBehaviour no callback is registered, so nothing is ever shown or
        // hidden by this script.
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }


        //recup de l'object ARcam pour gestion des niveaux
        ARcam = GameObject.Find("Camera").GetComponent<Camera>();
        if (ARcam == null)
        {
            Debug.LogError("ARCam NULL");
        }
        //fin recup de l'object ARcam pour gestion des niveaux


    }

    void Update()
    {
    }


    #endregion // UNITY_MONOBEHAVIOUR_METHODS

    #region PUBLIC_METHODS

    /// <summary>
    /// Implementation of the ITrackableEventHandler function called when the
    /// tracking state changes.
    /// </summary>
    public void OnTrackableStateChanged(
        Vuforia.TrackableBehaviour.Status previousStatus,
        Vuforia.TrackableBehaviour.Status newStatus)
    {


        // Stores the enum name, such as "TRACKED", for readers of the "trackStatus" key.
        PlayerPrefs.SetString("trackStatus", newStatus.ToString());

        ARcam = GameObject.Find("Camera").GetComponent<Camera>();
        // While the camera is disabled, renderers and colliders keep their current state; only
        // nameModel and displayLevels follow tracking.
        if (ARcam.enabled){

            // EXTENDED_TRACKED counts as found here, so a target tracked by extended tracking
            // keeps its models visible.
            if (newStatus == Vuforia.TrackableBehaviour.Status.DETECTED ||
            newStatus == Vuforia.TrackableBehaviour.Status.TRACKED ||
            newStatus == Vuforia.TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                
                OnTrackingFound();
              
            }
            else
            {
                OnTrackingLost();


            }
        }else
        {
            if (newStatus == Vuforia.TrackableBehaviour.Status.DETECTED ||
            newStatus == Vuforia.TrackableBehaviour.Status.TRACKED ||
            newStatus == Vuforia.TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                PlayerPrefs.SetString("nameModel", imageTargetsAugment[_current].name);

                // Gives the same result as OnTrackingFound: true only with two or three slots.
                displayLevels = imageTargetsAugment.Length > 1;
            }else
            {
                displayLevels = false;
                PlayerPrefs.SetString("nameModel", string.Empty);

            }
        }                

    }
    #endregion // PUBLIC_METHODS


    #region PRIVATE_METHODS

    private void OnTrackingFound()
    {
        // Inactive children are included, so models hidden by OnGUI get their renderers enabled
        // too, but they stay invisible because their GameObject is inactive.
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
        // Enable rendering:
        foreach (Renderer component in rendererComponents)
        {
            component.enabled = true;
        }

        // Enable colliders:
        foreach (Collider component in colliderComponents)
        {
            component.enabled = true;
        }



        if (imageTargetsAugment.Length >1){
            displayLevels = true;
        }

        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
        PlayerPrefs.SetString("nameModel", imageTargetsAugment[_current].name);



    }


    private void OnTrackingLost()
    {
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
        // Disable rendering:
        foreach (Renderer component in rendererComponents)
        {
            component.enabled = false;
        }

        // Disable colliders:
        foreach (Collider component in colliderComponents)
        {
            component.enabled = false;
        }

        displayLevels = false;
        // An empty nameModel tells PlayerPrefs readers that no model is in view.
        PlayerPrefs.SetString("nameModel", string.Empty);


        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
    }

    #endregion // PRIVATE_METHODS



    void OnGUI()
    {
        // GetInt returns 0 when "modeVR" was never set, so the buttons show by default.
        if (displayLevels && PlayerPrefs.GetInt("modeVR") == 0)
        {
            int heightBtn = Screen.height / 8;
            // The screen is split into three columns; at 1080x1920 each button is 350x240 px at
            // the bottom, placed at x 0, 365 and 730.
            int widthBtn = ((Screen.width / 3) - 10);
            GUIStyle smallFontListMap = new GUIStyle(GUI.skin.button);
            smallFontListMap.fontSize = 23;


            //Fonction displaying RDC

                

            GUI.enabled = _current != 0;
            // GUI.enabled greys out the button of the model already shown; the label comes from
            // the Traduction dictionary.
            if (GUI.Button(new Rect(0, Screen.height - heightBtn, widthBtn, heightBtn), Traduction.Instance.dico["rdc"], smallFontListMap))
            {
                _current = 0;

                // Every slot is deactivated before the chosen one is activated, so exactly one
                // model stays active and nameModel matches it.
                foreach (var target in imageTargetsAugment)
                {
                    target.SetActive(false);
                }
                PlayerPrefs.SetString("nameModel", imageTargetsAugment[_current].name);
                imageTargetsAugment[_current].SetActive(true);
            }


            //Fonction displaying level
            if (imageTargetsAugment.Length == 3)
            {
                // The middle button appears only with three slots and selects the last slot,
                // "3D1".
                GUI.enabled = _current != imageTargetsAugment.Length - 1;
                if (GUI.Button(new Rect((Screen.width / 3) + 5, Screen.height - heightBtn, widthBtn, heightBtn), Traduction.Instance.dico["etage"], smallFontListMap))
                {
                    _current = imageTargetsAugment.Length - 1;

                    foreach (var target in imageTargetsAugment)
                    {
                        target.SetActive(false);
                    }

                    PlayerPrefs.SetString("nameModel", imageTargetsAugment[_current].name);
                    imageTargetsAugment[_current].SetActive(true);
                }
            }



            //Fonction displaying Roof
            GUI.enabled = _current != 1;
            // The right-hand button selects slot 1, "3DTOIT".
            if (GUI.Button(new Rect(Screen.width - widthBtn, Screen.height - heightBtn, widthBtn, heightBtn), Traduction.Instance.dico["toit"], smallFontListMap))
            {
                _current = 1;

                foreach (var target in imageTargetsAugment)
                {
                    target.SetActive(false);
                }
                PlayerPrefs.SetString("nameModel", imageTargetsAugment[_current].name);
                imageTargetsAugment[_current].SetActive(true);
            }


        }
    }



}
