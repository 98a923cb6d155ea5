using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MenuTests : SceneTest
    {
        const float ShortWait = 300;

        /// <summary>A reward chest (chest or HourlyRewards) with its buttons and images, as the menu scene has it.</summary>
        static T Chest<T>(float mswait) where T : Component, new()
        {
            T chest = RunningScene.Part<T>("Chest");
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
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Equal("Claim Your Reward", chest.timetext.text);

            chest.OnSelectLife();
            chest.OnClickClaimBtn();
            Assert.Equal(1, PlayerPrefs.GetInt("life"));
            Assert.Equal("Unlock Your Reward", chest.timetext.text);

            chest.chestClick();
            EngineHost.Frame(RunningScene.FrameLength);
            Assert.Matches(@"^Time Left : 0:00:0\d$", (string)chest.timetext.text);
            Assert.False(chest.claimBtn.GetComponent<Button>().interactable);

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
    }
}
