using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The stand-in's state is static like Unity's: each test starts from an empty scene.
public abstract class SceneTest
{
    protected GameObject player, cam;
    protected Movement move;
    protected turn look;

    /// <summary>
    /// The host's state is static, so it is reset per test, and tests never run in parallel.
    /// </summary>
    protected SceneTest() { Host.Reset(); }

    // "ukko" as the scenes have it, standing on the ground (its controller is 20 high) facing +z, its
    // camera a child at its centre.
    protected void MakePlayer()
    {
        player = new GameObject("ukko") { tag = "Player" };
        player.transform.position = new Vector3(0, 10, 0);
        cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.transform.SetParent(player.transform, false);
        move = player.AddComponent<Movement>();
        move.fpsCamera = cam.AddComponent<Camera>();
        move.control = player.AddComponent<CharacterController>();
        look = player.AddComponent<turn>();
        look.Yaxis = player;
        look.Xaxis = cam;
    }

    protected hud MakeHud()
    {
        var h = new GameObject("HUD").AddComponent<hud>();
        h.maxHp = 100;
        // curHp is static, so every new HUD sets it back to full.
        hud.curHp = 100;
        h.img = h.gameObject.AddComponent<Image>();
        h.GameOverScreen = new GameObject("Black").AddComponent<Image>();
        h.GameOver = new GameObject("GameOver");
        return h;
    }

    // Holds a key or mouse button for one frame, then runs frames with nothing held.
    protected static void Press(string key, int frames = 30)
    {
        Host.Hold(key);
        Host.Step();
        // Hold() with no argument releases every key.
        Host.Hold();
        Host.Step(frames);
    }

    // A text on the HUD, as the weapons' ammo and the interaction prompt.
    protected static GameObject MakeText(string name)
    {
        var text = new GameObject(name);
        text.AddComponent<Text>();
        return text;
    }

    protected static string TextOf(GameObject o) { return o.GetComponent<Text>().text; }

    // A solid box of the given size standing at a point.
    protected static GameObject MakeBox(string name, string tag, Vector3 at, Vector3 size)
    {
        var box = new GameObject(name) { tag = tag };
        box.transform.position = at;
        // The collider is the box's full size, centred on the point.
        box.AddComponent<BoxCollider>().size = size;
        return box;
    }
}
