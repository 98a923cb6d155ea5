using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test starts on an empty scene with PlayerPrefs emptied.</summary>
    public abstract class SceneTest
    {
        protected SceneTest()
        {
            EngineHost.Reset();
        }

        protected static void Frames(int count, float seconds = RunningScene.FrameLength)
        {
            for (int i = 0; i < count; i++)
                EngineHost.Frame(seconds);
        }
    }
}
