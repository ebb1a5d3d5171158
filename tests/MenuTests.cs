/*
 * Checks that pressing the story menu item loads its configured scene by name, which then becomes
 * active with build index 1 from the list given to Host.Scenes, and that pressing the exit item
 * sets Host.quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void StoryItemLoadsItsSceneAndExitQuits()
    {
        Host.Scenes(new[] { "MENUSCENE", "SampleScene" }, "MENUSCENE");
        var story = new GameObject("Tarina").AddComponent<stooriSkripti>();
        story.sceneName = "SampleScene";
        story.gameObject.SendMessage("OnPress");
        Host.Step();
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.False(Host.quit);

        new GameObject("Lopeta").AddComponent<exittiScripti>().gameObject.SendMessage("OnPress");
        Assert.True(Host.quit);
    }
}
