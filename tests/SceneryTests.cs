/*
 * Checks scene dressing and helper components: scrolling, clouds, spinning pickups and their
 * triggers, colour and texture cycling, and the curved line and its points. It also covers the
 * game timer that toggles players, and ball movement with its collision handling. Each test
 * creates parts with RunningScene.Part and sets the fields they read. It then advances time in
 * frames of fixed length, so positions, angles and colours can be checked as exact results of
 * speed and elapsed seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SceneryTests : SceneTest
    {
        [Fact]
        public void SceneryAndPickups()
        {
            Character.crossing_position = new Vector3(20, 0, 0);
            backscroll scroll = RunningScene.Part<backscroll>("Scroll");
            scroll.rend = scroll.gameObject.AddComponent<Renderer>();
            cloudMove cloud = RunningScene.Part<cloudMove>("Cloud");
            cloud.speed = 1;
            // The cloud starts at x 7.5 moving at speed 1; after one second it is expected at −11.
            cloud.transform.position = new Vector3(7.5f, 0, 0);
            coin turningCoin = RunningScene.Part<coin>("Coin");
            cuberotate cube = RunningScene.Part<cuberotate>("Cube");
            Obstacles_power obstacle = Pickup<Obstacles_power>(16);
            obstacle.eyneprefab = new GameObject("Effect") { tag = "Effect" };
            // The pickup passed by is the last to start.
            powerupscript power = Pickup<powerupscript>(16);
            powerupscript passed = Pickup<powerupscript>(14);

            // Two half-second frames make 1 s. The scroll offset reaches 0.5, the coin and power
            // pickup turn 4 degrees and the cube turns 12.
            Frames(2, 0.5f);
            Assert.Equal(0.5f, scroll.rend.material.mainTextureOffset.x);
            Assert.Equal(-11, cloud.transform.position.x);
            Assert.Equal(4, turningCoin.transform.eulerAngles.y);
            Assert.Equal(12, cube.transform.eulerAngles.x);
            Assert.Equal(4, power.transform.eulerAngles.y);
            // The pickup at x 14 is destroyed within that second, while the one at 16 stays.
            Assert.False(passed.gameObject);

            Collider player = RunningScene.Part<Collider>("Player");
            player.gameObject.tag = "Player";
            foreach (Component pickup in new Component[] { obstacle, power })
            {
                // The pickup's clip is noted before the trigger, so the sound still playing
                // afterwards can be matched to it.
                AudioClip sound = pickup.GetComponent<AudioSource>().clip;
                pickup.gameObject.SendMessage("OnTriggerEnter", player);
                // The pickup's own sound plays on after the pickup is gone.
                Assert.Contains(GameObject.FindGameObjectsWithTag("Untagged"), g => g.GetComponent<AudioSource>() is AudioSource s && s.isPlaying && s.clip == sound);
                Assert.False(pickup.gameObject);
            }
            // Two Effect objects: the obstacle's prefab plus one more made by the triggers.
            Assert.Equal(2, GameObject.FindGameObjectsWithTag("Effect").Length);
        }

        /// <summary>
        /// Each pickup gets an AudioSource with a clip, so its trigger has a sound to play.
        /// </summary>
        static T Pickup<T>(float x) where T : Component, new()
        {
            T pickup = RunningScene.Part<T>("Pickup");
            pickup.gameObject.AddComponent<AudioSource>().clip = new AudioClip();
            pickup.transform.position = new Vector3(x, 0, 0);
            return pickup;
        }

        [Fact]
        public void ColourThemes()
        {
            // Five reds from 0 to 1 in quarter steps, so each colour index can be told apart.
            Color[] colors = Enumerable.Range(0, 5).Select(i => new Color(i / 4f, 0, 0)).ToArray();
            RenderSettings.fog = false;
            ColourManager glow = RunningScene.Part<ColourManager>("ColourManager");
            glow.timee = 0.5f;
            glow.endColor = colors;
            glow.reatable = true;
            glow.roadMaterial = new Material();
            ColourManager1 road = RunningScene.Part<ColourManager1>("ColourManager1");
            road.timee = 1;
            road.endColor = colors;
            road.reatable = true;
            road.roadMaterial = new Material();
            Camera camera = RunningScene.Part<Camera>("Main Camera");
            camera.gameObject.tag = "MainCamera";
            Bgcolor background = RunningScene.Part<Bgcolor>("Background");
            background.colors = new[] { new Color(0, 1, 0), new Color(0, 0, 1) };
            platformtexchange platform = RunningScene.Part<platformtexchange>("Platform");
            platform.ren = platform.gameObject.AddComponent<Renderer>();
            platform.colors = background.colors;
            placolor textures = RunningScene.Part<placolor>("Textured");
            textures.gameObject.AddComponent<Renderer>();
            textures.textures = new[] { new Texture(), new Texture(), new Texture() };
            textures.changeInterval = 0.5f;

            var seen = new System.Collections.Generic.List<int>();
            // Fourteen quarter-second frames make 3.5 s. On each frame the textured part must show
            // texture (time / 0.5) mod 3; for example, at 1.5 s it shows index 0.
            for (int frame = 0; frame < 14; frame++)
            {
                EngineHost.Frame(0.25f);
                Assert.Same(textures.textures[(int)(Time.time / 0.5f) % 3], textures.rend.material.mainTexture);
                // Records each change of glow's colour index, skipping repeats; the index runs 0
                // to 4 and then wraps to 0.
                if (seen.Count == 0 || seen[^1] != glow.mColor)
                    seen.Add(glow.mColor);
            }
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 0 }, seen);
            // Fog, switched off at the start, is expected on by the end.
            Assert.True(RenderSettings.fog);
            // The glow material takes the current colour in both glow properties, while the road
            // material takes it as its main colour.
            Assert.Equal(colors[glow.mColor], glow.roadMaterial.colors["_MKGlowColor"]);
            Assert.Equal(colors[glow.mColor], glow.roadMaterial.colors["_MKGlowTexColor"]);
            Assert.Equal(colors[road.mColor], road.roadMaterial.color);
            // The background and the platform each end on one of their two colours.
            Assert.Contains(camera.backgroundColor, background.colors);
            Assert.Contains(platform.ren.material.color, platform.colors);
        }

        [Fact]
        public void CurvedLine()
        {
            CurvedLineRenderer line = RunningScene.Part<CurvedLineRenderer>("Line");
            line.lineSegmentSize = 0.25f;
            LineRenderer lineRenderer = line.gameObject.AddComponent<LineRenderer>();
            Vector3[] points = { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(2, 1, 0) };
            CurvedLinePoint[] linePoints = points.Select(p =>
            {
                CurvedLinePoint point = RunningScene.Part<CurvedLinePoint>("Point");
                point.transform.parent = line.transform;
                point.transform.localPosition = p;
                return point;
            }).ToArray();
            EngineHost.Frame(RunningScene.FrameLength);

            // 1 apart: 4 segments, 3 points between; 1.41 apart: 5 segments, 4 points between.
            Assert.Equal(10, lineRenderer.positionCount);
            // The three given points land at indices 0, 4 and 9 of the 10 positions.
            Assert.Equal(points[0], lineRenderer.positions[0]);
            Assert.Equal(points[1], lineRenderer.positions[4]);
            Assert.Equal(points[2], lineRenderer.positions[9]);
            // Every step moves right and spans 0.2 to 0.35, near the 0.25 segment size.
            for (int i = 1; i < 10; i++)
            {
                Assert.True(lineRenderer.positions[i].x > lineRenderer.positions[i - 1].x);
                Assert.InRange(Vector3.Distance(lineRenderer.positions[i], lineRenderer.positions[i - 1]), 0.2f, 0.35f);
            }

            // Moving the last point and sending its gizmo-selected message redraws the line, which
            // then ends at the new place.
            linePoints[2].transform.localPosition = new Vector3(3, 0, 0);
            linePoints[2].gameObject.SendMessage("OnDrawGizmosSelected", null);
            Assert.Equal(new Vector3(3, 0, 0), lineRenderer.positions[lineRenderer.positionCount - 1]);
        }

        [Fact]
        public void TimersAndBallMovement()
        {
            RunningScene.Part<Game>("Game");
            GameObject player = new GameObject("Ball") { tag = "Player" };
            RunningScene.Part<activeobj>("ActiveObjects").players = new GameObject[0];
            // A player placed hidden is listed in the inspector.
            GameObject hidden = new GameObject("HiddenBall") { tag = "Player" };
            hidden.SetActive(false);
            RunningScene.Part<activeobj>("HiddenObjects").players = new[] { hidden };
            // A zero-length frame lets the parts start before any time passes.
            EngineHost.Frame(0);
            player.SetActive(false);
            // After 1.5 s the game is still running and both players are hidden. The next half
            // second, 2 s in all, sets game over and shows both again.
            Frames(3, 0.5f);
            Assert.False(Game.isGameOver || player.activeSelf || hidden.activeSelf);
            EngineHost.Frame(0.5f);
            Assert.True(Game.isGameOver && player.activeSelf && hidden.activeSelf);

            CharacterController ball = player.AddComponent<CharacterController>();
            player.AddComponent<Animation>();
            playermovements movements = player.AddComponent<playermovements>();
            // With speed 5 and gravity 10 in half-second frames, the grounded frame moves (2.5,
            // −2.5) and plays Run. The airborne frame then adds (2.5, −5), reaching (5, −7.5).
            movements.Speed = 5;
            movements.Gravity = 10;
            ball.isGrounded = true;
            EngineHost.Frame(0.5f);
            Assert.Equal(new Vector3(2.5f, -2.5f, 0), player.transform.position);
            Assert.Equal("Run", player.GetComponent<Animation>().playing);
            ball.isGrounded = false;
            EngineHost.Frame(0.5f);
            Assert.Equal(new Vector3(5, -7.5f, 0), player.transform.position);

            // Of the three hit objects, only the Ground one survives; the obstacle and power
            // objects are destroyed.
            foreach (string tag in new[] { "Obstacle", "Power", "Ground" })
            {
                GameObject hit = new GameObject(tag) { tag = tag };
                player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = hit });
                Assert.Equal(tag == "Ground", (bool)hit);
            }
        }
    }
}
