/*
 * Tests what the player can do by looking at something and pressing E: open and close doors,
 * unlock the guard door with the key, leave through the exit once both guards are dead, heal from
 * a point with limited charges, take a weapon, and start a dance with lights. Each test puts a
 * tagged box straight ahead of the camera, where the view script finds it, then checks the prompt
 * it writes and what a press changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class InteractTests : SceneTest
{
    /// <summary>
    /// The camera's view script, which writes the prompt and acts on E.
    /// </summary>
    Detect_possible_interaction view;
    GameObject prompt;

    // The player's camera with its view ray, the HUD's prompt, the key in hand (hidden) and two guards.
    void MakeViewer()
    {
        MakePlayer();
        prompt = MakeText("Prompt");
        view = cam.AddComponent<Detect_possible_interaction>();
        view.hudText = prompt;
        view.hudi = MakeHud();
        view.avain = new GameObject("Avain");
        view.avain.SetActive(false);
        view.vartija1 = new GameObject("Vartija 1").AddComponent<Idie>();
        // Both guards start alive; the exit test sets their health.
        view.vartija2 = new GameObject("Vartija 2").AddComponent<Idie>();
    }

    // Something 5 ahead of the camera.
    static GameObject Ahead(string name, string tag) { return MakeBox(name, tag, new Vector3(0, 10, 5), new Vector3(2, 4, 0.2f)); }

    [Fact]
    public void DoorsOpenWithEAndGuardDoorNeedsTheKey()
    {
        MakeViewer();
        GameObject door = Ahead("Kaappi", "interactable");
        var target = door.AddComponent<Target>();
        target.anim = door.AddComponent<Animator>();
        Host.Step();
        Assert.Equal("Avaa ovi painamalla E", TextOf(prompt));
        // E toggles KaappiAvattu: the first press opens the door, the second closes it.
        Press("e");
        Assert.True(target.anim.GetBool("KaappiAvattu"));
        Press("e");
        Assert.False(target.anim.GetBool("KaappiAvattu"));

        // With nothing in view, the prompt is cleared.
        door.SetActive(false);
        Host.Step();
        Assert.Equal("", TextOf(prompt));
        GameObject guardDoor = Ahead("Vartijaovi", "vartijaovi");
        var guardTarget = guardDoor.AddComponent<Target>();
        guardTarget.anim = guardDoor.AddComponent<Animator>();
        // Without the key, the press only shows a need-key message and the door stays shut.
        Press("e");
        Assert.Equal("Tarvitset avaimen oven avaamiseen", TextOf(prompt));
        Assert.False(guardTarget.anim.GetBool("KaappiAvattu"));
        view.avain.SetActive(true);
        Host.Step();
        Assert.Equal("Avaa ovi avaimella painamalla E", TextOf(prompt));
        // With the key, E opens the door and uses the key up.
        Press("e");
        Assert.True(guardTarget.anim.GetBool("KaappiAvattu"));
        Assert.False(view.avain.activeSelf);
    }

    [Fact]
    public void ExitOpensOnlyOnceBothGuardsAreDead()
    {
        MakeViewer();
        Ahead("Uloskäynti", "Exit").AddComponent<Target>().levelName = "Freedom";
        // One dead guard is not enough: the prompt shows, but no scene loads.
        view.vartija1.health = 0;
        Press("e");
        Assert.Equal("Avaa ovi painamalla E", TextOf(prompt));
        Assert.Equal("", SceneManager.GetActiveScene().name);
        // Negative health counts as dead too.
        view.vartija2.health = -5;
        Press("e");
        Assert.Equal("Freedom", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HealPointGivesOneHpAPressWhileChargesLast()
    {
        MakeViewer();
        Ahead("Ensiapu", "Healtti");
        view.healingAmount = 2;
        hud.curHp = 50;
        Host.Step();
        Assert.Equal("Paranna painamalla E", TextOf(prompt));
        // Two charges give 2 HP in all. The five-frame press gives the first, the next single
        // press adds nothing, the one after gives the second, and once healingAmount is 0 a press
        // adds nothing.
        Press("e", 5);
        Assert.Equal(51f, hud.curHp);
        Press("e");
        Assert.Equal(51f, hud.curHp);
        Press("e");
        Assert.Equal(52f, hud.curHp);
        Press("e");
        Assert.Equal(52f, hud.curHp);
        Assert.Equal(0f, view.healingAmount);
    }

    [Fact]
    public void TakingWeaponSwapsWhatIsInHandAndBringsTheBadGuys()
    {
        MakeViewer();
        var hand = new GameObject("Käsi");
        var knife = new GameObject("Veitsi");
        knife.transform.SetParent(hand.transform);
        var rifle = new GameObject("Kivääri");
        rifle.transform.SetParent(hand.transform);
        rifle.SetActive(false);
        GameObject pickup = Ahead("Kivääri", "Ase");
        var gun = pickup.AddComponent<AseTarget>();
        gun.aitoObjekti = rifle;
        var badGuys = new GameObject("Pahikset");
        badGuys.SetActive(false);
        var activator = new GameObject("Aktivoija").AddComponent<BadGuyActivator>();
        activator.aseet = new[] { rifle };
        activator.badGuys = new[] { badGuys };
        Host.Step();
        // The prompt names the pickup by its object name.
        Assert.Equal("Ota Kivääri painamalla E", TextOf(prompt));
        Assert.False(badGuys.activeSelf);
        // Taking the rifle hides the knife, shows the rifle in hand and removes the pickup. Once
        // the rifle is out, the bad guys appear.
        Press("e");
        Assert.False(knife.activeSelf);
        Assert.True(rifle.activeSelf);
        Assert.True(pickup == null);
        Assert.True(badGuys.activeSelf);
    }

    [Fact]
    public void CaaraDancesToMusicAndLightsCycleColour()
    {
        MakeViewer();
        GameObject caara = Ahead("Caara", "tanssiCaara");
        var dance = caara.AddComponent<Caara>();
        dance.meloon = caara.AddComponent<AudioSource>();
        dance.animaatioon = caara.AddComponent<Animation>();
        var lamp = new GameObject("Valo");
        var rgb = lamp.AddComponent<RGB>();
        rgb.light = lamp.AddComponent<Light>();
        rgb.enabled = false;
        // All twelve light slots point to one lamp, so its single RGB shows whether the press
        // switched the lights on.
        dance.script1 = dance.script2 = dance.script3 = dance.script4 = dance.script5 = dance.script6 = lamp;
        dance.script7 = dance.script8 = dance.script9 = dance.script10 = dance.script11 = dance.script12 = lamp;
        Host.Step();
        Assert.Equal("? painamalla E", TextOf(prompt));
        Press("e", 1);
        Assert.True(dance.animaatioon.IsPlaying("tanssacaara"));
        Assert.True(dance.meloon.isPlaying);
        Assert.True(rgb.enabled);
        Color first = rgb.light.color;
        Host.Step(10);
        // Ten frames later the lamp's green value has changed, showing that the colour cycles.
        Assert.NotEqual(first.g, rgb.light.color.g);
    }
}
