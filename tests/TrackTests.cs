/*
 * Drives the endless track by moving the player along x by hand and stepping frames. It then
 * checks that platforms, coins and underground tiles are laid near the player within their
 * configured limits, and that the camera trails the player. Laid gathers a template's clones by
 * tag, sorted by x, and every check reads from it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TrackTests : SceneTest
    {
        /// <summary>The clones of a template, oldest position first.</summary>
        static Transform[] Laid(Transform template) =>
            GameObject.FindGameObjectsWithTag(template.gameObject.tag).Select(g => g.transform)
                .Where(t => t != template).OrderBy(t => t.position.x).ToArray();

        [Fact]
        public void EndlessTrack()
        {
            RunningScene scene = new RunningScene();
            // The character is disabled so that only the test moves the player, by one unit per
            // frame.
            scene.character.enabled = false;
            Transform player = scene.character.transform;
            platformgeneration track = scene.track;
            // Every platform seen is recorded, because platforms seen earlier may be gone by the
            // time the coins are checked.
            var platformsSeen = new HashSet<(float x, float width, float y)>();
            for (int frame = 0; frame < 600; frame++)
            {
                player.position += new Vector3(1, 0, 0);
                EngineHost.Frame(RunningScene.FrameLength);
                foreach (Transform platform in Laid(track.platform))
                    platformsSeen.Add((platform.position.x, platform.localScale.x, platform.position.y));
                // Each frame, the camera stays cameraSettings.distance behind the player in x, to
                // three decimals.
                Assert.Equal(player.position.x - scene.cameraSettings.distance, scene.cameraSettings.transform.position.x, 3);
            }

            Transform[] platforms = Laid(track.platform);
            Assert.Equal(track.noofPlatforms, platforms.Length);
            Assert.True(platforms[0].position.x >= player.position.x - 31);
            for (int i = 0; i < platforms.Length; i++)
            {
                Assert.InRange(platforms[i].localScale.x, track.platformMinScale.x, track.platformMaxScale.x);
                Assert.InRange(platforms[i].position.y, track.platformMinY, track.platformMaxY);
                if (i > 0)
                    Assert.InRange(platforms[i].position.x - platforms[i - 1].position.x - platforms[i - 1].localScale.x, track.platformMinGap.x, track.platformMaxGap.x);
            }

            // Each coin stands over the platform it was laid on, one coin width from the next.
            Transform[] coins = Laid(track.coin);
            Assert.True(coins.Length > 20);
            Assert.Equal(coins.Length, coins.Select(c => c.position.x).Distinct().Count());
            foreach (Transform coin in coins)
                Assert.Contains(platformsSeen, p => System.Math.Abs(coin.position.x - p.x) <= p.width / 2 && System.Math.Abs(coin.position.y - p.y - 2.2f) < 0.001f);

            Transform[] tiles = Laid(scene.underground.underGround);
            Assert.Equal(scene.underground.noOfUGs, tiles.Length);
            Assert.True(tiles[0].position.x >= player.position.x - 10 - 1);
            for (int i = 1; i < tiles.Length; i++)
                Assert.Equal(tiles[i - 1].position.x + 10, tiles[i].position.x, 3);

            player.position += new Vector3(100, 0, 0);
            float cameraX = scene.cameraSettings.transform.position.x;
            EngineHost.Frame(RunningScene.FrameLength);
            // After a 100-unit jump the camera moves only from cameraX to cameraX + 1.5 in one
            // frame, so it catches up over several frames.
            Assert.Equal(cameraX + 1.5f, scene.cameraSettings.transform.position.x, 3);
        }
    }
}
