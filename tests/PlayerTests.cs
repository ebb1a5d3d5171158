/*
 * Drives the player built by MakePlayer through scripted input: Host.Axis and Host.Hold set axis
 * values and held keys, and Host.Step runs frames. After each run, positions, rotations and
 * component states are compared with expected numbers. The tests cover walking, running, crouching
 * and jumping in Movement, pushing a rigidbody, and mouse look in turn with its pitch limit and
 * slider sensitivity. They also cover the Escape pause menu built by MakePauseMenu, and the hud
 * health bar with its game-over sequence and restart.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void AxesWalkByFacingShiftRunsCtrlCrouchesSpaceJumps()
    {
        MakePlayer();
        // A start yaw of 90 makes the player face +x, so forward input moves it along x: ten
        // frames at forward 1 give 2 units, 0.2 a frame.
        look.startRotation = new Vector3(0, 90, 0);
        Host.Step();
        Assert.True(move.control.isGrounded);
        Host.Axis("Vertical", 1);
        Host.Step(10);
        Assert.Equal(2f, player.transform.position.x, 3);
        Assert.Equal(0f, player.transform.position.z, 3);

        // heilutusSpeed is raised before running so the camera's local height reaches 6 within the
        // ten run frames; the run covers 4 units, twice the walking distance.
        move.heilutusSpeed = 1000;
        Host.Hold("left shift");
        Host.Step(10);
        Assert.Equal(6f, player.transform.position.x, 3);
        Assert.Equal(6f, cam.transform.localPosition.y, 3);
        // Deactivating and reactivating the player is expected to reset the camera's local height
        // to 0.
        player.SetActive(false);
        player.SetActive(true);
        Host.Step();
        Assert.Equal(0f, cam.transform.localPosition.y, 3);

        // Holding ctrl is expected to set the controller height to -80 and drop the player to y
        // 0.5 while it keeps moving, 4.4 units in ten frames.
        Host.Hold("left ctrl");
        Host.Step(10);
        Assert.Equal(-80f, move.control.height);
        Assert.Equal(10.4f, player.transform.position.x, 3);
        Assert.Equal(0.5f, player.transform.position.y, 3);

        Host.Axis("Vertical", 0);
        // Space with no forward input lifts the player above y 11 within five frames; after twenty
        // more frames with nothing held it is back at y 10 and grounded.
        Host.Hold("space");
        Host.Step(5);
        Host.Hold();
        Assert.True(player.transform.position.y > 11);
        Assert.False(move.control.isGrounded);
        Host.Step(20);
        Assert.Equal(10f, player.transform.position.y, 3);
        Assert.True(move.control.isGrounded);
    }

    [Fact]
    public void WalkingIntoLooseBodyStopsAndPushesIt()
    {
        MakePlayer();
        // A 2 by 2 by 2 box centred at z 2 with a non-kinematic Rigidbody stands in the player's
        // path.
        GameObject crate = MakeBox("Laatikko", "Untagged", new Vector3(0, 1, 2), new Vector3(2, 2, 2));
        var body = crate.AddComponent<Rigidbody>();
        Host.Axis("Vertical", 1);
        Host.Step(3);
        // After three frames the player has stopped at z 0.5, and the box has been given a z
        // velocity of 10 and moved to 2.2.
        Assert.Equal(0.5f, player.transform.position.z, 2);
        Assert.Equal(10f, body.velocity.z, 3);
        Assert.Equal(2.2f, crate.transform.position.z, 3);
        // Once the box is kinematic and still, it no longer moves, and the player advances only to
        // z 0.7 against it.
        body.isKinematic = true;
        body.velocity = Vector3.zero;
        Host.Step(10);
        Assert.Equal(2.2f, crate.transform.position.z, 3);
        Assert.Equal(0.7f, player.transform.position.z, 2);
    }

    [Fact]
    public void LookTurnsBodyAndPitchesCameraAtSliderSensitivity()
    {
        MakePlayer();
        var slider = new GameObject("Sensitivity").AddComponent<Slider>();
        // A slider value of 0.5 is expected to give mouseSensivity 5.1 after one frame, with the
        // cursor hidden and locked.
        slider.value = 0.5f;
        slider.gameObject.AddComponent<SensivitySlider>().slideri = slider;
        Host.Step();
        Assert.Equal(5.1f, turn.mouseSensivity, 3);
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // Mouse X 10 at that sensitivity turns the body to a yaw of 51, that is 10 × 5.1. Mouse Y
        // -2 pitches the camera to positive 10.2, and the camera, a child of the body, shares the
        // 51 yaw.
        Host.Axis("Mouse X", 10);
        Host.Axis("Mouse Y", -2);
        Host.Step();
        Assert.Equal(51f, player.transform.eulerAngles.y, 2);
        Assert.Equal(10.2f, cam.transform.eulerAngles.x, 2);
        Assert.Equal(51f, cam.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void PitchIsHeldInsideMaxLookAngle()
    {
        MakePlayer();
        // At sensitivity 2, Mouse Y -10 adds 20 degrees a frame, so six frames would reach 120,
        // but the pitch stops at 80; twelve frames the other way stop at 280, which is -80.
        turn.mouseSensivity = 2;
        Host.Axis("Mouse Y", -10);
        Host.Step(6);
        Assert.Equal(80f, cam.transform.eulerAngles.x, 2);
        Host.Axis("Mouse Y", 10);
        Host.Step(12);
        Assert.Equal(280f, cam.transform.eulerAngles.x, 2);
    }

    /// <summary>
    /// Builds the player plus an inactive EscMenu holding the menu and back buttons. QuitOnEsc on
    /// the player gets the menu and the look and move scripts it toggles, and backToGame gets the
    /// menu, its button and the QuitOnEsc, which is returned.
    /// </summary>
    QuitOnEsc MakePauseMenu(out GameObject menu, out Button back, out Button toMenu)
    {
        MakePlayer();
        menu = new GameObject("EscMenu");
        menu.SetActive(false);
        menu.AddComponent<PauseMenu>();
        var menuButton = new GameObject("Valikkoon");
        menuButton.transform.SetParent(menu.transform);
        toMenu = menuButton.AddComponent<Button>();
        menuButton.AddComponent<BackToMenu>().btn = toMenu;
        var esc = player.AddComponent<QuitOnEsc>();
        esc.escMenu = menu;
        esc.turni = look;
        esc.movetron = move;
        var backButton = new GameObject("Takaisin");
        backButton.transform.SetParent(menu.transform);
        back = backButton.AddComponent<Button>();
        var backScript = backButton.AddComponent<backToGame>();
        backScript.menu = menu;
        backScript.myButton = back;
        backScript.esci = esc;
        return esc;
    }

    [Fact]
    public void EscPausesBackResumesAndMenuButtonLoadsMenu()
    {
        MakePauseMenu(out GameObject menu, out Button back, out Button toMenu);
        Host.Step();
        // One frame of Escape, then a frame with nothing held, opens the menu, disables look and
        // move, and shows and unlocks the cursor.
        Host.Hold("escape");
        Host.Step();
        Host.Hold();
        Host.Step();
        Assert.True(menu.activeSelf);
        Assert.False(look.enabled);
        Assert.False(move.enabled);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);

        // The back button is expected to reverse all of that within two frames.
        back.onClick.Invoke();
        Host.Step(2);
        Assert.False(menu.activeSelf);
        Assert.True(look.enabled);
        Assert.True(move.enabled);
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // The same open-and-back sequence, repeated after thirty idle frames, closes the menu
        // again.
        Host.Step(30);
        Host.Hold("escape");
        Host.Step();
        Host.Hold();
        back.onClick.Invoke();
        Host.Step(2);
        Assert.False(menu.activeSelf);

        Host.Step(30);
        Host.Hold("escape");
        Host.Step();
        // With the menu open, the BackToMenu button loads MENUSCENE.
        toMenu.onClick.Invoke();
        Host.Step();
        Assert.Equal("MENUSCENE", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HeldEscTogglesOncePerInterval()
    {
        QuitOnEsc esc = MakePauseMenu(out GameObject menu, out _, out _);
        // Escape held without release opens the menu within twenty frames and closes it again by
        // frame thirty, leaving look enabled and state false, so a held key toggles once per
        // interval rather than every frame.
        Host.Hold("escape");
        Host.Step(20);
        Assert.True(menu.activeSelf);
        Host.Step(10);
        Assert.False(menu.activeSelf);
        Assert.True(look.enabled);
        Assert.False(esc.state);
    }

    [Fact]
    public void HealthBarNotifierAndGameOverThenRestartWithE()
    {
        string built = null;
        // The callback records the name of each scene built, so the restart can be checked through
        // built.
        Host.Scenes(new[] { "MENUSCENE", "vankila" }, "vankila", name => built = name);
        MakePlayer();
        var pistol = new GameObject("pistooli").AddComponent<sejokakutihuti>();
        pistol.hudText = new GameObject("Ammo");
        pistol.hudText.AddComponent<Text>();
        var cameraAnim = cam.AddComponent<Animator>();
        var hudObject = new GameObject("HUD");
        // The hud object stays inactive while its fields are assigned and is activated afterwards;
        // curHp is static and set directly to 100.
        hudObject.SetActive(false);
        var h = hudObject.AddComponent<hud>();
        h.maxHp = 100;
        h.img = new GameObject("Bar").AddComponent<Image>();
        h.GameOverScreen = new GameObject("Black").AddComponent<Image>();
        h.GameOver = new GameObject("GameOver");
        h.ukkeli = player;
        h.ase = pistol.gameObject;
        h.cameraAnim = cameraAnim;
        hudObject.SetActive(true);
        hud.curHp = 100;
        var marker = new GameObject("Heal marker");
        marker.SetActive(false);
        var notifier = new GameObject("Notifier").AddComponent<notifierEnabler>();
        notifier.notif = marker.AddComponent<NotifierScript>();
        notifier.hudi = h;

        Host.Step();
        // After one frame the bar is expected at 0.95 with curHp and maxHp both 100, and the heal
        // marker stays disabled.
        Assert.Equal(0.95f, h.img.fillAmount, 3);
        Assert.False(notifier.notif.enabled);
        Assert.False(h.GameOver.activeSelf);
        Assert.Equal(0f, h.GameOverScreen.alpha);

        // updateHP(60) leaves the bar at 0.44 and makes notifierEnabler enable the marker.
        h.updateHP(60);
        Host.Step();
        Assert.Equal(0.44f, h.img.fillAmount, 3);
        Assert.True(notifier.notif.enabled);

        // A further updateHP(50) and fifty frames run the game-over sequence: movement and the
        // pistol script are disabled, the camera Animator's Kuolema bool is set, GameOver is shown
        // and the overlay's alpha lies between 0.3 and 1.
        h.updateHP(50);
        Host.Step(50);
        Assert.False(move.enabled);
        Assert.False(pistol.enabled);
        Assert.True(cameraAnim.GetBool("Kuolema"));
        Assert.True(h.GameOver.activeSelf);
        Assert.InRange(h.GameOverScreen.alpha, 0.3f, 1f);

        // Pressing e restores curHp to 100, builds the vankila scene and destroys the player
        // object.
        Host.Hold("e");
        Host.Step();
        Assert.Equal(100f, hud.curHp);
        Assert.Equal("vankila", built);
        Assert.True(player == null);
    }
}
