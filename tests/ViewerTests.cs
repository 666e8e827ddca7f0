/*
 * Checks the viewer scene with one model, house, whose level parts are named house plus the level,
 * as in house 3DRDC. Each test builds the scene through Viewer, which resets the engine and runs
 * one frame. It then drives the scene with Program.Run command strings (track, click, drag, pinch,
 * back). Afterwards it reads back the two cameras, the model's renderers and colliders, the
 * PlayerPrefs keys trackStatus, nameModel and modeVR, and the buttons that GUI.drawn records. The
 * helpers turn those buttons into labels, with disabled ones marked, so one assertion checks both
 * which buttons show and which level is current.
 */
using System;
using System.Linq;
using UnityEngine;
using Vuforia;
using Xunit;

public class ViewerTests
{
    /// <summary>
    /// In these tests the buttons come out as Ground Floor, Second Floor, Roof whatever the order
    /// given here: 3DRDC is Ground Floor, 3D1 is Second Floor and 3DTOIT is Roof.
    /// </summary>
    private static readonly string[] ThreeLevels = { "3DRDC", "3DTOIT", "3D1" };

    /// <summary>The viewer scene as the example builds it, with the model "house", after a frame.</summary>
    private static GameObject Viewer(params string[] levels)
    {
        Host.Reset();
        Program.BuildViewer();
        GameObject target = Program.BuildTarget("house", levels);
        Scene.Frame();
        return target;
    }

    private static Camera Camera(string name) => GameObject.Find(name).GetComponent<Camera>();

    /// <summary>
    /// A disabled button reads, for example, Ground Floor (disabled), which marks the level already
    /// shown.
    /// </summary>
    private static string[] Buttons() => GUI.drawn.Where(e => e.kind == "Button").Select(e => e.enabled ? e.label : e.label + " (disabled)").ToArray();

    /// <summary>
    /// The two mode buttons are told apart by their English labels, which the invariant culture set
    /// by Host.Reset gives.
    /// </summary>
    private static string[] LevelButtons() => Buttons().Where(b => !b.StartsWith("manualmode") && !b.StartsWith("augmentedreality")).ToArray();

    /// <summary>
    /// Without the includeInactive flag only renderers on active objects count, and each is
    /// reported by its object's name.
    /// </summary>
    private static string[] Shown(GameObject target) => target.GetComponentsInChildren<Renderer>().Where(r => r.enabled).Select(r => r.gameObject.name).ToArray();

    /// <summary>Whether the target's renderers and colliders, inactive ones too, are all on, all off, or mixed.</summary>
    private static bool[] Switched(GameObject target) =>
        target.GetComponentsInChildren<Renderer>(true).Select(r => r.enabled).Concat(target.GetComponentsInChildren<Collider>(true).Select(c => c.enabled)).Distinct().ToArray();

    [Fact]
    public void TrackingSwitchesTheModelOnlyWhileTheARCameraIsOn()
    {
        GameObject target = Viewer(ThreeLevels);

        // Tracking with the AR camera on switches every renderer and collider on, and records the
        // status and the first level, house 3DRDC.
        Program.Run("track house TRACKED");
        Assert.Equal(new[] { true }, Switched(target));
        Assert.Equal(("TRACKED", "house 3DRDC"), (PlayerPrefs.GetString("trackStatus"), PlayerPrefs.GetString("nameModel")));

        // Losing the target switches everything off, empties nameModel and removes the level
        // buttons.
        Program.Run("track house NOT_FOUND");
        Assert.Equal(new[] { false }, Switched(target));
        Assert.Equal(("NOT_FOUND", ""), (PlayerPrefs.GetString("trackStatus"), PlayerPrefs.GetString("nameModel")));
        Assert.Empty(LevelButtons());

        // With the AR camera off, tracking still records the model and brings back the level
        // buttons, but it leaves the model hidden.
        Camera("Camera").enabled = false;
        Program.Run("track house TRACKED");
        Assert.Equal(new[] { false }, Switched(target));
        Assert.Equal("house 3DRDC", PlayerPrefs.GetString("nameModel"));
        Assert.Contains("Roof", LevelButtons());
    }

    [Fact]
    public void LevelButtonsLeaveExactlyOneLevelShown()
    {
        GameObject target = Viewer(ThreeLevels);
        Program.Run("track house TRACKED");
        // The first level is shown at the start, so its button is the disabled one.
        Assert.Equal(new[] { "Ground Floor (disabled)", "Second Floor", "Roof" }, LevelButtons());

        // A level button leaves only that level's renderer on, stores its name, disables its own
        // button and enables the others.
        Program.Run("click Roof");
        Assert.Equal(new[] { "house 3DTOIT" }, Shown(target));
        Assert.Equal("house 3DTOIT", PlayerPrefs.GetString("nameModel"));
        Assert.Equal(new[] { "Ground Floor", "Second Floor", "Roof (disabled)" }, LevelButtons());

        Program.Run("click Second Floor");
        Assert.Equal(new[] { "house 3D1" }, Shown(target));
        Assert.Equal("house 3D1", PlayerPrefs.GetString("nameModel"));
        Assert.Equal(new[] { "Ground Floor", "Second Floor (disabled)", "Roof" }, LevelButtons());

        Program.Run("click manualmode");
        Assert.Empty(LevelButtons());
    }

    [Theory]
    [InlineData(new[] { "3DRDC", "3DTOIT" }, new[] { "Ground Floor (disabled)", "Roof" })]
    [InlineData(new[] { "3DRDC" }, new string[0])]
    public void FewerLevelsDrawFewerButtons(string[] levels, string[] buttons)
    {
        // Two levels give two buttons, and a single level gives none at all.
        Viewer(levels);
        Program.Run("track house TRACKED");
        Assert.Equal(buttons, LevelButtons());

        // The same buttons appear when the target is found again while the AR camera is off.
        Camera("Camera").enabled = false;
        Program.Run("track house NOT_FOUND");
        Program.Run("track house TRACKED");
        Assert.Equal(buttons, LevelButtons());
    }

    [Fact]
    public void ManualViewSwapsTheCamerasAndBackToARRestoresTheModel()
    {
        Viewer(ThreeLevels);
        Camera ar = Camera("Camera"), manual = Camera("CameraVR");
        GameObject model = GameObject.Find("house 3DRDC");
        // Before any tracking no button is drawn, not even the mode buttons.
        Assert.Empty(Buttons());

        Program.Run("track house TRACKED");
        Program.Run("click manualmode");
        // The manual view turns the AR camera off and CameraVR on, and sets modeVR to 1. Going
        // back to AR reverses all three.
        Assert.Equal((false, true, 1), (ar.enabled, manual.enabled, PlayerPrefs.GetInt("modeVR")));
        Program.Run("drag 30");
        Program.Run("click augmentedreality");
        Assert.Equal((true, false, 0), (ar.enabled, manual.enabled, PlayerPrefs.GetInt("modeVR")));
        // Back in AR, the drag's rotation is undone and the model is shown again.
        Assert.Equal(new Quaternion(0, 0, 0, 1), model.transform.rotation);
        Assert.True(model.GetComponent<Renderer>().enabled);

        // If the target is lost while in the manual view, returning to AR leaves the model hidden.
        Program.Run("click manualmode");
        Program.Run("track house NOT_FOUND");
        Program.Run("click augmentedreality");
        Assert.False(model.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void GesturesZoomAndTurnOnlyInTheManualView()
    {
        Viewer(ThreeLevels);
        Camera manual = Camera("CameraVR");
        Transform model = GameObject.Find("house 3DRDC").transform;
        Program.Run("track house TRACKED");
        // In the AR view, pinch and drag change nothing: the manual camera keeps 60 degrees and
        // the model keeps its identity rotation.
        Program.Run("pinch 40");
        Program.Run("drag 30");
        Assert.Equal(60, manual.fieldOfView);
        Assert.Equal(new Quaternion(0, 0, 0, 1), model.rotation);

        Program.Run("click manualmode");
        Program.Run("pinch 40");
        // The values fit a change of half the pinch, with positive pinches zooming in. 60 − 40/2 =
        // 40. Then 40 + 280/2 = 180 is held to 179.9, and 179.9 − 500 is held to 0.1.
        Assert.Equal(40, manual.fieldOfView);
        Program.Run("pinch -280");
        Assert.Equal(179.9f, manual.fieldOfView);
        Program.Run("pinch 1000");
        Assert.Equal(0.1f, manual.fieldOfView);
        // With an orthographic camera the pinch moves orthographicSize instead, with the same
        // lower bound of 0.1.
        manual.orthographic = true;
        Program.Run("pinch -100");
        Assert.Equal(55, manual.orthographicSize);
        Program.Run("pinch 1000");
        Assert.Equal(0.1f, manual.orthographicSize);

        Program.Run("drag 30");
        // A turn by θ about the vertical axis gives y = sin(θ/2) and w = cos(θ/2), so 2·atan2(y,
        // w) in degrees gives back 30. Zero x and z show that the drag does not tilt the model.
        Assert.Equal(30, 2 * Math.Atan2(model.rotation.y, model.rotation.w) * 180 / Math.PI, 3);
        Assert.Equal(0, model.rotation.x, 6);
        Assert.Equal(0, model.rotation.z, 6);
    }

    [Fact]
    public void BackClosesTheActivity()
    {
        Viewer(ThreeLevels);
        // Program.Start returns the activity object, and the back command is expected to set its
        // closed flag.
        var activity = Program.Start(new string[0]);
        Program.Run("back");
        Assert.True(activity.closed);
    }
}
