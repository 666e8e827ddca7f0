/*
 * Checks start-up loading against two temporary folders: one plays the server, and WWW_SERVER
 * names it as a file URI; the other is Application.persistentDataPath, where fetched datasets are
 * kept. Each test writes model files under the server folder, passes the model paths to
 * Program.Start and calls Program.Load. It then checks Load's result, the levels loaded in order,
 * the files copied, the datasets the ObjectTracker has active, and the loading text captured from
 * the console. The constructor resets the engine and sends Console output and errors into one
 * StringWriter. Dispose puts the original writers back and clears WWW_SERVER.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Vuforia;
using Xunit;

public class LoadingTests : IDisposable
{
    /// <summary>
    /// DataSet.Load only needs well-formed XML to succeed, so a single image target named t is
    /// enough for every model.
    /// </summary>
    private const string Dataset = "<QCARConfig><Tracking><ImageTarget name=\"t\" size=\"1 1\" /></Tracking></QCARConfig>";
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own empty server and data
    /// folders.
    /// </summary>
    private readonly string server = Directory.CreateTempSubdirectory().FullName;
    private readonly string data = Directory.CreateTempSubdirectory().FullName;
    /// <summary>
    /// The console writers are kept here so that Dispose can restore them after the constructor has
    /// replaced them.
    /// </summary>
    private readonly TextWriter output = Console.Out, errors = Console.Error;
    private readonly StringWriter console = new StringWriter();

    public LoadingTests()
    {
        Host.Reset();
        Environment.SetEnvironmentVariable("WWW_SERVER", new Uri(server).AbsoluteUri);
        Application.persistentDataPath = data;
        Console.SetOut(console);
        Console.SetError(console);
    }

    public void Dispose()
    {
        Console.SetOut(output);
        Console.SetError(errors);
        Environment.SetEnvironmentVariable("WWW_SERVER", null);
    }

    private void Model(string name, string xml)
    {
        // Model paths such as c/house are expected under asset/unity5.2.0/ on the server. The
        // empty .dat and .unity3d files only need to exist.
        string folder = Directory.CreateDirectory(Path.Combine(server, "asset/unity5.2.0/c")).FullName;
        File.WriteAllText(Path.Combine(folder, name + ".xml"), xml);
        File.WriteAllText(Path.Combine(folder, name + ".dat"), "");
        File.WriteAllText(Path.Combine(folder, name + ".unity3d"), "");
    }

    [Fact]
    public void LoadsEachModelThenTheViewerAndFetchesNoDatasetTwice()
    {
        Model("house", Dataset);
        Model("tower", Dataset);
        Program.Start(new[] { "c/house", "c/tower" });

        Assert.True(Program.Load());
        Assert.Equal(new[] { "house", "tower", "scanModeEndPoint" }, Application.loadedLevels);
        Assert.All(new[] { "house.xml", "house.dat", "tower.xml", "tower.dat" }, file => Assert.True(File.Exists(Path.Combine(data, file))));
        Assert.Contains(Path.Combine(data, "tower.xml"), TrackerManager.Instance.GetTracker<ObjectTracker>().GetActiveDataSets().Select(d => d.Path));
        string screens = console.ToString();
        // The counter is the model's index over the model count, so house reads 0/2 and tower
        // reads 1/2. InRange also requires house's line to be present and to come first.
        Assert.InRange(screens.IndexOf("Loading house (0/2)"), 0, screens.IndexOf("Loading tower (1/2)"));
        Assert.Contains("Box \"\" at 270,840 size 270x240", screens);

        // The server loses the datasets: the copies already there still load.
        Directory.GetFiles(server, "*.*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".unity3d")).ToList().ForEach(File.Delete);
        Host.Reset();
        Assert.True(Program.Load());
    }

    [Fact]
    public void ADatasetThatFailsToLoadStopsEverything()
    {
        // broken is listed first, so the test also shows that house, listed after it, is not
        // loaded either.
        Model("broken", "not XML");
        Model("house", Dataset);
        Program.Start(new[] { "c/broken", "c/house" });

        Assert.False(Program.Load());
        // The message names the copy in the data folder, so the .xml was fetched before loading
        // failed.
        Assert.Contains("Failed to load data set " + Path.Combine(data, "broken.xml"), console.ToString());
        Assert.Empty(Application.loadedLevels);
    }

    [Fact]
    public void AModelTheServerLacksIsNotKeptAndStopsNothing()
    {
        Model("house", Dataset);
        // Nothing is written for c/missing, so the server lacks all three of its files.
        Program.Start(new[] { "c/missing", "c/house" });

        Assert.True(Program.Load());
        Assert.Contains(Path.Combine(data, "house.xml"), TrackerManager.Instance.GetTracker<ObjectTracker>().GetActiveDataSets().Select(d => d.Path));
        Assert.False(File.Exists(Path.Combine(data, "missing.xml")));

        // Once the server has it, the next start fetches it.
        Model("missing", Dataset);
        // Host.Reset leaves the data folder alone, so the copy of house made by the first Load is
        // still there.
        Host.Reset();
        Assert.True(Program.Load());
        Assert.Equal(Dataset, File.ReadAllText(Path.Combine(data, "missing.xml")));
    }

    [Fact]
    public void NoModelListGoesStraightToTheViewer()
    {
        // A null list counts as no models, and the viewer scene is the only level loaded.
        Program.Start(null);

        Assert.True(Program.Load());
        Assert.Equal(new[] { "scanModeEndPoint" }, Application.loadedLevels);
    }

    [Theory]
    [InlineData("fr-FR", "Chargement", "RDC", "Etage", "Toit", "augmentedreality_fr", "manualmode_fr")]
    [InlineData("de-DE", "Loading", "Ground Floor", "Second Floor", "Roof", "augmentedreality", "manualmode")]
    public void LabelsFollowTheSystemLanguage(string culture, params string[] labels)
    {
        // The culture is set after the constructor's reset to the invariant culture, and the
        // dictionary is read only after that. The labels are expected to follow the culture
        // current at that read, and de-DE gets the English ones.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        var dico = Traduction.Instance.dico;
        Assert.Equal(labels, new[] { "chargement", "rdc", "etage", "toit", "imageAR", "imageVR" }.Select(key => dico[key]));
    }
}
