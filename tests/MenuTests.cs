/*
 * Checks the main menu script and the two reward chests. It covers labels filled from PlayerPrefs,
 * pages shown and hidden, the Android share intent, and a claim cycle timed by a wait in
 * milliseconds. Menu wires the labels, pages and six star objects the share script reads. Chest
 * uses dynamic to set the same-named buttons, images and text on both chest and HourlyRewards.
 * ClaimAfterWait runs one claim sequence on either type, using a real Thread.Sleep to let the
 * short wait pass.
 */
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MenuTests : SceneTest
    {
        /// <summary>
        /// Chest wait in milliseconds, short enough for the test to sleep through it.
        /// </summary>
        const float ShortWait = 300;

        /// <summary>The main menu's share script with its labels and pages, and the ad and analytics objects.</summary>
        public static share Menu()
        {
            RunningScene.Services();
            share menu = RunningScene.Part<share>("Menu");
            menu.coinla = RunningScene.Part<UILabel>("CoinLabel");
            menu.lifestext = RunningScene.Part<UILabel>("LifeLabel");
            menu.ratepop = new GameObject("MenuRatePopup");
            menu.exitwindow = new GameObject("ExitWindow");
            menu.dailypage = new GameObject("DailyPage");
            menu.hourlypage = new GameObject("HourlyPage");
            // Six star objects; the rating helper in RunTests reads only starts[1..], that is,
            // elements 1 to 5.
            menu.starts = new GameObject[6];
            for (int i = 0; i < menu.starts.Length; i++)
                menu.starts[i] = new GameObject("MenuStar" + i);
            return menu;
        }

        [Fact]
        public void MainMenu()
        {
            PlayerPrefs.SetInt("coins", 7);
            PlayerPrefs.SetInt("life", 2);
            share menu = Menu();
            // Both pages start hidden, so each open and close call below makes a visible change.
            menu.dailypage.SetActive(false);
            menu.hourlypage.SetActive(false);
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Equal("7", menu.coinla.text);
            Assert.Equal("2", menu.lifestext.text);

            menu.Dailyrewards();
            Assert.True(menu.dailypage.activeSelf);
            menu.RewardClose();
            Assert.False(menu.dailypage.activeSelf);
            menu.HourlyRewards();
            Assert.True(menu.hourlypage.activeSelf);
            menu.RewardClose1();
            Assert.False(menu.hourlypage.activeSelf);
            menu.No();
            Assert.False(menu.exitwindow.activeSelf);
            menu.Giftbox();

            menu.shareText();
            // Sharing is expected to make exactly one call on the current activity: startActivity
            // with a single intent argument.
            AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            var (method, args) = Assert.Single(activity.calls);
            Assert.Equal("startActivity", method);
            AndroidJavaObject intent = (AndroidJavaObject)Assert.Single(args);
            // Reads the private subject and body strings by reflection, so the intent's extras can
            // be compared with what the menu holds.
            string Field(string name) => (string)typeof(share).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
            Assert.Equal("android.content.Intent", intent.className);
            Assert.Equal(new[]
            {
                ("setAction", new object[] { "android.content.Intent.ACTION_SEND" }),
                ("setType", new object[] { "text/plain" }),
                ("putExtra", new object[] { "android.content.Intent.EXTRA_SUBJECT", Field("subject") }),
                ("putExtra", new object[] { "android.content.Intent.EXTRA_TEXT", Field("body") }),
            }, intent.calls);
            Assert.StartsWith("https://play.google.com/store/apps/details?id=", Field("body"));
        }

        /// <summary>A reward chest (chest or HourlyRewards) with its buttons and images, as the menu scene has it.</summary>
        static T Chest<T>(float mswait) where T : Component, new()
        {
            T chest = RunningScene.Part<T>("Chest");
            // dynamic lets one helper set the same-named fields on either chest type.
            dynamic fields = chest;
            fields.mswait = mswait;
            fields.coins = Button("CoinsButton");
            fields.life = Button("LifeButton");
            fields.claimBtn = Button("ClaimButton");
            fields.chestButton = new GameObject("ChestButton");
            fields.timetext = RunningScene.Part<Text>("ChestText");
            fields.SelectedImages = new Texture[] { new Texture(), new Texture(), new Texture() };
            fields.UnSelectedImages = new Texture[] { new Texture(), new Texture(), new Texture() };
            return chest;
        }

        static GameObject Button(string name)
        {
            Button button = RunningScene.Part<Button>(name);
            button.gameObject.AddComponent<RawImage>();
            return button.gameObject;
        }

        /// <summary>A first run, a life claimed, the chest opened, the wait, then coins claimed.</summary>
        static void ClaimAfterWait<T>() where T : Component, new()
        {
            dynamic chest = Chest<T>(ShortWait);
            // On a first run with nothing saved, the first frame already offers the claim.
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Equal("Claim Your Reward", chest.timetext.text);

            // Choosing life and claiming adds one life, disables the claim button and shows the
            // unlock prompt until the chest is opened.
            chest.OnSelectLife();
            chest.OnClickClaimBtn();
            Assert.Equal(1, PlayerPrefs.GetInt("life"));
            Assert.False(chest.claimBtn.GetComponent<Button>().interactable);
            Assert.Equal("Unlock Your Reward", chest.timetext.text);

            // Opening the chest starts the 300 ms wait. One frame later the text counts down in
            // h:mm:ss form, still under 10 s, and claiming stays disabled.
            chest.chestClick();
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Matches(@"^Time Left : 0:00:0\d$", (string)chest.timetext.text);
            Assert.False(chest.claimBtn.GetComponent<Button>().interactable);

            // Sleeping 350 ms, 50 past the wait, lets the next frame see the wait as over and
            // offer the claim again.
            Thread.Sleep((int)ShortWait + 50);
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Equal("Claim Your Reward", chest.timetext.text);
            chest.OnSelectCoins();
            chest.OnClickClaimBtn();
            Assert.Equal(1, PlayerPrefs.GetInt("coins"));
        }

        [Fact]
        public void DailyChest() => ClaimAfterWait<chest>();

        [Fact]
        public void HourlyChest() => ClaimAfterWait<HourlyRewards>();

        [Fact]
        public void ChestWaitTextAndClaimedChest()
        {
            // Saves the current DateTime ticks as the last opening, so the daily wait begins now.
            PlayerPrefs.SetString("lastopenchest", ((ulong)System.DateTime.Now.Ticks).ToString());
            // 3,725,500 ms is 3,725.5 s, that is 1 h, 2 min and 5.5 s, which the countdown shows
            // as 1:02:05.
            dynamic waiting = Chest<chest>(3725500);
            EngineHost.Frame(RunningScene.FrameLength);
            waiting.chestButton.SetActive(false);
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Equal("Time Left : 1:02:05", waiting.timetext.text);
            // While the wait runs, DailyRewards stays 0.
            Assert.Equal(0, PlayerPrefs.GetInt("DailyRewards"));

            // Claimed and not opened again: the wait is long over, and the reward stays locked.
            EngineHost.Reset();
            // DailyRewards is 1 and no opening time is saved. The text is expected to stay at the
            // unlock prompt, with the chest button still active.
            PlayerPrefs.SetInt("DailyRewards", 1);
            dynamic claimed = Chest<chest>(ShortWait);
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Equal("Unlock Your Reward", claimed.timetext.text);
            Assert.True(claimed.chestButton.activeSelf);

            // Opening the hourly chest leaves the daily chest's wait as it was.
            EngineHost.Reset();
            // Opening the hourly chest must write nothing the daily chest reads. The daily chest
            // built next, with a wait of over an hour, still offers the claim.
            Chest<HourlyRewards>(ShortWait).chestClick();
            dynamic daily = Chest<chest>(3725500);
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Equal("Claim Your Reward", daily.timetext.text);
        }
    }
}
