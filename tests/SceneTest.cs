using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The stand-in's state is static like Unity's: each test starts from an empty scene.
public abstract class SceneTest
{
    protected SceneTest() { Host.Reset(); }
}
