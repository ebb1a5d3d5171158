/*
 * Drives the player's weapons and the guard AI through whole frames and checks the results: knife,
 * pistol and rifle hits on an enemy, a window and a loose crate, the pistol refilling by itself,
 * and a guard's death, reward, waking and firing. The helpers wire each weapon script to the
 * shared camera, HUD ammo text and spark object. Time is moved with Host.Step and Press, and the
 * tests then read health, HUD text, animator flags and positions. MakeArmedPlayer has to run
 * first, because MakeKnife, MakePistol and MakeGuard use the hand, text, spark and HUD it creates.
 */
using UnityEngine;
using Xunit;

public class CombatTests : SceneTest
{
    /// <summary>
    /// Set by MakeArmedPlayer and used by the other helpers. The hit sparks share spark's tag, so
    /// the tests find them by that tag.
    /// </summary>
    GameObject hand, ammoText, spark;
    /// <summary>
    /// MakeGuard gives this HUD's GameObject to each guard AI.
    /// </summary>
    hud hudi;

    // The player with a hand under the camera, and the HUD's ammo text.
    void MakeArmedPlayer()
    {
        MakePlayer();
        hand = new GameObject("Käsi");
        hand.transform.SetParent(cam.transform, false);
        ammoText = MakeText("Ammo");
        spark = new GameObject("Kipinä") { tag = "Kipinä" };
        hudi = MakeHud();
    }

    /// <summary>
    /// The knife's Animator clip "Ampuminen" raises its shoot event 0.2 into the clip, so a hit
    /// lands some frames after the click, not on it. Damage 40 takes a full 100 health to 60 and
    /// then to 20.
    /// </summary>
    VeitsiScripti MakeKnife()
    {
        var knife = new GameObject("Veitsi");
        knife.transform.SetParent(hand.transform, false);
        Host.Clip(knife.AddComponent<Animator>(), "Ampuminen", ("shoot", 0.2f));
        var script = knife.AddComponent<VeitsiScripti>();
        script.fpsCam = cam.GetComponent<Camera>();
        script.audioData = knife.AddComponent<AudioSource>();
        script.hudText = ammoText;
        script.flare = spark;
        script.Damage = 40;
        script.Bullet_Forward_Force = 1000;
        return script;
    }

    /// <summary>
    /// The pistol uses legacy Animation clips: shoot comes 0.1 into "ampuminen" and reload comes 1
    /// into "reload". The ammo argument sets the starting magazine, and
    /// EmptyMagazineReloadsByItself shows that a reload refills to this same amount.
    /// </summary>
    sejokakutihuti MakePistol(float ammo)
    {
        var pistol = new GameObject("Pistooli");
        pistol.transform.SetParent(hand.transform, false);
        var clips = pistol.AddComponent<Animation>();
        Host.Clip(clips, "ampuminen", ("shoot", 0.1f));
        Host.Clip(clips, "reload", ("reload", 1f));
        var script = pistol.AddComponent<sejokakutihuti>();
        script.fpsCam = cam.GetComponent<Camera>();
        script.audioData = pistol.AddComponent<AudioSource>();
        script.hudText = ammoText;
        script.flare = spark;
        script.ammoAmount = ammo;
        script.Damage = 30;
        script.Bullet_Forward_Force = 100;
        return script;
    }

    // A "Pahapoika" 20 high and 1 wide standing at a point.
    Idie MakeEnemy(Vector3 at)
    {
        GameObject enemy = MakeBox("Vartija", "Pahapoika", at, new Vector3(1, 20, 1));
        var die = enemy.AddComponent<Idie>();
        die.col = enemy.GetComponent<BoxCollider>();
        die.anim = enemy.AddComponent<Animator>();
        // Both blood fields share one template tagged "Veri", so counting that tag gives the
        // template plus the blood that hits add.
        die.veri = die.FataaliVeri = new GameObject("Veri") { tag = "Veri" };
        // The enemy gets a needle of its own; the guard test reads its curNet and its rotation.
        die.viisariHud = new GameObject("Viisari").AddComponent<Viisari>();
        return die;
    }

    [Fact]
    public void KnifeAndPistolEventsWoundBreakGlassSparkAndPush()
    {
        MakeArmedPlayer();
        VeitsiScripti knife = MakeKnife();
        Idie enemy = MakeEnemy(new Vector3(0, 10, 5));
        Host.Step();
        // The knife shows an endless supply instead of a count.
        Assert.Equal("∞", TextOf(ammoText));
        // After 5 frames the swing sound is playing, but the shoot event at 0.2 has not fired yet,
        // so health is still the full 100.
        Press("mouse 0", 5);
        Assert.True(knife.audioData.isPlaying);
        Assert.Equal(100f, enemy.health);
        Host.Step(25);
        // The event has now fired: 100 − 40 = 60.
        Assert.Equal(60f, enemy.health);
        Press("mouse 0", 20);
        Assert.Equal(20f, enemy.health);
        // After two hits there are 3 objects tagged "Veri": the template plus one per hit.
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Veri").Length);

        knife.gameObject.SetActive(false);
        // Hiding the knife makes the pistol the weapon in use. Hiding the enemy lets the ray reach
        // the window, which stands where the enemy stood.
        MakePistol(7);
        enemy.gameObject.SetActive(false);
        GameObject window = MakeBox("Ikkuna", "Ikkuna", new Vector3(0, 10, 5), new Vector3(4, 4, 0.1f));
        window.AddComponent<GlassBreak>();
        Press("mouse 0", 30);
        // The test expects the GlassBreak window to be destroyed by the shot, and compares it with
        // == as is done for destroyed Unity objects.
        Assert.True(window == null);
        // The window's front face is at z = 5 − 0.1/2 = 4.95, so the second object tagged "Kipinä"
        // must sit at the point where the ray hit.
        Assert.Equal(0f, Vector3.Distance(new Vector3(0, 10, 4.95f), GameObject.FindGameObjectsWithTag("Kipinä")[1].transform.position), 3);
        // One round used: 7 becomes 6.
        Assert.Equal("6", TextOf(ammoText));

        GameObject crate = MakeBox("Laatikko", "Untagged", new Vector3(0, 10, 5), new Vector3(2, 2, 2));
        var body = crate.AddComponent<Rigidbody>();
        Press("mouse 0", 10);
        // The shot pushes the crate: its z velocity equals the pistol's Bullet_Forward_Force of
        // 100, and the crate moves away from the camera.
        Assert.Equal(100f, body.velocity.z, 3);
        Assert.True(crate.transform.position.z > 5);
        Assert.Equal("5", TextOf(ammoText));
    }

    [Fact]
    public void EmptyMagazineReloadsByItself()
    {
        MakeArmedPlayer();
        MakePistol(1);
        // A single shot empties the magazine. With no key pressed, 60 frames later the count is
        // back to 1, the amount MakePistol gave.
        Press("mouse 0", 1);
        Assert.Equal("0", TextOf(ammoText));
        Host.Step(60);
        Assert.Equal("1", TextOf(ammoText));
    }

    [Fact]
    public void RifleFiresWhileHeldAndReloadsOnR()
    {
        MakeArmedPlayer();
        Idie enemy = MakeEnemy(new Vector3(0, 10, 8));
        var rifle = new GameObject("Kivääri");
        var anim = rifle.AddComponent<Animator>();
        Host.Clip(anim, "Reload", ("reload", 1f));
        var script = rifle.AddComponent<mp69script>();
        script.fpsCam = cam.GetComponent<Camera>();
        script.audioData = rifle.AddComponent<AudioSource>();
        script.hudText = ammoText;
        script.ammoAmount = 30;
        script.Damage = 5;
        script.Bullet_Forward_Force = 100;
        // Holding the button for 10 frames fires 5 rounds (30 becomes 25), and each deals Damage
        // 5: 100 − 25 = 75.
        Host.Hold("mouse 0");
        Host.Step(10);
        Assert.Equal("25", TextOf(ammoText));
        Assert.Equal(75f, enemy.health);
        Assert.True(anim.GetBool("Ammu"));
        // R starts the Reload animation, but the count stays at 25 until the reload ends 25 frames
        // later and refills it to 30.
        Press("r");
        Assert.True(anim.GetBool("Reload"));
        Assert.Equal("25", TextOf(ammoText));
        Host.Step(25);
        Assert.False(anim.GetBool("Reload"));
        Assert.Equal("30", TextOf(ammoText));
    }

    // A prison guard facing the player: a controller, Idie, and its AI whose "Ampuminen" clip calls ampuminen.
    veryHighQualityVartija MakeGuard(Vector3 at)
    {
        Idie die = MakeEnemy(at);
        die.useDisableScript = true;
        die.katuTyyppi = false;
        die.vartija = true;
        // Turns the guard level toward the origin. For at = (0,10,40) the direction is (0,0,−40),
        // which is a yaw of 180.
        die.transform.rotation = Quaternion.LookRotation(new Vector3(-at.x, 0, -at.z));
        Host.Clip(die.anim, "Ampuminen", ("ampuminen", 0.1f));
        var ai = die.gameObject.AddComponent<veryHighQualityVartija>();
        ai.anim = die.anim;
        ai.control = die.gameObject.AddComponent<CharacterController>();
        ai.control.height = 20;
        ai.ukkeli = player;
        ai.ase = new GameObject("Ase");
        ai.ääni = die.gameObject.AddComponent<AudioSource>();
        ai.hudObject = hudi.gameObject;
        // The wake test checks these distances: the guard stops walking within 50 of the player
        // and backs off when the player comes to 20.
        ai.PysähtymisEtäisyys = 50;
        ai.peruutusHerkkyys = 20;
        ai.forceAmount = 200;
        ai.VäistämisenTunnistusKorkeus = 0;
        ai.väistämisHerkkyys = 10;
        return ai;
    }

    [Fact]
    public void GuardKilledAtZeroGivesKeyMoneyAndTakesNoMoreHits()
    {
        MakeArmedPlayer();
        VeitsiScripti knife = MakeKnife();
        var key = new GameObject("Avain");
        key.transform.SetParent(hand.transform, false);
        key.SetActive(false);
        veryHighQualityVartija ai = MakeGuard(new Vector3(0, 10, 40));
        Idie guard = ai.GetComponent<Idie>();
        // 80 health takes exactly two knife hits: 80 − 40 − 40 = 0, and the test expects 0 to
        // count as death.
        guard.health = 80;
        guard.netti = 100;
        guard.KadotusAika = 3;
        var marker = new GameObject("Merkki");
        marker.SetActive(false);
        var notifierOff = guard.gameObject.AddComponent<DisableNotifierOnDeath>();
        notifierOff.diedie = guard;
        notifierOff.notif = marker.AddComponent<NotifierScript>();
        var giveKey = guard.gameObject.AddComponent<GiveKey>();
        giveKey.diediedie = guard;
        giveKey.avain = key;
        Viisari needle = guard.viisariHud;
        needle.maxTurn = -90;

        // The killing hit makes the guard's collider a trigger, switches off its AI and
        // controller, clears its tag, sets Kuolema, turns off the notifier, puts the key in hand
        // in place of the knife and shows netti 100 on the needle.
        Press("mouse 0", 30);
        Press("mouse 0", 30);
        Assert.Equal(0f, guard.health);
        Assert.True(guard.col.isTrigger);
        Assert.False(ai.enabled);
        Assert.False(ai.control.enabled);
        Assert.Equal("Untagged", guard.tag);
        Assert.True(guard.anim.GetBool("Kuolema"));
        Assert.False(notifierOff.notif.enabled);
        Assert.True(key.activeSelf);
        Assert.False(knife.gameObject.activeSelf);
        Assert.Equal(100f, needle.curNet);
        Host.Step(50);
        Assert.Equal(342f, needle.transform.eulerAngles.z, 1);

        // Hitting a dead guard changes nothing: health stays at 0 and the money is not paid a
        // second time.
        knife.gameObject.SetActive(true);
        Press("mouse 0", 20);
        Assert.Equal(0f, guard.health);
        Assert.Equal(100f, needle.curNet);
        // KadotusAika 3 runs out within these 100 frames, and the body is gone.
        Host.Step(100);
        Assert.True(guard == null);
    }

    [Fact]
    public void GuardWakesOnKnifeChasesShootsOnlyThePlayerAndBacksOff()
    {
        // The game clock is moved 100 s on before anything is built; the turn checked at the end
        // relies on that clock.
        Host.Step(1, 100);
        MakeArmedPlayer();
        VeitsiScripti knife = MakeKnife();
        knife.gameObject.SetActive(false);
        veryHighQualityVartija ai = MakeGuard(new Vector3(0, 10, 100));
        // The guard starts with its AI off; ActivateVartija is what switches it on.
        ai.enabled = false;
        var marker = new GameObject("Merkki");
        marker.SetActive(false);
        var wake = ai.gameObject.AddComponent<ActivateVartija>();
        wake.veitsi = knife.gameObject;
        wake.vartijaScript = ai;
        wake.notif = marker.AddComponent<NotifierScript>();
        wake.notif.enabled = false;
        // While the knife is hidden, the guard neither wakes nor leaves z 100.
        Host.Step(5);
        Assert.False(ai.enabled);
        Assert.Equal(100f, ai.transform.position.z);

        // Drawing the knife wakes the guard, shows the notifier marker and starts it walking
        // toward the player.
        knife.gameObject.SetActive(true);
        Host.Step(5);
        Assert.True(ai.enabled);
        Assert.True(wake.notif.enabled);
        Assert.True(ai.anim.GetBool("Kävely"));
        Assert.True(ai.transform.position.z < 100);
        // The guard stops once within the stop distance of 50, and one shot takes the player's HP
        // to 85.
        Host.Step(20);
        Assert.False(ai.anim.GetBool("Kävely"));
        Assert.Equal(85f, hud.curHp);

        // A crate at z 20 lies between guard and player and blocks the shots. Once it is destroyed
        // the next shot lands: 85 − 15 = 70.
        GameObject crate = MakeBox("Laatikko", "Untagged", new Vector3(0, 10, 20), new Vector3(2, 2, 2));
        Host.Step(50);
        Assert.Equal(85f, hud.curHp);
        Object.Destroy(crate);
        Host.Step(50);
        Assert.Equal(70f, hud.curHp);

        // Placing the player 20 in front of the guard makes it walk backward, to a larger z.
        float z = ai.transform.position.z;
        player.transform.position = new Vector3(0, 10, z - 20);
        Host.Step();
        Assert.True(ai.anim.GetBool("TakaperinKävely"));
        Assert.True(ai.transform.position.z > z);

        // From the guard, the player now lies at a yaw of 135 while the guard still faces 180. Two
        // frames later it has turned by no more than 5 degrees.
        player.transform.position = new Vector3(20, 10, z - 20);
        Host.Step(2); // 100 s into the game it turns toward the player (135) by a little a frame
        Assert.InRange(ai.transform.eulerAngles.y, 175, 180);
    }
}
