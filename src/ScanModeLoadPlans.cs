using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;

/// <summary>
/// 
/// Unity Level 0000 scipt that:
/// - Start NativeActivity
/// - get models name from Java array
/// - download from server urls in this array
/// </summary>
public class ScanModeLoadPlans : MonoBehaviour
{
    /// <summary>
    /// Starts at 1 so that the "(0/N)" text never shows a zero total before the list is read.
    /// </summary>
    int totalModel=1;
    
    //Array containing client and models names
    private string[] listModels = new string[0];
    
    private float barDisplay;

    private string modelDownloading = "";

    private int modelLoaded;
    
    
    //Loading bar width
    private int progressWidth;
    
    //Loading bar height
    private int progressHeight;
    
    //Loading bar position
    private Vector2 pos;

    //Loading bar size
    private Vector2 size;
    
    //Loader propertie
    private Texture progressBarEmpty;
    private Texture progressBarFull;
    
    //Flag for loading bar visibility 
    private bool downloaded;

    //Loader properties
    private GUIStyle centeredStyle;
    
    private string loadingModelText;
    
    //Server adress to get assets from
    string URL = "https://models.example/asset/unity5.2.0/";

    /// <summary>
    /// Unity function - starting on launch (run once)
    /// - delete all cache from the app to prevent bad images displaying
    /// - start a Native android display (for loading without camera feed
    /// - download each model with name model (as packages are 2unity/client )
    /// - load datasets / prefab in cache 
    /// - redirect to next level ( scan viewer )
    /// 
    /// 
    /// </summary>
    IEnumerator Start()
    {

        // This also clears modeVR, trackStatus and nameModel, so every run starts from the
        // defaults.
        PlayerPrefs.DeleteAll();
        //Start Native Activity
        Handheld.StartActivityIndicator();

        // Yields one frame so the activity indicator is shown before the blocking Java call.
        yield return new WaitForSeconds(0);


        //Get all clients and their models
        getModelsName();
        Vuforia.ObjectTracker objectTracker = Vuforia.TrackerManager.Instance.GetTracker<Vuforia.ObjectTracker>();
        
        // Filled by getModelsName; it stays empty when the Java array is null.
        totalModel = listModels.Length;

        //Loop in all models
        foreach (string model in listModels)
        {
                        
            //Get name of the model
            string[] explode = model.Split('/');
            string client = explode[0];
            // Each entry must be "client/model"; the files on disk are named by the model alone.
            string modelName = explode[1];
            modelDownloading = modelName;
            //Load from server if model not already downloaded
            if (!System.IO.File.Exists(Application.persistentDataPath + "/" + modelName + ".dat")
                || !System.IO.File.Exists(Application.persistentDataPath + "/" + modelName + ".xml"))
            {
                
                // A download happens when either file is missing, and then both are fetched; each
                // one that arrives overwrites its file.
                WWW request = new WWW(URL + model + ".dat");
                yield return request;
                if (string.IsNullOrEmpty(request.error))
                    System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + modelName + ".dat", request.bytes);
                else
                    Debug.LogError(request.error);

                
                request = new WWW(URL + model + ".xml");
                yield return request;
                if (string.IsNullOrEmpty(request.error))
                    System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + modelName + ".xml", request.bytes);
                else
                    Debug.LogError(request.error);
                    
            }


            //Check if the dataset exist in cache
            if (Vuforia.DataSet.Exists(Application.persistentDataPath + "/" + modelName + ".xml",
                                      Vuforia.QCARUnity.StorageType.STORAGE_ABSOLUTE))
            {
                //Load dataset
                Vuforia.DataSet dataSet = objectTracker.CreateDataSet();
                if (dataSet.Load(Application.persistentDataPath + "/" + modelName + ".xml",
                                 Vuforia.QCARUnity.StorageType.STORAGE_ABSOLUTE))
                {
                    objectTracker.ActivateDataSet(dataSet);
                }
                else
                {
                    Debug.LogError("Failed to load data set " + Application.persistentDataPath + "/" + modelName + ".xml.");
                    // Stops the whole loop: the remaining models, the loading-bar end flag and the
                    // next scene are all skipped.
                    yield break;
                }
            }else
            {
                Debug.LogError("NO DATASET!!!!!!!!!!!!!!!!!!!!!!!!"); 
            }

            //Load prefab in cache

            WWW www = WWW.LoadFromCacheOrDownload(URL + model + ".unity3d", 1);
            yield return www;

            AssetBundle bundle = www.assetBundle;
               
           
            if (bundle != null)
                bundle.LoadAllAssets();
            else
                Debug.LogError(www.error);
            
            // The scene inside the bundle must be named exactly after the model. Loading it
            // additively keeps the scenes loaded earlier.
            AsyncOperation op = Application.LoadLevelAdditiveAsync(modelName);                             
            yield return op;
            modelLoaded++;
            // The float cast avoids integer division: 2 of 4 gives 0.5, not 0.
            barDisplay = (float)modelLoaded/totalModel;
        }

        //Trigger on for loading bar
        downloaded = true;


        //Load next scene
        Application.LoadLevelAsync("scanModeEndPoint");
        
    }

    void Update()
    {
    }

        
        /// <summary>
        /// Call Java NativeActivity
        /// call method to retrieve array containing url of the models
        /// </summary>
    void getModelsName()
    {
            
        AndroidJavaClass cls_request = new AndroidJavaClass("com.miterel.virtual.plan.VirtualPlanNativeActivity");
            
        AndroidJavaObject arrayContent = cls_request.CallStatic<AndroidJavaObject>("getModelsArray");
        // A zero raw pointer means Java returned null, and listModels is left empty.
        if (arrayContent.GetRawObject() != System.IntPtr.Zero)
        {
            listModels = AndroidJNIHelper.ConvertFromJNIArray<string[]>(arrayContent.GetRawObject());
        }
        // Explicit calls to destructors
        arrayContent.Dispose();
            
        cls_request.Dispose();
        // End explicit destructor calls 
    }



    /// <summary>
    /// Simple loading bar
    /// </summary>
    void OnGUI()
    {
        if (!downloaded)
        {
            int width = Screen.width / 2;
            int height = Screen.height / 8;
            
            //Display loading bar in the middle of the screen
            pos = new Vector2(Screen.width / 2 - width / 2, Screen.height / 2 - height / 2); 
            size = new Vector2(width, height);

            if (centeredStyle == null)
            {
                // The returned style is the skin's shared Label style, so these settings affect
                // every default label. GUI.skin is only usable inside OnGUI, which is why this is
                // set up here.
                centeredStyle = GUI.skin.GetStyle("Label");
                centeredStyle.alignment = TextAnchor.MiddleCenter;
                centeredStyle.fontSize = 23;
                

            }


            loadingModelText = Traduction.Instance.dico["chargement"]+" "+modelDownloading+" ("+modelLoaded+"/"+totalModel+")";

            //Contour of loading bar
            GUI.BeginGroup(new Rect(pos.x, pos.y, size.x, size.y));
            GUI.Box(new Rect(0, 0, size.x, size.y), progressBarEmpty);
            GUI.Label(new Rect(0, 0, size.x, size.y), loadingModelText, centeredStyle);
            
            //Full part of loading bar
            GUI.BeginGroup(new Rect(0, 0, size.x * barDisplay, size.y));
            GUI.Box(new Rect(0, 0, size.x, size.y), progressBarFull);

            GUI.EndGroup();
            GUI.EndGroup();
        }



            

    }



}
