/*
 * Covers small world scripts driven frame by frame. Pressing f starts the inspectaus clip on the
 * pistol and knife and Twist Dance on the dancer. TeliaSeinä removes its wall only after the other
 * Taksi-tagged object is destroyed, sohvaScripti keeps its object at the sofa's position plus
 * offset, and rotateScript turns its object.
 */
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void FPlaysInspectAndDance()
    {
        var pistol = new GameObject("Pistooli");
        var pistolClips = pistol.AddComponent<Animation>();
        pistol.AddComponent<gun_functions>();
        var knife = new GameObject("Veitsi");
        var knifeClips = knife.AddComponent<Animation>();
        knife.AddComponent<inspect>().animaatioon = knifeClips;
        var dancer = new GameObject("Tanssija");
        var dancerClips = dancer.AddComponent<Animation>();
        dancer.AddComponent<dance>();
        Host.Step();
        // No clip plays before f is held.
        Assert.False(pistolClips.IsPlaying("inspectaus"));

        Host.Hold("f");
        Host.Step();
        Assert.True(pistolClips.IsPlaying("inspectaus"));
        Assert.True(knifeClips.IsPlaying("inspectaus"));
        Assert.True(dancerClips.IsPlaying("Twist Dance"));
    }

    [Fact]
    public void WallGoesWithTaggedObjectsSofaKeepsOffsetAndTurnerTurns()
    {
        var wall = new GameObject("Seinä");
        var taxi = new GameObject("Taksi") { tag = "Taksi" };
        var telia = new GameObject("Telia").AddComponent<TeliaSeinä>();
        telia.tag = "Taksi";
        telia.PoistettavaSeinä = wall;
        var sofa = new GameObject("Sohva");
        var pillow = new GameObject("Tyyny").AddComponent<sohvaScripti>();
        pillow.sohva = sofa;
        pillow.offset = new Vector3(0, 1, 0);
        var turner = new GameObject("Levy").AddComponent<rotateScript>();

        sofa.transform.position = new Vector3(3, 0, 0);
        // Fifty frames leave the wall in place while the taxi exists, put the pillow at (3, 1, 0)
        // and give the turner a yaw of 3 degrees.
        Host.Step(50);
        Assert.True(wall != null);
        Assert.Equal(0f, Vector3.Distance(pillow.transform.position, new Vector3(3, 1, 0)), 3);
        Assert.Equal(3f, turner.transform.eulerAngles.y, 2);

        // The TeliaSeinä object is itself tagged Taksi, yet destroying the separate taxi object
        // removes the wall within two frames.
        Object.Destroy(taxi);
        Host.Step(2);
        Assert.True(wall == null);
    }
}
