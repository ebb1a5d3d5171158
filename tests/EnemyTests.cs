/*
 * Runs three AI characters over many frames. A street thug taps its phone until a click starts the
 * fight, then closes in, fires and backs off. A boss is armed by a cutscene, then runs between set
 * spots and fires in bursts. A prisoner walks its NavMeshAgent to a spot while its guard lives,
 * then follows the player. The tests read animator flags, positions, which props are active and
 * the player's hit points in hud.curHp.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : SceneTest
{
    [Fact]
    public void ThugTapsPhoneUntilClickThenFacesWalksStopsShootsAndBacksOff()
    {
        MakePlayer();
        // tila is static and shared by all tests, so it is reset before the thug is made.
        rähinäAloitus.tila = false;
        new GameObject("Rähinä").AddComponent<rähinäAloitus>();
        var thug = new GameObject("Katutyyppi");
        thug.transform.position = new Vector3(0, 10, 100);
        // Facing along −z, toward the player.
        thug.transform.rotation = Quaternion.Euler(0, 180, 0);
        var bot = thug.AddComponent<VeryHighQualityBot>();
        bot.control = thug.AddComponent<CharacterController>();
        bot.control.height = 20;
        bot.anim = thug.AddComponent<Animator>();
        Host.Clip(bot.anim, "Ampuminen", ("ampuminen", 0.1f));
        bot.ukkeli = player;
        bot.ase = new GameObject("Ase");
        bot.puhelin = new GameObject("Puhelin");
        bot.ääni = thug.AddComponent<AudioSource>();
        bot.hudObject = MakeHud().gameObject;
        bot.PysähtymisEtäisyys = 50;
        bot.forceAmount = 200;
        bot.VäistämisenTunnistusKorkeus = 0;
        bot.väistämisHerkkyys = 10;
        var bone = new GameObject("Käsiluu");
        bone.transform.SetParent(thug.transform, false);
        var phoneHand = thug.AddComponent<PuhelinKäsi>();
        phoneHand.Bone = bone;
        phoneHand.Phone = bot.puhelin;
        // The phone is to sit this far above the hand bone.
        phoneHand.offset = new Vector3(0, 1, 0);

        // Before the fight the thug taps its phone with the gun away, is expected at z 90, and its
        // phone follows the bone plus the offset.
        Host.Step(5);
        Assert.True(bot.anim.GetBool("Näpyttely"));
        Assert.False(bot.ase.activeSelf);
        Assert.Equal(90f, thug.transform.position.z, 0);
        Assert.Equal(0f, Vector3.Distance(bone.transform.position + phoneHand.offset, bot.puhelin.transform.position), 3);

        // The click starts the fight. Over 200 frames the thug puts the phone away, draws, walks
        // in and stops.
        Press("mouse 0", 200);
        Assert.False(bot.anim.GetBool("Näpyttely"));
        Assert.True(bot.ase.activeSelf);
        Assert.False(bot.puhelin.activeSelf);
        // It stops 30 to 50 from the player, inside its PysähtymisEtäisyys of 50, and one shot has
        // taken the player to 85.
        Assert.InRange(Vector3.Distance(thug.transform.position, player.transform.position), 30, 50);
        Assert.False(bot.anim.GetBool("Kävely"));
        Assert.Equal(85f, hud.curHp);
        // A crate halfway between them blocks every shot for 60 frames.
        GameObject crate = MakeBox("Laatikko", "Untagged", (thug.transform.position + player.transform.position) / 2, new Vector3(2, 2, 2));
        Host.Step(60);
        Assert.Equal(85f, hud.curHp);
        Object.Destroy(crate);

        // Both stand on the z line, so moving the player by distance − 20 leaves them 20 apart.
        // The thug then backs off.
        float distance = Vector3.Distance(thug.transform.position, player.transform.position);
        player.transform.position = player.transform.position + new Vector3(0, 0, distance - 20);
        Host.Step();
        Assert.True(bot.anim.GetBool("TakaperinKävely"));
        Assert.True(Vector3.Distance(thug.transform.position, player.transform.position) > 20);
    }

    [Fact]
    public void BossCutsceneArmsBossWhoRunsToSpotsAndFiresBursts()
    {
        MakePlayer();
        var boss = new GameObject("Bossi");
        boss.transform.position = new Vector3(0, 10, 40);
        var bossAnim = boss.AddComponent<Animator>();
        // Going by the checks below, nappaus at 0.5 swaps the prop gun for the real one and theEnd
        // at 1 starts the fight.
        Host.Clip(bossAnim, "AseenNappaus", ("nappaus", 0.5f), ("theEnd", 1f));
        var muzzle = new GameObject("Piippu");
        muzzle.transform.SetParent(boss.transform, false);
        var ai = boss.AddComponent<VeryHighQualityBoss>();
        // The AI and the Idie both start off; setParent switches them on at the end of the grab.
        ai.enabled = false;
        ai.ukkeli = player;
        ai.hudi = MakeHud();
        ai.aseDamage = 10;
        ai.Paikka = new Vector3(0, 10, 30);
        ai.paikka1 = new Vector3(10, 10, 30);
        ai.outsideLocation = new Vector3(0, 10, 60);
        ai.PaukunUlostaja = muzzle;
        ai.gunParticle = new GameObject("Kipinä");
        ai.animaattori = bossAnim;
        ai.agentti = boss.AddComponent<NavMeshAgent>();
        ai.agentti.speed = 10;
        // A burst holds lipasKoko 3 shots, one every shootingSpeed 0.1, with burstInterval 5
        // between bursts.
        ai.burstInterval = 5;
        ai.shootingSpeed = 0.1f;
        ai.lipasKoko = 3;
        ai.kääntymisNopeus = 0.01f;
        ai.sourceEngine = boss.AddComponent<AudioSource>();
        // The doorway trigger's whichSide tells the boss which side of the door the player is on.
        GameObject doorway = MakeBox("Oviaukko", "Untagged", new Vector3(0, 10, 5), new Vector3(10, 20, 1));
        doorway.GetComponent<BoxCollider>().isTrigger = true;
        ai.side = doorway.AddComponent<whichSide>();
        var die = boss.AddComponent<Idie>();
        die.enabled = false;
        var grab = boss.AddComponent<setParent>();
        grab.ase = new GameObject("Rekvisiitta-ase");
        grab.aitoAse = new GameObject("Ase");
        grab.aitoAse.SetActive(false);
        grab.boss = ai;
        grab.die = die;
        var cutscene = new GameObject("Cutscene");
        var cutAnim = cutscene.AddComponent<Animator>();
        // Netti at 0.5, BossillaOnAsiaa at 1, BossiSuuttuu at 2.
        Host.Clip(cutAnim, "CutScene", ("Netti", 0.5f), ("BossillaOnAsiaa", 1f), ("BossiSuuttuu", 2f));
        var lines = cutscene.AddComponent<BossiCutti>();
        lines.pelaajanÄänet = player.AddComponent<AudioSource>();
        lines.bossinÄänet = ai.sourceEngine;
        lines.NettiÄäni = new AudioClip();
        lines.bossiPuhe = new AudioClip();
        lines.bossinAnim = bossAnim;

        cutAnim.SetTrigger("CutScene");
        Host.Step(30);
        Assert.Same(lines.NettiÄäni, lines.pelaajanÄänet.clip);
        Host.Step(25);
        Assert.Same(lines.bossiPuhe, ai.sourceEngine.clip);
        Host.Step(75);
        // At this point the prop gun is destroyed and the real one is shown, but the AI waits for
        // theEnd.
        Assert.True(bossAnim.GetBool("AseenNappaus"));
        Assert.True(grab.ase == null);
        Assert.True(grab.aitoAse.activeSelf);
        Assert.False(ai.enabled);
        Host.Step(25);
        Assert.True(ai.enabled);
        Assert.True(die.enabled);

        // The boss runs to Paikka and stops there. One burst of 3 shots at aseDamage 10 costs 30
        // (HP 70), and it then sets off for outsideLocation.
        Host.Step(40);
        Assert.True(bossAnim.GetBool("Juokseminen"));
        Host.Step(15);
        Assert.Equal(0f, Vector3.Distance(boss.transform.position, ai.Paikka), 3);
        Assert.False(bossAnim.GetBool("Juokseminen"));
        Host.Step(20);
        Assert.Equal(70f, hud.curHp);
        Assert.Equal(ai.outsideLocation, ai.goingTo);

        // Walking the player through the doorway makes whichSide report Inside. The boss then ends
        // up at paikka1, and a later burst brings HP down by another 30, to 40.
        Host.Axis("Vertical", 1);
        Host.Step(25);
        Host.Axis("Vertical", 0);
        Assert.True(ai.side.Inside);
        Host.Step(400);
        Assert.Equal(40f, hud.curHp);
        Assert.Equal(0f, Vector3.Distance(boss.transform.position, ai.paikka1), 3);
    }

    [Fact]
    public void PrisonerWalksToDestWhileGuardLivesThenFollowsBehindPlayer()
    {
        MakePlayer();
        // The guard's health is what holds the prisoner at dest; at 0 it follows the player.
        var guard = new GameObject("Vartija").AddComponent<Idie>();
        var prisoner = new GameObject("Vanki");
        prisoner.transform.position = new Vector3(20, 10, 20);
        var ai = prisoner.AddComponent<VeryHighQualityPrisioner>();
        ai.agent = prisoner.AddComponent<NavMeshAgent>();
        ai.agent.speed = 10;
        ai.animaattori = prisoner.AddComponent<Animator>();
        ai.vartija = guard.gameObject;
        ai.ukkeli = player;
        ai.dest = new Vector3(20, 10, 10);
        ai.varoEtäisyys = 0.5f;
        // The prisoner walks while it is on its way, then stops at dest (20,10,10).
        Host.Step(10);
        Assert.True(ai.animaattori.GetBool("Kävely"));
        Host.Step(50);
        Assert.Equal(0f, Vector3.Distance(prisoner.transform.position, ai.dest), 3);
        Assert.False(ai.animaattori.GetBool("Kävely"));

        // After the guard's death it walks again and comes to rest at (0,10,−5), behind the
        // player.
        guard.health = 0;
        Host.Step(10);
        Assert.True(ai.animaattori.GetBool("Kävely"));
        Host.Step(150);
        Assert.Equal(0f, Vector3.Distance(prisoner.transform.position, new Vector3(0, 10, -5)), 3);
        Assert.False(ai.animaattori.GetBool("Kävely"));
    }
}
