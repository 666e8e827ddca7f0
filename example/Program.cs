// The host: it plays the phone for the scripts in src/ (the Android activity, the camera seeing a
// target, the user's touches) and builds the scenes that the engine would load.
//   dotnet run --project example -- CLIENT/MODEL ...
// then, one a line: track MODEL STATUS, click LABEL, pinch PIXELS, drag PIXELS, back.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using com.miterel.@virtual.plan;
using com.unity3d.player;
using UnityEngine;
using Vuforia;

/// <summary>
/// Drives the scripts the way a phone would. Start fakes the Android activity with the command-line
/// models. Load runs the loading scene frame by frame until no coroutine is left, and BuildViewer
/// adds the viewer scene's cameras, manager and one image target per loaded model level. Main then
/// turns each input line into a tracking change, a GUI click, touches or a key through Run, and
/// prints Describe's screen after each step. State passes between these methods only through the
/// engine's statics (Scene.objects, GUI.click, Input.touches and keysDown, PlayerPrefs,
/// Application.loadedLevels). Start has to come before Load so everything is set before any script
/// runs, and BuildViewer after Load, since it reads the levels loaded.
/// </summary>
public static class Program
{
    /// <summary>
    /// Returns 1 when the loading scene never loaded scanModeEndPoint; otherwise returns 0 once
    /// input ends or a script has called closeActivity on the activity.
    /// </summary>
    public static int Main(string[] args)
    {
        VirtualPlanNativeActivity activity = Start(args);
        Console.WriteLine("persistentDataPath: " + Application.persistentDataPath);
        if (!Load())
        {
            return 1;
        }
        BuildViewer();
        // One frame before the first screen is printed, so the viewer's new behaviours have had
        // Start and OnGUI and the screen shows what they draw.
        Scene.Frame();
        Console.Write(Describe());
        string line;
        while (!activity.closed && (line = Console.ReadLine()) != null)
        {
            // A bad command, such as an unknown model name or a number that does not parse, prints
            // "? " and its message; the loop goes on and the screen is still printed.
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("? " + e.Message);
            }
            Console.Write(Describe());
        }
        return 0;
    }

    /// <summary>An Android phone whose activity hands over these models.</summary>
    public static VirtualPlanNativeActivity Start(string[] models)
    {
        Application.platform = RuntimePlatform.Android;
        VirtualPlanNativeActivity.models = models;
        var activity = new VirtualPlanNativeActivity();
        UnityPlayer.currentActivity = activity;
        return activity;
    }

    /// <summary>The loading scene, run until its coroutine ends; true when scanModeEndPoint loaded.</summary>
    public static bool Load()
    {
        // AddComponent runs Awake at once, but Start and any coroutine it returns only begin with
        // the first Scene.Frame.
        new GameObject("ScanModeLoadPlans").AddComponent<ScanModeLoadPlans>();
        string shown = null;
        // A do-while, so at least one frame runs before coroutineCount is read: before that frame
        // no coroutine has started, the count is 0, and a plain while loop would end at once.
        do
        {
            Scene.Frame();
            string screen = Describe();
            // Printed only when it changes, so frames spent waiting add no output.
            if (screen != shown)
            {
                Console.Write(shown = screen);
            }
        }
        while (Scene.coroutineCount > 0);
        Console.WriteLine("levels loaded: " + string.Join(", ", Application.loadedLevels));
        return Application.loadedLevels.Contains("scanModeEndPoint");
    }

    /// <summary>The scanModeEndPoint scene, with an image target for each model level loaded.</summary>
    public static void BuildViewer()
    {
        var camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<QCARBehaviour>();
        new GameObject("CameraVR").AddComponent<Camera>();
        new GameObject("ScanModeManager").AddComponent<ScanModeManager>();
        // Every loaded level other than scanModeEndPoint is taken as a model name and gets a
        // target of its own.
        foreach (string model in Application.loadedLevels.Where(level => level != "scanModeEndPoint"))
        {
            BuildTarget(model, "3DRDC", "3DTOIT", "3D1");
        }
    }

    /// <summary>An image target with a child for each level tag; the first level is active, nothing renders yet.</summary>
    public static GameObject BuildTarget(string model, params string[] levelTags)
    {
        var target = new GameObject(model);
        target.AddComponent<ImageTargetBehaviour>().TrackableName = model;
        target.AddComponent<MeshRenderer>();
        target.AddComponent<MeshFilter>();
        target.AddComponent<TurnOffBehaviour>();
        foreach (string tag in levelTags)
        {
            // For a model M the children are "M 3DRDC", "M 3DTOIT" and "M 3D1", each tagged with
            // its tag.
            var level = new GameObject(model + " " + tag) { tag = tag };
            level.transform.parent = target.transform;
            // Renderer and collider start disabled, and only the first tag's child is active, so
            // nothing renders until a script turns them on.
            level.AddComponent<MeshRenderer>().enabled = false;
            level.AddComponent<Collider>().enabled = false;
            level.SetActive(tag == levelTags[0]);
        }
        // Added last because AddComponent calls Awake at once, and the level children are then
        // already under the target when Awake runs.
        target.AddComponent<DefaultTrackableEventHandlerCustom>();
        return target;
    }

    /// <summary>One command, and the frames it takes.</summary>
    public static void Run(string command)
    {
        // Empty entries are dropped, so extra spaces are harmless; an empty line has no first word
        // and falls through to the help text.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "track":
                // The `t &&` test uses the engine's bool conversion to skip objects without an
                // ImageTargetBehaviour. First throws when no target has that name, and Enum.Parse
                // throws on a status name it does not know, matched with exact case.
                Scene.objects.Select(o => o.GetComponent<ImageTargetBehaviour>()).First(t => t && t.TrackableName == words[1])
                    .SetStatus(Enum.Parse<TrackableBehaviour.Status>(words[2]));
                Scene.Frame();
                break;
            case "click":
                // The rest of the line is the label, so "click Next page" clicks "Next page". The
                // first frame's OnGUI receives the click, which Frame then clears; the second
                // frame draws the screen that follows from it.
                GUI.click = string.Join(" ", words.Skip(1));
                Scene.Frame();
                Scene.Frame();
                break;
            case "pinch":
                // Each finger moves half of PIXELS outward. For pinch 100 they end at 350 and 730
                // with deltas -50 and +50, so they were 280 apart and are now 380, 100 more; a
                // negative value brings them together.
                float apart = float.Parse(words[1], CultureInfo.InvariantCulture) / 2;
                Input.touches = new[] { Finger(0, 400 - apart, -apart, TouchPhase.Moved), Finger(1, 680 + apart, apart, TouchPhase.Moved) };
                Scene.Frame();
                break;
            case "drag":
                float moved = float.Parse(words[1], CultureInfo.InvariantCulture);
                // Three frames with one finger at 540 + PIXELS: Began with no delta, Moved with
                // the whole distance, Ended with none. For drag 30 the finger stays at 570 and
                // moves 30 in the middle frame.
                foreach (var (phase, delta) in new[] { (TouchPhase.Began, 0f), (TouchPhase.Moved, moved), (TouchPhase.Ended, 0f) })
                {
                    Input.touches = new[] { Finger(0, 540 + moved, delta, phase) };
                    Scene.Frame();
                }
                break;
            case "back":
                // Frame empties keysDown at its end, so Escape counts as pressed for this one
                // frame only.
                Input.keysDown.Add(KeyCode.Escape);
                Scene.Frame();
                break;
            default:
                Console.WriteLine("commands: track MODEL STATUS, click LABEL, pinch PIXELS, drag PIXELS, back");
                break;
        }
    }

    private static Touch Finger(int fingerId, float x, float deltaX, TouchPhase phase)
    {
        // Every finger sits at y 960 and moves only along x.
        return new Touch { fingerId = fingerId, position = new Vector2(x, 960), deltaPosition = new Vector2(deltaX, 0), phase = phase };
    }

    /// <summary>The screen: the GUI drawn, what renders, the cameras, the model's turn, the PlayerPrefs.</summary>
    private static string Describe()
    {
        var text = new StringBuilder("--\n");
        foreach (GUI.Element e in GUI.drawn)
        {
            text.AppendLine($"  {e.kind} \"{e.label}\" at {e.rect.x},{e.rect.y} size {e.rect.width}x{e.rect.height}{(e.enabled ? "" : " (disabled)")}");
        }
        // An object is listed when it is active in the hierarchy and its first Renderer is
        // enabled, so a level child appears once a script enables its renderer.
        var rendering = Scene.objects.Where(o => o.activeInHierarchy && o.GetComponent<Renderer>() is Renderer r && r.enabled).Select(o => o.name);
        if (rendering.Any())
        {
            text.AppendLine("  renders: " + string.Join(", ", rendering));
        }
        // GameObject.Find only sees active objects, so the camera line is left out while either
        // camera's object is inactive.
        Camera ar = GameObject.Find("Camera")?.GetComponent<Camera>(), manual = GameObject.Find("CameraVR")?.GetComponent<Camera>();
        if (ar && manual)
        {
            text.AppendLine($"  Camera {(ar.enabled ? "on" : "off")}, CameraVR {(manual.enabled ? "on" : "off")} (field of view {manual.fieldOfView})");
        }
        // The model is the active object named by the PlayerPrefs key nameModel.
        GameObject model = GameObject.Find(PlayerPrefs.GetString("nameModel"));
        if (model)
        {
            Quaternion q = model.transform.rotation;
            // 2·atan2(y, w) in degrees is the turn when the rotation is about Y alone: q = (0,
            // 0.7071, 0, 0.7071) gives 2 × 45 = 90.
            text.AppendLine($"  {model.name} turned {Math.Round(2 * Math.Atan2(q.y, q.w) * 180 / Math.PI, 1)} degrees about Y");
        }
        if (PlayerPrefs.values.Any())
        {
            text.AppendLine("  PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
        }
        return text.ToString();
    }
}
