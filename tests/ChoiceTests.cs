/*
 * Drives the audio, skin, ball and character-lock choosers through scripted frames and checks what
 * each leaves in PlayerPrefs and on the scene. Each test builds its parts with RunningScene.Part
 * and wires the fields the component reads. It then calls EngineHost.Frame so the component's
 * start-up and per-frame code runs before the assertions. The audio test resets the engine partway
 * through to model a later launch with saved settings. It also relies on the manager's static
 * agent keeping the first instance when a second copy is built.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ChoiceTests : SceneTest
    {
        /// <summary>
        /// Looks up the AudioSource part by name and returns its GameObject, the form the manager's
        /// sound fields take.
        /// </summary>
        static GameObject Sound(string name) => RunningScene.Part<AudioSource>(name).gameObject;

        static bool Played(GameObject sound) => sound.GetComponent<AudioSource>().isPlaying;

        /// <summary>
        /// Builds a manager with all four sound objects wired. Calling it a second time in the same
        /// run gives a second manager, which the test treats as the reloaded scene's copy.
        /// </summary>
        static AudioMAnager AudioManager()
        {
            AudioMAnager manager = RunningScene.Part<AudioMAnager>("AudioManager");
            manager.bg_Music = Sound("Music");
            manager.buttonSound = Sound("ButtonSound");
            manager.deathSound = Sound("DeathSound");
            manager.coinSound = Sound("CoinSound");
            return manager;
        }

        [Fact]
        public void AudioSettings()
        {
            AudioMAnager manager = AudioManager();
            // One frame lets the manager start up; with nothing saved, it is expected to store 1
            // for both music and sounds.
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Equal(1, PlayerPrefs.GetInt("music"));
            Assert.Equal(1, PlayerPrefs.GetInt("sounds"));
            Assert.True(manager.bg_Music.activeSelf && manager.buttonSound.activeSelf);
            manager.ButtonSound_Method();
            manager.DeathEffect_Method();
            manager.CoinSound_Method();
            Assert.True(Played(manager.buttonSound) && Played(manager.deathSound) && Played(manager.coinSound));

            // The scene loaded again: its copy of the manager goes, and the first serves on.
            AudioMAnager again = AudioManager();
            EngineHost.Frame(RunningScene.FrameLength);
            // A destroyed GameObject converts to false, so this checks that the second copy
            // removed itself in its first frame.
            Assert.False(again.gameObject);
            Assert.Same(manager, AudioMAnager.agent);

            // A later run with music and sounds saved off.
            EngineHost.Reset();
            // With ResetVal 1 and both settings saved as 0, the manager is expected to start with
            // both sound objects inactive and to play no clip.
            PlayerPrefs.SetInt("ResetVal", 1);
            PlayerPrefs.SetInt("music", 0);
            PlayerPrefs.SetInt("sounds", 0);
            manager = AudioManager();
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.False(manager.bg_Music.activeSelf || manager.buttonSound.activeSelf);
            manager.ButtonSound_Method();
            manager.DeathEffect_Method();
            manager.CoinSound_Method();
            Assert.False(Played(manager.buttonSound) || Played(manager.deathSound) || Played(manager.coinSound));
        }

        [Fact]
        public void SkinChoice()
        {
            Texture[] skins = { new Texture(), new Texture(), new Texture() };
            TextureSkinSelector selector = RunningScene.Part<TextureSkinSelector>("SkinSelector");
            selector.rend = selector.gameObject.AddComponent<Renderer>();
            selector.myTexture = skins;
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Same(skins[0], selector.rend.material.mainTexture);
            // Stepping back from index 0 wraps to the last of three textures, index 2, and saves 2
            // under mytex. Calling right then wraps forward from 2 to 0.
            selector.PreviousTexture();
            Assert.Same(skins[2], selector.rend.material.mainTexture);
            Assert.Equal(2, PlayerPrefs.GetInt("mytex"));
            selector.right();
            Assert.Same(skins[0], selector.rend.material.mainTexture);
            // Back to index 2 before Enter, so mytex holds 2 when scene 4 is requested.
            selector.PreviousTexture();
            selector.Enter();
            Assert.Equal(4, Application.requestedLevel);

            // On its first frame the loader applies the saved mytex index, 2, and so shows the
            // same texture the selector left.
            load player = RunningScene.Part<load>("Player");
            player.rend = player.gameObject.AddComponent<Renderer>();
            player.myTexture = skins;
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Same(skins[2], player.rend.material.mainTexture);
        }

        [Fact]
        public void BallChoice()
        {
            // With 1 saved, one copy of Ball1 is expected after the first frame.
            PlayerPrefs.SetInt("balls", 1);
            playerselection selection = RunningScene.Part<playerselection>("BallSelection");
            selection.balls = Enumerable.Range(0, 3).Select(i => new GameObject("Ball" + i) { tag = "Ball" }).ToArray();
            // For each ball index, counts the tagged objects with that ball's name minus the
            // template itself. The result is how many copies of each ball are on the scene.
            int[] Made() => Enumerable.Range(0, 3).Select(ball => GameObject.FindGameObjectsWithTag("Ball").Count(g => g.name == "Ball" + ball) - 1).ToArray();
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Equal(new[] { 0, 1, 0 }, Made());
            // Each pair is a key and the index expected after it: right goes from 1 to 0, right
            // from 0 to 2, then left from 2 to 0. So right steps the index down, left steps it up,
            // and both wrap at the ends.
            foreach (var (key, ball) in new[] { (KeyCode.RightArrow, 0), (KeyCode.RightArrow, 2), (KeyCode.LeftArrow, 0) })
            {
                // A key held for three frames steps once, and only the chosen ball is shown.
                for (int frame = 0; frame < 3; frame++)
                    EngineHost.Frame(RunningScene.FrameLength, key);
                // A frame with no key releases the held key before the checks.
                EngineHost.Frame(RunningScene.FrameLength);
                Assert.Equal(ball, selection.ballnum);
                Assert.Equal(ball, PlayerPrefs.GetInt("balls"));
                // The copy of the previous choice is gone, so only the chosen ball has one copy.
                Assert.Equal(Enumerable.Range(0, 3).Select(b => b == ball ? 1 : 0), Made());
            }
        }

        [Fact]
        public void CharacterUnlock()
        {
            charunlock unlock = RunningScene.Part<charunlock>("CharacterUnlock");
            GameObject[] locks = Enumerable.Range(1, 5).Select(i => new GameObject("Lock" + i)).ToArray();
            (unlock.lock1, unlock.lock2, unlock.lock3, unlock.lock4, unlock.lock5) = (locks[0], locks[1], locks[2], locks[3], locks[4]);
            // Pairs of best score and locks left showing: 100 keeps all five, 101 hides one, 501
            // leaves three, and 2001 hides them all.
            foreach (var (best, shown) in new[] { (100, 5), (101, 4), (501, 3), (2001, 0) })
            {
                // hiscore is static on Character; each frame re-reads it, so no reset is needed
                // between cases.
                Character.hiscore = best;
                EngineHost.Frame(RunningScene.FrameLength);
                Assert.Equal(shown, locks.Count(l => l.activeSelf));
            }
        }
    }
}
