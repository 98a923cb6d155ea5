/*
 * Plays the runner scene frame by frame and checks running, jumping, pausing, coins, and the fall
 * with its continue offer and game-over page. It also checks muting, scene changes with their
 * analytics events, and the rating popup. RunningScene builds the character and its controller,
 * and scene.Frame and the base-class Frames advance time, optionally with a key held. Several
 * checks read what the character saves in PlayerPrefs: hiscore, coins and life. Rate runs on both
 * the character and the menu script through dynamic, since both expose the same popup members.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class RunTests : SceneTest
    {
        [Fact]
        public void RunAndJump()
        {
            // A saved best of 42 should appear on the best label.
            PlayerPrefs.SetInt("hiscore", 42);
            RunningScene scene = new RunningScene();
            Transform player = scene.character.transform;
            // 60 frames carry the runner to x = 8, that is 8/60 of a unit per frame.
            for (int i = 0; i < 60; i++)
                scene.Frame();

            Assert.InRange(player.position.x, 7.99f, 8.01f);
            // The label shows the whole units run at the start of the frame: 59 frames of 8/60.
            Assert.Equal("7", scene.character.distancetext.text);
            Assert.Equal("42", scene.character.bestsclab.text);

            // Mouse0 starts a jump. Over the next 50 frames the height peaks between 2 and 3 and
            // is already falling by the end.
            scene.Frame(KeyCode.Mouse0);
            float peak = 0;
            for (int i = 0; i < 50; i++)
            {
                scene.Frame();
                peak = System.Math.Max(peak, player.position.y);
            }
            Assert.InRange(peak, 2f, 3f);
            Assert.True(player.position.y < peak);
            // 20 more frames bring the runner back to ground level, at or just under 0.
            for (int i = 0; i < 20; i++)
                scene.Frame();
            Assert.InRange(player.position.y, -0.01f, 0f);

            // P toggles pause: x holds still for 30 frames, and a second P lets the next frame
            // move it again.
            scene.Frame(KeyCode.P);
            float pausedAt = player.position.x;
            for (int i = 0; i < 30; i++)
                scene.Frame();
            Assert.Equal(pausedAt, player.position.x);
            scene.Frame(KeyCode.P);
            scene.Frame();
            Assert.True(player.position.x > pausedAt);
        }

        [Fact]
        public void CollectCoins()
        {
            // Ten coins saved before the run; the picks below are added to this total, giving 10 +
            // 2 = 12.
            PlayerPrefs.SetInt("coins", 10);
            RunningScene scene = new RunningScene();
            EngineHost.Frame(RunningScene.FrameLength);
            for (int picked = 1; picked <= 2; picked++)
            {
                // A fresh Coin-tagged part is sent to the character's trigger on each pass. The
                // run's count reads 1 and then 2, and each coin is destroyed.
                Collider coin = RunningScene.Part<Collider>("Coin");
                coin.gameObject.tag = "Coin";
                scene.character.gameObject.SendMessage("OnTriggerEnter", coin);
                Assert.Equal(picked.ToString(), scene.character.cointext.text);
                Assert.False(coin.gameObject);
            }
            Assert.Equal(12, PlayerPrefs.GetInt("coins"));
            Assert.Equal(3, GameObject.FindGameObjectsWithTag("Effect").Length);
        }

        /// <summary>Runs one second in frames of a quarter, then falls to the ground.</summary>
        static RunningScene Fall()
        {
            RunningScene scene = new RunningScene();
            // The controller reports grounded for the second of running that comes before the
            // ground trigger.
            scene.controller.isGrounded = true;
            // Four frames of 0.25 s make one second of running; both tests built on this expect a
            // score of 6.
            Frames(4, 0.25f);
            scene.character.gameObject.SendMessage("OnTriggerEnter", scene.ground);
            return scene;
        }

        [Fact]
        public void FallContinueOfferAndGameOver()
        {
            RunningScene scene = Fall();
            Character character = scene.character;
            // The first fall opens the continue page, not game over.
            Assert.True(character.continuePage.activeSelf);
            // The fall stops the clock (timeScale 0) for the next frame; Update then sets it back.
            Frames(1, 0.25f);
            // Each four quarter-second frames make one second, and the countdown text reads 5, 4,
            // ... 0. Once it has shown 0, the page closes and game over shows.
            for (int left = 5; left >= 0; left--)
            {
                Frames(4, 0.25f);
                Assert.Equal(left.ToString(), character.timetext.text);
            }
            Assert.False(character.continuePage.activeSelf);
            Assert.True(character.gameOver.activeSelf);
            // A score of 6 beats the empty saved best, so it is shown and saved as the new
            // hiscore.
            Assert.Equal("6", character.scoreText.text);
            Assert.Equal("6", character.hiscoreText.text);
            Assert.Equal(6, PlayerPrefs.GetInt("hiscore"));
            // With no lives, the use-life button is disabled; once life is set to 1, one frame
            // enables it.
            Assert.False(character.uselifec.interactable);

            PlayerPrefs.SetInt("life", 1);
            scene.Frame();
            Assert.True(character.uselifec.interactable);
            Vector3 grounded = character.playerlastposition;
            // Continuing with a life spends that life, puts the runner one unit behind the last
            // grounded x, and clears game over and the audio pause.
            character.UselifetoContinue();
            Assert.Equal(0, PlayerPrefs.GetInt("life"));
            Assert.Equal(grounded.x - 1, character.transform.position.x);
            Assert.False(character.gameOver.activeSelf || AudioListener.pause);
            scene.Frame();
            Assert.True(character.transform.position.x > grounded.x - 1);
            // The continue is offered once: a second fall goes to the game-over page.
            character.gameObject.SendMessage("OnTriggerEnter", scene.ground);
            Assert.True(character.gameOver.activeSelf);
        }

        [Fact]
        public void NoThanksEndsTheOfferAndAnUnbeatenBestIsKept()
        {
            // A saved best of 1000, above the run's score of 6, must survive the game over.
            PlayerPrefs.SetInt("hiscore", 1000);
            RunningScene scene = Fall();
            scene.character.Nothanks();
            Assert.False(scene.character.continuePage.activeSelf);
            Assert.True(scene.character.gameOver.activeSelf);
            scene.Frame();
            Assert.Equal("6", scene.character.scoreText.text);
            Assert.Equal("1000", scene.character.hiscoreText.text);
            Assert.Equal(1000, PlayerPrefs.GetInt("hiscore"));
            // A life used at once: the declined countdown no longer ends the run.
            scene.character.UselifetoContinue();
            // 32 quarter-second frames make 8 s, longer than the 6-second countdown, yet game over
            // stays hidden.
            Frames(32, 0.25f);
            Assert.False(scene.character.gameOver.activeSelf);
        }

        [Fact]
        public void PauseResumeAndMute()
        {
            RunningScene scene = new RunningScene();
            Character character = scene.character;
            // Ten frames so the runner has moved before the pause.
            for (int i = 0; i < 10; i++)
                scene.Frame();
            character.Pause();
            Assert.True(character.Pausewindow.activeSelf && AudioListener.pause);
            float pausedAt = character.transform.position.x;
            scene.Frame();
            Assert.Equal(pausedAt, character.transform.position.x);
            character.Continue();
            Assert.False(character.Pausewindow.activeSelf || AudioListener.pause);
            float resumedAt = character.transform.position.x;
            scene.Frame();
            Assert.True(character.transform.position.x > resumedAt);

            // Mute pauses the listener and swaps the visible icon. After the listener is unpaused
            // by hand, a second Mute leaves it unpaused, so Mute does not simply set pause to
            // true.
            character.Mute();
            Assert.True(AudioListener.pause && character.mute.activeSelf && !character.unmute.activeSelf);
            AudioListener.pause = false;
            character.Mute();
            Assert.False(AudioListener.pause);
            character.unMute();
            Assert.True(!AudioListener.pause && !character.mute.activeSelf && character.unmute.activeSelf);

            Pausemenu menu = RunningScene.Part<Pausemenu>("PauseMenu");
            menu.pauseWindow = new GameObject("MenuPauseWindow");
            menu.pauseWindow.SetActive(false);
            menu.Pause();
            Assert.True(Time.timeScale == 0 && menu.pauseWindow.activeSelf);

            audio sound = RunningScene.Part<audio>("Audio");
            sound.mute = new GameObject("AudioMute");
            sound.unmute = new GameObject("AudioUnmute");
            EngineHost.Frame(RunningScene.FrameLength);
            // The audio script, by contrast, is still muted after two Mute calls in a row, with
            // its mute icon shown.
            sound.Mute();
            sound.Mute();
            Assert.True(AudioListener.pause && sound.mute.activeSelf && !sound.unmute.activeSelf);
            sound.unMute();
            Assert.True(!AudioListener.pause && !sound.mute.activeSelf && sound.unmute.activeSelf);

            StartGame start = RunningScene.Part<StartGame>("StartGame");
            start.m_character = character;
            start.pause = new GameObject("GoPause");
            start.mute = new GameObject("GoMute");
            start.pause.SetActive(false);
            start.mute.SetActive(false);
            // Go is expected to revive a dead character and show the pause and mute buttons.
            character.isAlive = false;
            start.Go();
            Assert.True(character.isAlive && start.pause.activeSelf && start.mute.activeSelf);
        }

        [Fact]
        public void NavigationAndAnalytics()
        {
            // FirebaseAnalytics.events is static, so it is cleared first to let the exact list
            // below be compared.
            FirebaseAnalytics.events.Clear();
            RunningScene scene = new RunningScene();
            Character character = scene.character;
            scene.Frame();
            // Restart requests scene 3, Restart1 scene 2 and Home scene 8.
            character.Restart();
            Assert.Equal(3, Application.requestedLevel);
            character.Restart1();
            Assert.Equal(2, Application.requestedLevel);
            character.Home();
            Assert.Equal(8, Application.requestedLevel);
            // RewardVedio requests the scene that loadedLevel reports, here 5.
            Application.loadedLevel = 5;
            character.RewardVedio();
            Assert.Equal(5, Application.requestedLevel);
            // Escape during the run requests scene 1; in the menu after Yes, it requests scene 8.
            scene.Frame(KeyCode.Escape);
            Assert.Equal(1, Application.requestedLevel);

            share menu = MenuTests.Menu();
            menu.Play();
            Assert.Equal(2, Application.requestedLevel);
            menu.Achi();
            Assert.Equal(4, Application.requestedLevel);
            menu.Yes();
            Assert.True(Application.quitRequested);
            EngineHost.Frame(RunningScene.FrameLength, KeyCode.Escape);
            Assert.Equal(8, Application.requestedLevel);
            // Restart and Restart1 each log Retry, Home logs Home and the menu's Play logs Play;
            // the other calls log nothing.
            Assert.Equal(new[] { "Retry", "Retry", "Home", "Play" }, FirebaseAnalytics.events);

            Restart restart = RunningScene.Part<Restart>("Restart");
            var levels = new System.Collections.Generic.HashSet<int>();
            // Across 60 calls, the requested scenes together must cover exactly 2, 3 and 4.
            for (int i = 0; i < 60; i++)
            {
                restart.restart();
                levels.Add(Application.requestedLevel);
            }
            Assert.Equal(new[] { 2, 3, 4 }, System.Linq.Enumerable.OrderBy(levels, l => l));

            charunlock unlock = RunningScene.Part<charunlock>("CharacterUnlock");
            System.Action[] buttons = { unlock.cube, unlock.ball1, unlock.ball2, unlock.ball3, unlock.ball4, unlock.ball5 };
            // The six unlock buttons, in order, request scenes 3 to 8.
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i]();
                Assert.Equal(3 + i, Application.requestedLevel);
            }
        }

        /// <summary>3 stars closes the popup only; 5 stars saves "rate" and opens the store page.</summary>
        static void Rate(dynamic page)
        {
            // openedURL is cleared so the 3-star path can be shown to open nothing.
            Application.openedURL = null;
            page.RateGame(3);
            // RateGame(3) lights the first three of the five stars in starts[1..].
            Assert.Equal(new[] { true, true, true, false, false }, System.Linq.Enumerable.Select(((GameObject[])page.starts)[1..], s => s.activeSelf));
            page.Submit();
            Assert.False(page.ratepop.activeSelf);
            Assert.Null(Application.openedURL);
            Assert.Equal("", PlayerPrefs.GetString("rate"));

            // Rate reopens the popup before each further choice.
            page.Rate();
            page.RateGame(5);
            Assert.All(((GameObject[])page.starts)[1..], s => Assert.True(s.activeSelf));
            page.Submit();
            Assert.False(page.ratepop.activeSelf);
            // A 5-star submit saves rate as the string false and opens the store page.
            Assert.Equal("false", PlayerPrefs.GetString("rate"));
            Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.openedURL);
            page.Rate();
            page.Rateclose();
            Assert.False(page.ratepop.activeSelf);
        }

        [Fact]
        public void RateTheGame()
        {
            RunningScene scene = new RunningScene();
            // RateUs opens the popup and hides game over; after the rating flow, game over shows
            // again.
            scene.character.RateUs();
            Assert.True(scene.character.ratepop.activeSelf && !scene.character.gameOver.activeSelf);
            Rate(scene.character);
            Assert.True(scene.character.gameOver.activeSelf);

            // The same flow runs on the menu script after a reset.
            EngineHost.Reset();
            Rate(MenuTests.Menu());
        }
    }
}
