using UnityEngine;
using Xunit;

namespace Tests
{
    public class RunTests : SceneTest
    {
        [Fact]
        public void RunAndJump()
        {
            PlayerPrefs.SetInt("hiscore", 42);
            RunningScene scene = new RunningScene();
            Transform player = scene.character.transform;
            for (int i = 0; i < 60; i++)
                scene.Frame();

            Assert.InRange(player.position.x, 7.99f, 8.01f);
            // The label shows the whole units run at the start of the frame: 59 frames of 8/60.
            Assert.Equal("7", scene.character.distancetext.text);
            Assert.Equal("42", scene.character.bestsclab.text);

            scene.Frame(KeyCode.Mouse0);
            float peak = 0;
            for (int i = 0; i < 50; i++)
            {
                scene.Frame();
                peak = System.Math.Max(peak, player.position.y);
            }
            Assert.InRange(peak, 2f, 3f);
            Assert.True(player.position.y < peak);
            for (int i = 0; i < 20; i++)
                scene.Frame();
            Assert.InRange(player.position.y, -0.01f, 0f);

            scene.Frame(KeyCode.P);
            float pausedAt = player.position.x;
            for (int i = 0; i < 30; i++)
                scene.Frame();
            Assert.Equal(pausedAt, player.position.x);
            scene.Frame(KeyCode.P);
            scene.Frame();
            Assert.True(player.position.x > pausedAt);
        }
    }
}
