/*
 * Checks the sample's Vuforia scripts on objects built by hand after a fresh Host.Reset. It covers
 * the wireframe handler's response to each tracking status, the turn-off and mask-out scripts on
 * platforms with and without QCAR, the player QCARBehaviour picks for each platform, and the
 * components that others bring along. Scene.Frame runs wherever the scripts are expected to act
 * during a frame. The QCARBehaviour and required-component checks read the result straight after
 * AddComponent.
 */
using System;
using UnityEngine;
using Vuforia;
using Xunit;

public class VuforiaTests
{
    [Fact]
    public void WireframeHandlerSwitchesTheTargetInactivePartsToo()
    {
        Host.Reset();
        var target = new GameObject("target");
        var tracker = target.AddComponent<ImageTargetBehaviour>();
        var part = new GameObject("part");
        part.transform.parent = target.transform;
        // The part is inactive, so the handler has to reach components that a plain
        // GetComponentsInChildren would skip.
        part.SetActive(false);
        var renderer = part.AddComponent<MeshRenderer>();
        var collider = part.AddComponent<Collider>();
        var wireframe = part.AddComponent<WireframeBehaviour>();
        target.AddComponent<WireframeTrackableEventHandler>();
        // The frame runs before any status change, so the handler is expected to have registered
        // with the tracker by then.
        Scene.Frame();

        // The order alternates hidden and shown, so each step must really switch all three
        // components. DETECTED and TRACKED show the part, while NOT_FOUND and EXTENDED_TRACKED
        // hide it.
        foreach (var (status, shown) in new[] {
            (TrackableBehaviour.Status.NOT_FOUND, false), (TrackableBehaviour.Status.TRACKED, true),
            (TrackableBehaviour.Status.EXTENDED_TRACKED, false), (TrackableBehaviour.Status.DETECTED, true) })
        {
            tracker.SetStatus(status);
            Assert.Equal((shown, shown, shown), (renderer.enabled, collider.enabled, wireframe.enabled));
        }
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, true)]
    [InlineData(RuntimePlatform.LinuxPlayer, false)]
    public void TurnOffAndMaskOutActOnlyWithQCAR(RuntimePlatform platform, bool qcar)
    {
        // Android makes QCARRuntimeUtilities.IsQCAREnabled true. LinuxPlayer is neither Android,
        // iPhone nor an editor platform, so it makes it false.
        Host.Reset(platform);
        var plane = new GameObject("plane");
        plane.AddComponent<MeshRenderer>();
        plane.AddComponent<MeshFilter>();
        plane.AddComponent<TurnOffBehaviour>();
        var word = new GameObject("word");
        word.AddComponent<MeshRenderer>();
        new GameObject("Text").transform.parent = word.transform;
        word.AddComponent<TurnOffWordBehaviour>();
        Material mask = new Material(), first = new Material(), second = new Material();
        var one = new GameObject("one").AddComponent<MeshRenderer>();
        one.sharedMaterials = new[] { first };
        one.gameObject.AddComponent<MaskOutBehaviour>().maskMaterial = mask;
        var two = new GameObject("two").AddComponent<MeshRenderer>();
        two.sharedMaterials = new[] { first, second };
        two.gameObject.AddComponent<MaskOutBehaviour>().maskMaterial = mask;
        Scene.Frame();

        // With QCAR, the turn-off scripts remove the plane's renderer and filter, and the word's
        // renderer and Text child. Without QCAR, all of them stay.
        Assert.Equal(!qcar, plane.GetComponent<MeshRenderer>() != null);
        Assert.Equal(!qcar, plane.GetComponent<MeshFilter>() != null);
        Assert.Equal(!qcar, word.GetComponent<MeshRenderer>() != null);
        Assert.Equal(!qcar, word.transform.FindChild("Text") != null);
        // Mask-out puts the mask in every material slot and keeps the slot count, so two slots
        // become mask, mask.
        Assert.Equal(qcar ? new[] { mask } : new[] { first }, one.sharedMaterials);
        Assert.Equal(qcar ? new[] { mask, mask } : new[] { first, second }, two.sharedMaterials);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, typeof(AndroidUnityPlayer))]
    [InlineData(RuntimePlatform.IPhonePlayer, typeof(IOSUnityPlayer))]
    [InlineData(RuntimePlatform.OSXEditor, typeof(PlayModeUnityPlayer))]
    [InlineData(RuntimePlatform.LinuxPlayer, typeof(NullUnityPlayer))]
    public void QCARBehaviourPicksThePlatformsPlayer(RuntimePlatform platform, Type player)
    {
        Host.Reset(platform);
        // No frame is run, so the player and the factory starter must both be set up as the
        // component is added.
        var qcar = new GameObject("Camera").AddComponent<QCARBehaviour>();
        Assert.IsType(player, qcar.unityPlayer);
        Assert.NotNull(qcar.GetComponent<ComponentFactoryStarterBehaviour>());
    }

    [Fact]
    public void RequiredComponentsComeAlong()
    {
        Host.Reset();
        // Each required component is checked straight after AddComponent, with no frame run.
        Assert.NotNull(new GameObject("keepAlive").AddComponent<KeepAliveBehaviour>().GetComponent<QCARBehaviour>());
        Assert.NotNull(new GameObject("background").AddComponent<VideoBackgroundBehaviour>().GetComponent<Camera>());
    }
}
