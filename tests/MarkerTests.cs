/*
 * Exercises the on-screen marker that NotifierScript places on the HUD for a target, the scripts
 * that switch such markers on, and the exit door's scene change. Each test builds its objects
 * through MakeMarker or by hand, then advances frames with Host.Step and reads the HUD object's
 * first child, which is where the icon is expected to appear. The tests check the icon's screen
 * position, rotation, texture and scale. They also check that it disappears out of range or when
 * the script is disabled, and that the door loads Freedom only once both guards' health is zero or
 * below.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MarkerTests : SceneTest
{
    /// <summary>
    /// Set by MakeMarker and shared by the tests and Icon; hudObject is the parent under which the
    /// marker icon is looked for.
    /// </summary>
    GameObject hudObject, target;
    NotifierScript notif;
    /// <summary>
    /// Two distinct textures, so Assert.Same can tell whether the icon shows the info texture or
    /// the arrow texture.
    /// </summary>
    Texture info = new Texture(), arrowTexture = new Texture();

    // A camera at the origin looking along z on an 800 x 600 screen, and a marked target 10 ahead.
    void MakeMarker()
    {
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        hudObject = new GameObject("HUD");
        var arrow = new GameObject("Merkki");
        arrow.AddComponent<RawImage>();
        target = new GameObject("Ase");
        target.transform.position = new Vector3(0, 0, 10);
        notif = target.AddComponent<NotifierScript>();
        notif.gun = target;
        notif.arrow = arrow;
        notif.hud = hudObject;
        notif.maxDistance = 50;
        notif.minDistance = 1;
        notif.scaleDistance = 5;
        notif.infoScale = new Vector3(1, 1, 1);
        notif.arrowScale = new Vector3(2, 2, 2);
        notif.Info_texture = info;
        notif.arrow_texture = arrowTexture;
    }

    Transform Icon()
    {
        // Returns the HUD's first child, or null when the HUD has no children, so a null result
        // means no icon is shown.
        foreach (Transform icon in hudObject.transform) return icon;
        return null;
    }

    [Fact]
    public void IconShowsAtTargetsScreenPointAndGoesOutOfRangeOrDisabled()
    {
        MakeMarker();
        // At z 0.5 the target is nearer than minDistance 1, so after one frame no icon is expected
        // and nothing may be written to standard error.
        target.transform.position = new Vector3(0, 0, 0.5f);
        var errors = new StringWriter();
        TextWriter stderr = Console.Error;
        // Console.Error is redirected for this one frame only and restored at once, so later
        // frames and tests write to the real stream.
        Console.SetError(errors);
        Host.Step();
        Console.SetError(stderr);
        Assert.Equal("", errors.ToString());
        Assert.Null(Icon());

        target.transform.position = new Vector3(0, 0, 10);
        Host.Step();
        // A target straight ahead on the camera's z axis projects to the screen centre, (400, 300)
        // on the 800 by 600 screen, and at distance 10 the info texture is used at scale 1.
        Assert.Equal(400f, Icon().position.x, 2);
        Assert.Equal(300f, Icon().position.y, 2);
        Assert.Same(info, Icon().GetComponent<RawImage>().texture);
        Assert.Equal(1f, Icon().localScale.x);

        // z 60 is beyond maxDistance 50, so the icon is removed.
        target.transform.position = new Vector3(0, 0, 60);
        Host.Step();
        Assert.Null(Icon());

        target.transform.position = new Vector3(0, 0, 10);
        Host.Step();
        Assert.NotNull(Icon());
        // Disabling the script removes the icon, and re-enabling it brings the icon back on the
        // next frame.
        notif.enabled = false;
        Host.Step();
        Assert.Null(Icon());
        notif.enabled = true;
        Host.Step();
        Assert.NotNull(Icon());
    }

    [Fact]
    public void IconClampsIntoAnEdgeArrowAtTheSidesAndGrowsNear()
    {
        MakeMarker();
        notif.xOffset = 5;
        // A target at x 20, z 10 lies to the right of the view, so the icon is expected clamped at
        // x 755, turned to 270 degrees and drawn with the arrow texture at arrowScale 2.
        target.transform.position = new Vector3(20, 0, 10);
        Host.Step();
        Assert.Equal(755f, Icon().position.x, 2);
        Assert.Equal(270f, Icon().eulerAngles.z, 2);
        Assert.Same(arrowTexture, Icon().GetComponent<RawImage>().texture);
        Assert.Equal(2f, Icon().localScale.x);

        target.transform.position = new Vector3(-20, 0, 10);
        Host.Step();
        // The mirrored case on the left is expected at x 55 and 90 degrees.
        Assert.Equal(55f, Icon().position.x, 2);
        Assert.Equal(90f, Icon().eulerAngles.z, 2);

        // A target directly behind the camera keeps the icon at the left edge position 55 after
        // three frames.
        target.transform.position = new Vector3(0, 0, -10);
        Host.Step(3);
        Assert.Equal(55f, Icon().position.x, 2);

        // At z 3, inside scaleDistance 5, the info texture is shown again and the expected scale
        // is 20 / 23.5, about 0.851.
        target.transform.position = new Vector3(0, 0, 3);
        Host.Step();
        Assert.Equal(20f / 23.5f, Icon().localScale.x, 3);
        Assert.Same(info, Icon().GetComponent<RawImage>().texture);
    }

    [Fact]
    public void SampleShowsWhileAwayAndGuardDoorIsMarkedWhileKeyHeld()
    {
        MakeMarker();
        var pistol = new GameObject("Pistooli");
        // notifierSample is expected to keep notif disabled while the pistol object is active and
        // to enable it once the pistol is deactivated.
        var sample = new GameObject("Sample").AddComponent<notifierSample>();
        sample.pist = pistol;
        sample.notif = notif;
        Host.Step();
        Assert.False(notif.enabled);
        pistol.SetActive(false);
        Host.Step();
        Assert.True(notif.enabled);

        var key = new GameObject("Avain");
        key.SetActive(false);
        // While its avain object is inactive, VankilaOvi is expected to leave the door untagged
        // and its marker disabled; activating avain gives the door the tag vartijaovi and enables
        // the marker.
        var door = new GameObject("Vartijaovi").AddComponent<VankilaOvi>();
        door.avain = key;
        var doorMarker = new GameObject("Door marker");
        doorMarker.SetActive(false);
        door.notif = doorMarker.AddComponent<NotifierScript>();
        Host.Step();
        Assert.Equal("Untagged", door.tag);
        Assert.False(door.notif.enabled);
        key.SetActive(true);
        Host.Step();
        Assert.Equal("vartijaovi", door.tag);
        Assert.True(door.notif.enabled);
    }

    [Fact]
    public void ExitLoadsFreedomOnlyOnceBothGuardsAreDead()
    {
        // With exit set, the door waits for both guards: with only vartija1 at health 0 the active
        // scene name stays empty, and once vartija2 reaches -5 the Freedom scene is loaded.
        var exit = new GameObject("Exit").AddComponent<VankilaOvi>();
        exit.exit = true;
        exit.vartija1 = new GameObject("Vartija 1").AddComponent<Idie>();
        exit.vartija2 = new GameObject("Vartija 2").AddComponent<Idie>();
        exit.vartija1.health = 0;
        Host.Step();
        Assert.Equal("", SceneManager.GetActiveScene().name);
        exit.vartija2.health = -5;
        Host.Step();
        Assert.Equal("Freedom", SceneManager.GetActiveScene().name);
    }
}
