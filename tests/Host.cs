using System.Globalization;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
    /// <summary>A fresh engine on this platform, in English: an empty scene, no level loaded, no PlayerPrefs.</summary>
    public static void Reset(RuntimePlatform platform = RuntimePlatform.Android)
    {
        Scene.Clear();
        Application.loadedLevels.Clear();
        PlayerPrefs.DeleteAll();
        Application.platform = platform;
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
    }
}
