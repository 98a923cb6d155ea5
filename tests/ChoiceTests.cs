using UnityEngine;
using Xunit;

namespace Tests
{
    public class ChoiceTests : SceneTest
    {
        static GameObject Sound(string name) => RunningScene.Part<AudioSource>(name).gameObject;

        static bool Played(GameObject sound) => sound.GetComponent<AudioSource>().isPlaying;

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
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Equal(1, PlayerPrefs.GetInt("music"));
            Assert.Equal(1, PlayerPrefs.GetInt("sounds"));
            Assert.True(manager.bg_Music.activeSelf && manager.buttonSound.activeSelf);
            manager.ButtonSound_Method();
            manager.DeathEffect_Method();
            manager.CoinSound_Method();
            Assert.True(Played(manager.buttonSound) && Played(manager.deathSound) && Played(manager.coinSound));

            // A later run with music and sounds saved off.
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
    }
}
