/*
 * Plays the game's cutscenes frame by frame and checks what each leaves behind: objects switched
 * on or off, the player moved, audio clips swapped in, a fade's alpha and the scene that gets
 * loaded. Each test builds its scene by hand and gives the Animators clips whose named events fire
 * at set points. It starts the cutscene through PlayOnAwake, SetTrigger, a boss's death or a walk
 * into a trigger, then steps far enough to pass each event in turn. The active scene's name stays
 * empty until a script loads one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CutsceneTests : SceneTest
{
    [Fact]
    public void CutsceneOnStartEndsByMovingPlayerEnablingAndDestroying()
    {
        var player = new GameObject("ukko");
        var cutsceneCamera = new GameObject("Cutscene camera");
        cutsceneCamera.transform.position = new Vector3(5, 0, 7);
        var police = new GameObject("Poliisi");
        police.SetActive(false);
        var actors = new GameObject("Näyttelijät");
        actors.SetActive(false);
        var hudObject = new GameObject("HUD");
        var rig = new GameObject("Cutscene rig");
        var director = new GameObject("Cutscene");
        var anim = director.AddComponent<Animator>();
        // cutsceneEnd fires 3 into the clip, and the 150 frames below are long enough to pass it.
        Host.Clip(anim, "CutScene", ("cutsceneEnd", 3f));
        var manager = director.AddComponent<cutsceneManager>();
        manager.Anim = anim;
        manager.PlayOnAwake = true;
        manager.ukkeli = player;
        // When the cutscene ends, the player is moved to where the cutscene camera stands.
        manager.moveCharacterToAnimationEndlocation = true;
        manager.cutsceneCamera = cutsceneCamera;
        manager.ObjectsToEnable = new[] { police };
        manager.ObjectsToEnableOnStart = new[] { actors };
        manager.ObjectsToDestroy = new[] { rig };
        manager.ObjectsToDisableOnStart = new[] { hudObject };

        // One frame after awake the cutscene is running: the start lists have been applied, the
        // end lists not yet, and the cursor is hidden.
        Host.Step();
        Assert.True(anim.GetBool("CutScene"));
        Assert.True(actors.activeSelf);
        Assert.False(hudObject.activeSelf);
        Assert.False(police.activeSelf);
        Assert.False(Cursor.visible);

        Host.Step(150);
        // The player now stands at (5,0,7), the camera's position.
        Assert.Equal(0f, Vector3.Distance(player.transform.position, cutsceneCamera.transform.position), 3);
        Assert.True(player.activeSelf);
        Assert.True(police.activeSelf);
        Assert.True(rig == null);
    }

    [Fact]
    public void ShopSceneSpeaksPointsAfterDelayAndShootsTheSeller()
    {
        var seller = new GameObject("Myyjä");
        var sellerAnimator = seller.AddComponent<Animator>();
        var sellerAnimation = seller.AddComponent<Animation>();
        var blood = new GameObject("Veri");
        blood.SetActive(false);
        var gun = new GameObject("Ase");
        var gunAnimation = gun.AddComponent<Animation>();
        Host.Clip(gunAnimation, "ampuminen", ("shoot", 0.2f));
        var gunScript = gun.AddComponent<cutscene2gun>();
        gunScript.animationi = gunAnimation;
        gunScript.sourceEngine = gun.AddComponent<AudioSource>();
        gunScript.pumpam = new AudioClip();
        gunScript.veri = blood;
        // The gun is given the seller's legacy Animation, on which "Legacy Kuolema" is later
        // expected to play. The cutscene itself drives the seller's Animator.
        gunScript.myyjäAnim = sellerAnimation;
        var scene = new GameObject("Cutscene");
        var sceneAnim = scene.AddComponent<Animator>();
        // Three events: puhekupla at 0.5, ammu at 2 and eii at 3.
        Host.Clip(sceneAnim, "CutScene", ("puhekupla", 0.5f), ("ammu", 2f), ("eii", 3f));
        var shop = scene.AddComponent<cutscene2>();
        shop.myyjäAnim = sellerAnimator;
        shop.Netti = new AudioClip();
        shop.ei = new AudioClip();
        shop.Äänilähde = scene.AddComponent<AudioSource>();
        // Pointing starts osotusViive 1 after the speech, so Osotus is checked both before and
        // after that delay.
        shop.osotusViive = 1;
        shop.gunscript = gunScript;

        sceneAnim.SetTrigger("CutScene");
        // The waits are spaced to land just past each event: first the speech clip, then the
        // pointing, then the shot, then the "ei" line.
        Host.Step(26);
        Assert.Same(shop.Netti, shop.Äänilähde.clip);
        Assert.False(sellerAnimator.GetBool("Osotus"));
        Host.Step(50);
        Assert.True(sellerAnimator.GetBool("Osotus"));
        Assert.False(blood.activeSelf);
        // ammu makes the gun fire. Its own shoot event, 0.2 into "ampuminen", plays pumpam, shows
        // the blood and starts the seller's death.
        Host.Step(35);
        Assert.Same(gunScript.pumpam, gunScript.sourceEngine.clip);
        Assert.True(blood.activeSelf);
        Assert.True(sellerAnimation.IsPlaying("Legacy Kuolema"));
        Host.Step(50);
        Assert.Same(shop.ei, shop.Äänilähde.clip);
    }

    [Fact]
    public void PoliceComeAfterBossDiesThenWhiteOutLoadsPrison()
    {
        var boss = new GameObject("Bossi").AddComponent<Idie>();
        var player = new GameObject("ukko");
        var move = player.AddComponent<Movement>();
        move.control = player.AddComponent<CharacterController>();
        var look = player.AddComponent<turn>();
        look.Yaxis = look.Xaxis = player;
        var pistol = player.AddComponent<sejokakutihuti>();
        pistol.hudText = new GameObject("Ammo");
        pistol.hudText.AddComponent<Text>();
        var rig = new GameObject("Kamera");
        var anim = rig.AddComponent<Animator>();
        // The rig's Animator starts disabled. Its whiteOut event, 1 into CutScene, comes only
        // after the police have appeared.
        anim.enabled = false;
        Host.Clip(anim, "CutScene", ("whiteOut", 1f));
        var police = rig.AddComponent<showPoliisit>();
        police.bossi = boss;
        police.anim = anim;
        police.poliisi = new GameObject("Poliisi 1");
        police.poliisi2 = new GameObject("Poliisi 2");
        police.poliisi.SetActive(false);
        police.poliisi2.SetActive(false);
        police.move = move;
        police.seKo = pistol;
        police.turni = look;
        police.sourceEngine = rig.AddComponent<AudioSource>();
        police.beep = new AudioClip();
        police.white = new GameObject("Valkoinen");
        police.whiteImg = police.white.AddComponent<Image>();
        // The rig is moved to animPos when the police appear.
        police.animPos = new Vector3(1, 2, 3);

        Host.Step();
        Assert.False(police.poliisi.activeSelf);
        Assert.False(police.white.activeSelf);
        // The police do not come straight away: 240 frames after health reaches 0 they are still
        // hidden and the player can still move.
        boss.health = 0;
        Host.Step(240);
        Assert.False(police.poliisi.activeSelf);
        Assert.True(move.enabled);
        // Twenty frames later the police are shown, walking, shooting and looking are disabled,
        // and the rig is at animPos.
        Host.Step(20);
        Assert.True(police.poliisi.activeSelf);
        Assert.True(police.poliisi2.activeSelf);
        Assert.False(move.enabled);
        Assert.False(pistol.enabled);
        Assert.False(look.enabled);
        Assert.Equal(0f, Vector3.Distance(rig.transform.position, police.animPos), 3);

        // The beep plays and the white image is mid-fade, its alpha somewhere between the start
        // and target of CrossFadeAlpha, while the scene has not yet changed.
        Host.Step(75);
        Assert.Same(police.beep, police.sourceEngine.clip);
        Assert.True(police.white.activeSelf);
        Assert.InRange(police.whiteImg.alpha, 0.1f, 0.6f);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        // The fade is over and "vankila" is now loaded.
        Host.Step(100);
        Assert.Equal("vankila", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AnnouncementStartSoundAndFadeFromBlack()
    {
        var speaker = new GameObject("Kuulutus");
        var speakerAnim = speaker.AddComponent<Animator>();
        Host.Clip(speakerAnim, "CutScene", ("Kuulutus", 1f), ("startSound", 2f));
        var announcement = speaker.AddComponent<vankilaCutti>();
        announcement.sourceEngine = speaker.AddComponent<AudioSource>();
        var music = speaker.AddComponent<Äänikäynistys>();
        music.kajari = new GameObject("Kajari").AddComponent<AudioSource>();
        // The music is playing at first. Äänikäynistys is expected to stop it within one frame and
        // start it again only at startSound.
        music.kajari.Play();
        var fade = new GameObject("Musta").AddComponent<FadeOut>();
        fade.img = fade.gameObject.AddComponent<Image>();

        Host.Step();
        Assert.False(music.kajari.isPlaying);
        // Graphic.alpha moves linearly from the starting 1 to the target 0, so 0.5 means the fade
        // is half done while the announcement plays.
        speakerAnim.SetTrigger("CutScene");
        Host.Step(50);
        Assert.True(announcement.sourceEngine.isPlaying);
        Assert.False(music.kajari.isPlaying);
        Assert.Equal(0.5f, fade.img.alpha, 2);
        // startSound at 2 has restarted the music, and the fade has reached 0.
        Host.Step(50);
        Assert.True(music.kajari.isPlaying);
        Assert.Equal(0f, fade.img.alpha);
    }

    [Fact]
    public void WalkingIntoTriggersStartsCutsceneThenLoadsTheBeginning()
    {
        MakePlayer();
        // A trigger box 3 ahead of the player, 20 high so that the player cannot pass over it.
        GameObject trigger = MakeBox("Cutscene-alue", "Untagged", new Vector3(0, 10, 3), new Vector3(4, 20, 1));
        trigger.GetComponent<BoxCollider>().isTrigger = true;
        var actors = new GameObject("Näyttelijät");
        actors.SetActive(false);
        var manager = trigger.AddComponent<cutsceneManager>();
        manager.Anim = trigger.AddComponent<Animator>();
        manager.PlayOnPositionTrigger = true;
        manager.ObjectsToEnableOnStart = new[] { actors };
        // An empty list, so starting the cutscene switches nothing off.
        manager.ObjectsToDisableOnStart = new GameObject[0];
        // A second trigger at z 8 loads the game's first scene when the player reaches it.
        GameObject end = MakeBox("Loppu", "Untagged", new Vector3(0, 10, 8), new Vector3(4, 20, 1));
        end.GetComponent<BoxCollider>().isTrigger = true;
        end.AddComponent<backToBeginning>();

        // The player walks forward without stopping. It reaches the first trigger between frames 5
        // and 15 and the second one later.
        Host.Axis("Vertical", 1);
        Host.Step(5);
        Assert.False(manager.Anim.GetBool("CutScene"));
        Host.Step(10);
        Assert.True(manager.Anim.GetBool("CutScene"));
        Assert.True(actors.activeSelf);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Host.Step(30);
        Assert.Equal("SampleScene_teksti", SceneManager.GetActiveScene().name);
    }
}
