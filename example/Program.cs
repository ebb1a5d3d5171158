// The host's part (Unity is not here): builds the prison level "vankila" out of the real scripts and the
// UnityEngine stand-in as its scene would, then reads typed input, a line a step, runs the step's frames
// and prints one line of what the player has. Empty objects stand for the art and the sounds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static GameObject player, canvas, menu, gameOver, knife, icon, blood;
    static hud hudi;
    static Viisari needle;
    static Text prompt, ammo;
    static Button back, toMenu;

    static void Main()
    {
        Host.Scenes(new[] { "MENUSCENE", "vankila", "Freedom" }, "vankila", name => { if (name == "vankila") Build(); });
        Build();
        TextWriter stdout = Console.Out;
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            var held = new List<string>();
            float horizontal = 0, vertical = 0, mouseX = 0, mouseY = 0;
            int frames = 1;
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < words.Length; i++)
                switch (words[i])
                {
                    case "w": vertical = 1; break;
                    case "s": vertical = -1; break;
                    case "d": horizontal = 1; break;
                    case "a": horizontal = -1; break;
                    case "shift": held.Add("left shift"); break;
                    case "ctrl": held.Add("left ctrl"); break;
                    case "esc": held.Add("escape"); break;
                    case "click": held.Add("mouse 0"); break;
                    case "space": case "e": case "f": case "r": held.Add(words[i]); break;
                    case "look" when i + 2 < words.Length:
                        float.TryParse(words[++i], NumberStyles.Float, CultureInfo.InvariantCulture, out mouseX);
                        float.TryParse(words[++i], NumberStyles.Float, CultureInfo.InvariantCulture, out mouseY);
                        break;
                    case "back": Click(back); break;
                    case "menu": Click(toMenu); break;
                    default: if (!int.TryParse(words[i], out frames)) { frames = 1; Console.WriteLine("unknown word: " + words[i]); } break;
                }
            Host.Hold(held.ToArray());
            Host.Axis("Horizontal", horizontal);
            Host.Axis("Vertical", vertical);
            Host.Axis("Mouse X", mouseX);
            Host.Axis("Mouse Y", mouseY);
            var log = new StringWriter();
            Console.SetOut(log);
            Host.Step(frames);
            Console.SetOut(stdout);
            // The scripts' lines of the step; a line repeated in a row shows once with its count.
            string[] lines = log.ToString().Split(Environment.NewLine);
            for (int i = 0, count = 1; i < lines.Length - 1; i++, count++)
                if (lines[i] != lines[i + 1]) { Console.WriteLine(count > 1 ? lines[i] + " (x" + count + ")" : lines[i]); count = 0; }
            Console.WriteLine(Status());
        }
    }

    // A pause menu button can be clicked while the menu is open.
    static void Click(Button button)
    {
        if (button && button.gameObject.activeInHierarchy) button.onClick.Invoke();
        else Console.WriteLine("the pause menu is not open");
    }

    static string Status()
    {
        if (!player) return "scene " + SceneManager.GetActiveScene().name + ": no player";
        Vector3 p = player.transform.position;
        return string.Format(CultureInfo.InvariantCulture, "at ({0:0.0}, {1:0.0}, {2:0.0}) facing {3:0}  HP {4}  money {5}  prompt \"{6}\"  weapon \"{7}\"{8}{9}",
            p.x, p.y, p.z, player.transform.eulerAngles.y, hud.curHp, needle.curNet, prompt.text, ammo.text,
            menu.activeSelf ? "  [pause menu]" : "", gameOver.activeSelf ? "  [GAME OVER: E restarts]" : "");
    }

    // The level, z forward: the player's cell with the knife and the heal point, the prisoner's cell beside
    // it, the corridor with the first guard, the guard room behind its door with the rifle and the second
    // guard, and the exit in the room's far wall. The player is 20 high and walks 10 a second.
    static void Build()
    {
        // The HUD is built inactive, so that its scripts wake with their inspector values set.
        canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        hudi = canvas.AddComponent<hud>();
        hudi.maxHp = 100;
        hudi.img = Child(canvas, "HP").AddComponent<Image>();
        hudi.GameOverScreen = Child(canvas, "GameOverScreen").AddComponent<Image>();
        hudi.GameOver = gameOver = Child(canvas, "GameOver");
        prompt = Child(canvas, "Prompt").AddComponent<Text>();
        ammo = Child(canvas, "Ammo").AddComponent<Text>();
        needle = Child(canvas, "Viisari").AddComponent<Viisari>();
        needle.minTurn = 90;
        needle.maxTurn = -90;
        menu = Child(canvas, "EscMenu");
        menu.AddComponent<PauseMenu>();
        back = Child(menu, "Takaisin").AddComponent<Button>();
        toMenu = Child(menu, "Valikkoon").AddComponent<Button>();
        menu.SetActive(false);
        gameOver.SetActive(false);
        icon = new GameObject("Merkki");
        icon.AddComponent<RawImage>();
        icon.SetActive(false);
        blood = new GameObject("Veri");

        player = new GameObject("ukko") { tag = "Player" };
        player.transform.position = new Vector3(0, 10, 0);
        GameObject cam = Child(player, "Main Camera");
        cam.tag = "MainCamera";
        var move = player.AddComponent<Movement>();
        move.control = player.AddComponent<CharacterController>();
        move.fpsCamera = cam.AddComponent<Camera>();
        hudi.ukkeli = player;
        hudi.cameraAnim = cam.AddComponent<Animator>();
        var look = cam.AddComponent<turn>();
        look.Yaxis = player;
        look.Xaxis = cam;
        var esc = player.AddComponent<QuitOnEsc>();
        esc.escMenu = menu;
        esc.turni = look;
        esc.movetron = move;
        var toGame = canvas.AddComponent<backToGame>();
        toGame.menu = menu;
        toGame.myButton = back;
        toGame.esci = esc;
        canvas.AddComponent<BackToMenu>().btn = toMenu;

        // The hand: the knife, the key and the rifle, all hidden at first.
        GameObject hand = Child(cam, "Käsi"), spark = new GameObject("Kipinä");
        knife = Child(hand, "Veitsi");
        Host.Clip(knife.AddComponent<Animator>(), "Ampuminen", ("shoot", 0.2f));
        var stab = knife.AddComponent<VeitsiScripti>();
        stab.fpsCam = move.fpsCamera;
        stab.audioData = knife.AddComponent<AudioSource>();
        stab.hudText = ammo.gameObject;
        stab.flare = spark;
        stab.Damage = 40;
        stab.Bullet_Forward_Force = 600;
        GameObject key = Child(hand, "Avain"), rifle = Child(hand, "Kivääri");
        Host.Clip(rifle.AddComponent<Animator>(), "Reload", ("reload", 1f));
        var gun = rifle.AddComponent<mp69script>();
        gun.fpsCam = move.fpsCamera;
        gun.audioData = rifle.AddComponent<AudioSource>();
        gun.hudText = ammo.gameObject;
        gun.flare = spark;
        gun.ammoAmount = 30;
        gun.Damage = 10;
        gun.Bullet_Forward_Force = 1000;
        knife.SetActive(false);
        key.SetActive(false);
        rifle.SetActive(false);
        var view = cam.AddComponent<Detect_possible_interaction>();
        view.hudText = prompt.gameObject;
        view.hudi = hudi;
        view.avain = key;

        Pickup("Veitsi", knife, new Vector3(0, 10, 20));
        Box("Ensiapu", "Healtti", new Vector3(-25, 10, 0), new Vector3(1, 6, 6));
        // The first guard's steps of 0.4 end short of 50 from the cell, where it would stand still.
        Idie guard1 = Guard("Vartija", new Vector3(0, 10, 101)), guard2 = Guard("Vartija 2", new Vector3(0, 10, 190));
        guard1.KadotusAika = float.PositiveInfinity; // the prisoner reads its guard's health, so this body stays
        var giveKey = guard1.gameObject.AddComponent<GiveKey>();
        giveKey.diediedie = guard1;
        giveKey.avain = key;
        view.vartija1 = guard1;
        view.vartija2 = guard2;

        var prisoner = new GameObject("Vanki");
        prisoner.transform.position = new Vector3(30, 10, 0);
        var ai = prisoner.AddComponent<VeryHighQualityPrisioner>();
        ai.agent = prisoner.AddComponent<NavMeshAgent>();
        ai.agent.speed = 8;
        ai.animaattori = prisoner.AddComponent<Animator>();
        ai.vartija = guard1.gameObject;
        ai.ukkeli = player;
        ai.dest = new Vector3(30, 10, 20);
        ai.varoEtäisyys = 2;

        // The guard room: x -30..30, z 140..200, its door and the exit in the middle of its two walls.
        foreach (float x in new[] { -17.5f, 17.5f })
        {
            Box("Seinä", "Untagged", new Vector3(x, 10, 140), new Vector3(25, 20, 1));
            Box("Seinä", "Untagged", new Vector3(x, 10, 200), new Vector3(25, 20, 1));
            Box("Seinä", "Untagged", new Vector3(Math.Sign(x) * 30, 10, 170), new Vector3(1, 20, 60));
        }
        GameObject door = Box("Vartijaovi", "Untagged", new Vector3(0, 10, 140), new Vector3(10, 20, 1));
        var target = door.AddComponent<Target>();
        var slide = door.AddComponent<Liuku>();
        target.anim = slide.anim = door.AddComponent<Animator>();
        slide.kiinni = door.transform.position;
        slide.auki = slide.kiinni + new Vector3(10, 0, 0);
        var lockScript = door.AddComponent<VankilaOvi>();
        lockScript.notif = Marker(door);
        lockScript.avain = key;
        lockScript.targ = target;
        lockScript.vartija1 = guard1;
        lockScript.vartija2 = guard2;
        Pickup("Kivääri", rifle, new Vector3(0, 10, 145));
        Box("Uloskäynti", "Exit", new Vector3(0, 10, 200), new Vector3(10, 20, 1)).AddComponent<Target>().levelName = "Freedom";

        canvas.SetActive(true);
    }

    // A prison guard facing the cell, asleep until the player's knife is out.
    static Idie Guard(string name, Vector3 at)
    {
        GameObject guard = Box(name, "Pahapoika", at, new Vector3(1, 20, 1));
        guard.transform.rotation = Quaternion.Euler(0, 180, 0);
        var die = guard.AddComponent<Idie>();
        die.col = guard.GetComponent<BoxCollider>();
        die.anim = guard.AddComponent<Animator>();
        Host.Clip(die.anim, "Ampuminen", ("ampuminen", 0.1f));
        die.veri = die.FataaliVeri = blood;
        die.viisariHud = needle;
        die.netti = 100;
        die.KadotusAika = 60;
        die.useDisableScript = true;
        die.katuTyyppi = false;
        die.vartija = true;
        var ai = guard.AddComponent<veryHighQualityVartija>();
        ai.enabled = false;
        ai.ukkeli = player;
        ai.anim = die.anim;
        ai.control = guard.AddComponent<CharacterController>();
        ai.control.height = 20;
        ai.ase = Child(guard, "Ase");
        ai.ääni = guard.AddComponent<AudioSource>();
        ai.hudObject = canvas;
        ai.forceAmount = 20;
        ai.PysähtymisEtäisyys = 50;
        ai.peruutusHerkkyys = 20;
        ai.väistämisHerkkyys = 5;
        ai.VäistämisenTunnistusKorkeus = 0;
        NotifierScript notif = Marker(guard);
        notif.enabled = false;
        var wake = guard.AddComponent<ActivateVartija>();
        wake.veitsi = knife;
        wake.vartijaScript = ai;
        wake.notif = notif;
        var notifOff = guard.AddComponent<DisableNotifierOnDeath>();
        notifOff.diedie = die;
        notifOff.notif = notif;
        return die;
    }

    // The HUD's marker of a target.
    static NotifierScript Marker(GameObject target)
    {
        var notif = target.AddComponent<NotifierScript>();
        notif.gun = target;
        notif.arrow = icon;
        notif.hud = canvas;
        notif.maxDistance = 200;
        notif.scaleDistance = 30;
        notif.infoScale = notif.arrowScale = new Vector3(1, 1, 1);
        return notif;
    }

    // A weapon to take: what is in the hand once it is taken.
    static void Pickup(string name, GameObject inHand, Vector3 at)
    {
        Box(name, "Ase", at, new Vector3(4, 4, 4)).AddComponent<AseTarget>().aitoObjekti = inHand;
    }

    static GameObject Box(string name, string tag, Vector3 at, Vector3 size)
    {
        var box = new GameObject(name) { tag = tag };
        box.transform.position = at;
        box.AddComponent<BoxCollider>().size = size;
        return box;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }
}

// The door's sliding clip, which Unity's animation would play: the door stands aside while "KaappiAvattu" is set.
class Liuku : MonoBehaviour
{
    public Animator anim;
    public Vector3 kiinni, auki;

    void Update() { transform.position = anim.GetBool("KaappiAvattu") ? auki : kiinni; }
}
